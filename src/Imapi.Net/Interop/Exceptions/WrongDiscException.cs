using System;
using System.Runtime.Serialization;
using Imapi.Net.Properties;

namespace Imapi.Net.Interop.Exceptions
{
    /// <summary>
    /// The <see cref="ERROR_IMAPI_E_WRONGDISC"/> exception that is thrown when the manner in which you are trying to write to a disc has
    /// failed. For example, this error occurs when you try for a disc at once operation when writing a quick-formatted DVD-RW disc.
    /// </summary>
    [Serializable]
    public class WrongDiscException : ImapiException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WrongDiscException"/> class.
        /// </summary>
        public WrongDiscException()
            : base(Resources.Error_Msg_IMAPI_E_WRONGDISC)
        {
            // Every constructor sets the same HResult, so callers comparing numeric codes see this
            // one value whichever overload was used.
            HResult = -2147220957;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WrongDiscException"/> class.
        /// </summary>
        /// <param name="message">The message to convey with this exception.</param>
        public WrongDiscException(string message)
            : base(message + Environment.NewLine + Resources.Error_Msg_IMAPI_E_WRONGDISC)
        {
            // The caller's message comes first and the resource text follows on a new line, so the
            // standard wrong-disc explanation always appears, even for a null message.
            HResult = -2147220957;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WrongDiscException"/> class.
        /// </summary>
        /// <param name="message">The message to convey with this exception.</param>
        /// <param name="innerException">The inner exception causing this exception.</param>
        public WrongDiscException(string message, Exception innerException)
            : base(message + Environment.NewLine + Resources.Error_Msg_IMAPI_E_WRONGDISC, innerException)
        {
            // The inner exception preserves the cause. This type's HResult still replaces any base
            // value, so the inner code is found only on the inner exception.
            HResult = -2147220957;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="WrongDiscException"/> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info of this exception.</param>
        /// <param name="context">The streaming context.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="serializationInfo"/> is a null reference.</exception>
        protected WrongDiscException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
            // The HResult is assigned after base deserialization, so a restored instance always
            // reports this type's code instead of any serialized value.
            HResult = -2147220957;
        }
    }
}
