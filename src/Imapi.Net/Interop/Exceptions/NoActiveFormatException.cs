using System;
using System.Runtime.Serialization;
using Imapi.Net.Properties;

namespace Imapi.Net.Interop.Exceptions
{
    /// <summary>
    /// The <see cref="ERROR_IMAPI_E_NOACTIVEFORMAT"/> exception that is thrown when
    /// a recorder operation needs an active image file system, but no active image file
    /// system exists.
    /// </summary>
    [Serializable]
    public class NoActiveFormatException : ImapiException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NoActiveFormatException"/> class.
        /// </summary>
        public NoActiveFormatException()
            : base(Resources.Error_Msg_IMAPI_E_NOACTIVEFORMAT)
        {
            // Every constructor sets the same HResult, so code that compares HResult values finds
            // one code for this type, whichever overload created it.
            HResult = -2147220961;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NoActiveFormatException"/> class.
        /// </summary>
        /// <param name="message">The message to convey with this exception.</param>
        public NoActiveFormatException(string message)
            : base(message + Environment.NewLine + Resources.Error_Msg_IMAPI_E_NOACTIVEFORMAT)
        {
            // The caller's message comes before the resource explanation, separated by a newline.
            // The resource text therefore always appears, even when the caller's message is null
            // or empty.
            HResult = -2147220961;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NoActiveFormatException"/> class.
        /// </summary>
        /// <param name="message">The message to convey with this exception.</param>
        /// <param name="innerException">The inner exception causing this exception.</param>
        public NoActiveFormatException(string message, Exception innerException)
            : base(message + Environment.NewLine + Resources.Error_Msg_IMAPI_E_NOACTIVEFORMAT, innerException)
        {
            // The inner exception is kept for diagnosis, but this type's HResult replaces any code
            // the base set. The inner code stays reachable only through the inner exception.
            HResult = -2147220961;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NoActiveFormatException"/> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info of this exception.</param>
        /// <param name="context">The streaming context.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="serializationInfo"/> is a null reference.</exception>
        protected NoActiveFormatException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
            // The HResult is set after base deserialization, so the restored object reports this
            // type's code rather than any value held in the serialized data.
            HResult = -2147220961;
        }
    }
}
