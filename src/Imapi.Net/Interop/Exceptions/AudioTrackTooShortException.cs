using System;
using System.Runtime.Serialization;
using Imapi.Net.Properties;

namespace Imapi.Net.Interop.Exceptions
{
    /// <summary>
    /// The <see cref="ERROR_IMAPI_E_TRACK_NOT_BIG_ENOUGH"/> exception that is thrown when an audio track that is added to the disc compilation
    /// is too small to meet the minimum track length requirement.
    /// </summary>
    [Serializable]
    public class AudioTrackTooShortException : ImapiException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AudioTrackTooShortException"/> class.
        /// </summary>
        public AudioTrackTooShortException()
            : base(Resources.Error_Msg_IMAPI_E_TRACK_NOT_BIG_ENOUGH)
        {
            // The HResult is identical in every constructor, so any check on the numeric code
            // matches every instance of this type, whichever overload created it.
            HResult = -2147220947;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AudioTrackTooShortException"/> class.
        /// </summary>
        /// <param name="message">The message to convey with this exception.</param>
        public AudioTrackTooShortException(string message)
            : base(message + Environment.NewLine + Resources.Error_Msg_IMAPI_E_TRACK_NOT_BIG_ENOUGH)
        {
            // The caller's text precedes the resource message, joined by a newline. The resource
            // explanation of the short track is always included, even when the caller's message is
            // null.
            HResult = -2147220947;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AudioTrackTooShortException"/> class.
        /// </summary>
        /// <param name="message">The message to convey with this exception.</param>
        /// <param name="innerException">The inner exception causing this exception.</param>
        public AudioTrackTooShortException(string message, Exception innerException)
            : base(message + Environment.NewLine + Resources.Error_Msg_IMAPI_E_TRACK_NOT_BIG_ENOUGH, innerException)
        {
            // The inner exception keeps the underlying cause. The outer HResult is forced to this
            // type's code, so the inner code must be read from the inner exception itself.
            HResult = -2147220947;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AudioTrackTooShortException"/> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info of this exception.</param>
        /// <param name="context">The streaming context.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="serializationInfo"/> is a null reference.</exception>
        protected AudioTrackTooShortException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
            // The HResult is reassigned after the base restores serialized state, so a
            // deserialized instance always ends with this type's code, whatever value was stored.
            HResult = -2147220947;
        }
    }
}
