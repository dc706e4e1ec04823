/*
 * Defines an IMAPI exception whose HResult is always IMAPI_E_INITIALIZE_ENDWRITE and whose message
 * ends with that code's resource text.
 */
using System;
using System.Runtime.Serialization;
using Imapi.Net.Properties;

namespace Imapi.Net.Interop.Exceptions
{
    [Serializable]
    public class InitializeCloseException : ImapiException
    {
        public InitializeCloseException()
            : base(Resources.Error_Msg_IMAPI_E_INITIALIZE_ENDWRITE)
        {
            HResult = (int)Win32Error.IMAPI_E_INITIALIZE_ENDWRITE;
        }

        /// <summary>
        /// The message is the caller's text, then a line break, then the resource text. A null
        /// message formats as an empty first line.
        /// </summary>
        public InitializeCloseException(string message)
            : base(String.Format("{0}{1}{2}", message, Environment.NewLine, Resources.Error_Msg_IMAPI_E_INITIALIZE_ENDWRITE))
        {
            HResult = (int)Win32Error.IMAPI_E_INITIALIZE_ENDWRITE;
        }

        public InitializeCloseException(string message, Exception innerException)
            : base(String.Format("{0}{1}{2}", message, Environment.NewLine, Resources.Error_Msg_IMAPI_E_INITIALIZE_ENDWRITE), innerException)
        {
            HResult = (int)Win32Error.IMAPI_E_INITIALIZE_ENDWRITE;
        }

        /// <summary>
        /// HResult is assigned after base deserialization, so the restored object carries this code
        /// whatever value was stored.
        /// </summary>
        protected InitializeCloseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            HResult = (int)Win32Error.IMAPI_E_INITIALIZE_ENDWRITE;
        }
    }
}
