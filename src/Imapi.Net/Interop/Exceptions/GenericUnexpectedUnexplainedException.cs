using System;
using System.Runtime.Serialization;
using Imapi.Net.Properties;

namespace Imapi.Net.Interop.Exceptions
{
    /// <summary>
    /// The <see cref="ERROR_IMAPI_E_GENERIC"/> exception that is thrown when a data-related exception has occurred.
    /// The data supplied by callers has failed to meet the requirements of this function.
    /// </summary>
    [Serializable]
    public class GenericUnexpectedUnexplainedException : ImapiException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GenericUnexpectedUnexplainedException"/> class.
        /// </summary>
        public GenericUnexpectedUnexplainedException()
            : base(Resources.Error_Msg_IMAPI_E_GENERIC)
        {
            // The same HResult is fixed in all constructors. Handlers that test the numeric code
            // match every instance, whichever overload created it.
            HResult = -2147220978;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericUnexpectedUnexplainedException"/> class.
        /// </summary>
        /// <param name="message">The message to convey with this exception.</param>
        public GenericUnexpectedUnexplainedException(string message)
            : base(message + Environment.NewLine + Resources.Error_Msg_IMAPI_E_GENERIC)
        {
            // The caller's text is prefixed to the resource message, with a newline between them.
            // A null or empty message leaves just the newline followed by the standard
            // explanation.
            HResult = -2147220978;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericUnexpectedUnexplainedException"/> class.
        /// </summary>
        /// <param name="message">The message to convey with this exception.</param>
        /// <param name="innerException">The inner exception causing this exception.</param>
        public GenericUnexpectedUnexplainedException(string message, Exception innerException)
            : base(message + Environment.NewLine + Resources.Error_Msg_IMAPI_E_GENERIC, innerException)
        {
            // The inner exception holds the originating failure. The outer HResult is overwritten
            // with this type's code, so it never mirrors the inner exception's code.
            HResult = -2147220978;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericUnexpectedUnexplainedException"/> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info of this exception.</param>
        /// <param name="context">The streaming context.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="serializationInfo"/> is a null reference.</exception>
        protected GenericUnexpectedUnexplainedException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
            // The HResult is reassigned once the base constructor has restored state, so a
            // deserialized instance reports this type's code even if the serialized data held
            // another value.
            HResult = -2147220978;
        }
    }
}
