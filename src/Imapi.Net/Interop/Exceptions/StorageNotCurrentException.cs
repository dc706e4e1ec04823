using System;
using System.Runtime.Serialization;
using Imapi.Net.Properties;

namespace Imapi.Net.Interop.Exceptions
{
    /// <summary>
    /// The <see cref="ERROR_STG_E_NOTCURRENT"/> exception that is thrown when the image must be reverted to an
    /// earlier version of itself.
    /// </summary>
    [Serializable]
    public class StorageNotCurrentException : ImapiException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StorageNotCurrentException"/> class.
        /// </summary>
        public StorageNotCurrentException()
            : base(Resources.Error_Msg_STG_E_NOTCURRENT)
        {
            // The same HResult is set in every constructor, so callers that match on the code see
            // one value whichever overload built the exception. The message comes only from the
            // resource text.
            HResult = -2147286783;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageNotCurrentException"/> class.
        /// </summary>
        /// <param name="message">The message to convey with this exception.</param>
        public StorageNotCurrentException(string message)
            : base(message + Environment.NewLine + Resources.Error_Msg_STG_E_NOTCURRENT)
        {
            // The caller's text comes first and the resource text follows on a new line, so the
            // standard explanation is always present. A null message adds nothing before the
            // newline.
            HResult = -2147286783;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageNotCurrentException"/> class.
        /// </summary>
        /// <param name="message">The message to convey with this exception.</param>
        /// <param name="innerException">The inner exception causing this exception.</param>
        public StorageNotCurrentException(string message, Exception innerException)
            : base(message + Environment.NewLine + Resources.Error_Msg_STG_E_NOTCURRENT, innerException)
        {
            // The inner exception keeps the original failure. The HResult is still replaced with
            // this type's code, so the inner code must be read from the inner exception.
            HResult = -2147286783;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="StorageNotCurrentException"/> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info of this exception.</param>
        /// <param name="context">The streaming context.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="serializationInfo"/> is a null reference.</exception>
        protected StorageNotCurrentException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
            // The HResult is assigned again after the base restores serialized state, so a
            // deserialized instance always carries this type's code, whatever the stream held.
            HResult = -2147286783;
        }
    }
}
