using System;
using System.Runtime.Serialization;
using Imapi.Net.Properties;

namespace Imapi.Net.Interop.Exceptions
{
    /// <summary>
    /// The <see cref="ERROR_IMAPI_E_INVALIDIMAGE"/> exception that is thrown when a committed file system is not
    /// in a consistent state, (for instance, the file system was written improperly to an image stream).
    /// </summary>
    [Serializable]
    public class CorruptImageException : ImapiException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CorruptImageException"/> class.
        /// </summary>
        public CorruptImageException()
            : base(Resources.Error_Msg_IMAPI_E_INVALIDIMAGE)
        {
            HResult = -2147220962;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CorruptImageException"/> class.
        /// </summary>
        /// <param name="message">The message to convey with this exception.</param>
        public CorruptImageException(string message)
            : base(message + Environment.NewLine + Resources.Error_Msg_IMAPI_E_INVALIDIMAGE)
        {
            HResult = -2147220962;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CorruptImageException"/> class.
        /// </summary>
        /// <param name="message">The message to convey with this exception.</param>
        /// <param name="innerException">The inner exception causing this exception.</param>
        public CorruptImageException(string message, Exception innerException)
            : base(message + Environment.NewLine + Resources.Error_Msg_IMAPI_E_INVALIDIMAGE, innerException)
        {
            HResult = -2147220962;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CorruptImageException"/> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info of this exception.</param>
        /// <param name="context">The streaming context.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="serializationInfo"/> is a null reference.</exception>
        protected CorruptImageException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
            HResult = -2147220962;
        }
    }
}
