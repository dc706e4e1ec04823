using System;
using System.Runtime.Serialization;
using Imapi.Net.Properties;

namespace Imapi.Net.Interop.Exceptions
{
    /// <summary>
    /// The <see cref="ERROR_IMAPI_E_DEVICE_INVALIDTYPE"/> exception that is thrown when a device does not have the correct device type.
    /// </summary>
    [Serializable]
    public class InvalidDeviceTypeException : ImapiException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidDeviceTypeException"/> class.
        /// </summary>
        public InvalidDeviceTypeException()
            : base(Resources.Error_Msg_IMAPI_E_DEVICE_INVALIDTYPE)
        {
            // The same HResult is assigned in all four constructors. Changing it in one place only
            // would make the code depend on which overload was used.
            HResult = -2147220972;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidDeviceTypeException"/> class.
        /// </summary>
        /// <param name="message">The message to convey with this exception.</param>
        public InvalidDeviceTypeException(string message)
            : base(message + Environment.NewLine + Resources.Error_Msg_IMAPI_E_DEVICE_INVALIDTYPE)
        {
            // The caller's text is placed before the standard resource message, on its own line. A
            // null message yields just a leading newline and the resource text.
            HResult = -2147220972;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidDeviceTypeException"/> class.
        /// </summary>
        /// <param name="message">The message to convey with this exception.</param>
        /// <param name="innerException">The inner exception causing this exception.</param>
        public InvalidDeviceTypeException(string message, Exception innerException)
            : base(message + Environment.NewLine + Resources.Error_Msg_IMAPI_E_DEVICE_INVALIDTYPE, innerException)
        {
            // The wrapped exception is preserved as the inner exception. The outer HResult is
            // still fixed to this type's code, so it does not reflect the inner failure.
            HResult = -2147220972;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidDeviceTypeException"/> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info of this exception.</param>
        /// <param name="context">The streaming context.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="serializationInfo"/> is a null reference.</exception>
        protected InvalidDeviceTypeException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
            // The HResult is reassigned after the base constructor restores state, so a
            // deserialized instance always reports the code of this type, whatever the stream
            // held.
            HResult = -2147220972;
        }
    }
}
