using System;
using System.Runtime.Serialization;
using Imapi.Net.Properties;

namespace Imapi.Net.Interop.Exceptions
{
    /// <summary>
    /// The <see cref="ERROR_STG_E_REVERTED"/> exception that is thrown when the working image has been
    /// replaced with a deep copy of the committed version.
    /// </summary>
    [Serializable]
    public class StorageRevertedException : ImapiException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StorageRevertedException"/> class.
        /// </summary>
        public StorageRevertedException()
            : base(Resources.Error_Msg_STG_E_REVERTED)
        {
            HResult = -2147286782;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageRevertedException"/> class.
        /// </summary>
        /// <param name="message">The message to convey with this exception.</param>
        public StorageRevertedException(string message)
            : base(message + Environment.NewLine + Resources.Error_Msg_STG_E_REVERTED)
        {
            HResult = -2147286782;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageRevertedException"/> class.
        /// </summary>
        /// <param name="message">The message to convey with this exception.</param>
        /// <param name="innerException">The inner exception causing this exception.</param>
        public StorageRevertedException(string message, Exception innerException)
            : base(message + Environment.NewLine + Resources.Error_Msg_STG_E_REVERTED, innerException)
        {
            HResult = -2147286782;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageRevertedException"/> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info of this exception.</param>
        /// <param name="context">The streaming context.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="serializationInfo"/> is a null reference.</exception>
        protected StorageRevertedException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
            HResult = -2147286782;
        }
    }
}
