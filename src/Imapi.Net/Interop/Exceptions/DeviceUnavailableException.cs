using System;
using System.Runtime.Serialization;
using Imapi.Net.Properties;

namespace Imapi.Net.Interop.Exceptions
{
    /// <summary>
    /// The <see cref="ERROR_IMAPI_E_DEVICE_NOTACCESSIBLE"/> exception that is thrown when the requested device is not available or
    /// currently in use.
    /// </summary>
    [Serializable]
    public class DeviceUnavailableException : ImapiException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceUnavailableException"/> class.
        /// </summary>
        public DeviceUnavailableException()
            : base(Resources.Error_Msg_IMAPI_E_DEVICE_NOTACCESSIBLE)
        {
            HResult = -2147220974;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceUnavailableException"/> class.
        /// </summary>
        /// <param name="message">The message to convey with this exception.</param>
        public DeviceUnavailableException(string message)
            : base(message + Environment.NewLine + Resources.Error_Msg_IMAPI_E_DEVICE_NOTACCESSIBLE)
        {
            HResult = -2147220974;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceUnavailableException"/> class.
        /// </summary>
        /// <param name="message">The message to convey with this exception.</param>
        /// <param name="innerException">The inner exception causing this exception.</param>
        public DeviceUnavailableException(string message, Exception innerException)
            : base(message + Environment.NewLine + Resources.Error_Msg_IMAPI_E_DEVICE_NOTACCESSIBLE, innerException)
        {
            HResult = -2147220974;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceUnavailableException"/> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info of this exception.</param>
        /// <param name="context">The streaming context.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="serializationInfo"/> is a null reference.</exception>
        protected DeviceUnavailableException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
            HResult = -2147220974;
        }
    }
}
