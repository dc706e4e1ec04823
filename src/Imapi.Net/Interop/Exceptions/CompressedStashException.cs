using System;
using System.Runtime.Serialization;
using Imapi.Net.Properties;

namespace Imapi.Net.Interop.Exceptions
{
    /// <summary>
    /// The <see cref="ERROR_IMAPI_E_COMPRESSEDSTASH"/> exception that is thrown when
    /// data is being read or written on a BIOS-locked computer.
    /// </summary>
    [Serializable]
    public class CompressedStashException : ImapiException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompressedStashException"/> class.
        /// </summary>
        public CompressedStashException()
            : base(Resources.Error_Msg_IMAPI_E_COMPRESSEDSTASH)
        {
            // All constructors assign this one HResult, so handlers that test the numeric code
            // treat every instance alike, whichever constructor made it.
            HResult = -2147220952;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressedStashException"/> class.
        /// </summary>
        /// <param name="message">The message to convey with this exception.</param>
        public CompressedStashException(string message)
            : base(message + Environment.NewLine + Resources.Error_Msg_IMAPI_E_COMPRESSEDSTASH)
        {
            // The caller's message is prefixed to the resource message with a newline between
            // them. The standard explanation is never lost, even for a null or empty message.
            HResult = -2147220952;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressedStashException"/> class.
        /// </summary>
        /// <param name="message">The message to convey with this exception.</param>
        /// <param name="innerException">The inner exception causing this exception.</param>
        public CompressedStashException(string message, Exception innerException)
            : base(message + Environment.NewLine + Resources.Error_Msg_IMAPI_E_COMPRESSEDSTASH, innerException)
        {
            // The inner exception carries the cause. This type's HResult still overrides anything
            // the base set, so the outer code identifies only this exception type.
            HResult = -2147220952;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressedStashException"/> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info of this exception.</param>
        /// <param name="context">The streaming context.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="serializationInfo"/> is a null reference.</exception>
        protected CompressedStashException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
            // The HResult is set after base deserialization has run, so a restored instance
            // reports this type's code regardless of what was serialized.
            HResult = -2147220952;
        }
    }
}
