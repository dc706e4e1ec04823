using System;
using System.Runtime.Serialization;
using Imapi.Net.Properties;

namespace Imapi.Net.Interop.Exceptions
{
    /// <summary>
    /// The <see cref="ERROR_IMAPI_E_NOTOPENED"/> exception that is thrown when you attempt to add an unopened format to this
    /// master format.
    /// </summary>
    [Serializable]
    public class DiscMasterNotOpenedException : ImapiException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DiscMasterNotOpenedException"/> class.
        /// </summary>
        public DiscMasterNotOpenedException()
            : base(Resources.Error_Msg_IMAPI_E_NOTOPENED)
        {
            HResult = -2147220981;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DiscMasterNotOpenedException"/> class.
        /// </summary>
        /// <param name="message">The message to convey with this exception.</param>
        public DiscMasterNotOpenedException(string message)
            : base(message + Environment.NewLine + Resources.Error_Msg_IMAPI_E_NOTOPENED)
        {
            HResult = -2147220981;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DiscMasterNotOpenedException"/> class.
        /// </summary>
        /// <param name="message">The message to convey with this exception.</param>
        /// <param name="innerException">The inner exception causing this exception.</param>
        public DiscMasterNotOpenedException(string message, Exception innerException)
            : base(message + Environment.NewLine + Resources.Error_Msg_IMAPI_E_NOTOPENED, innerException)
        {
            HResult = -2147220981;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DiscMasterNotOpenedException"/> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info of this exception.</param>
        /// <param name="context">The streaming context.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="serializationInfo"/> is a null reference.</exception>
        protected DiscMasterNotOpenedException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
            HResult = -2147220981;
        }
    }
}
