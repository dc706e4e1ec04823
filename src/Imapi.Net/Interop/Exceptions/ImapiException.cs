using System;
using System.Runtime.Serialization;

namespace Imapi.Net.Interop.Exceptions
{
    /// <summary>
    /// The base of the exceptions that IMAPI's failure codes are reported as. Each derived type
    /// carries its code in <see cref="Exception.HResult"/> and its standard text in the message.
    /// </summary>
    [Serializable]
    public class ImapiException : Exception
    {
        public ImapiException()
        {
        }

        public ImapiException(string message)
            : base(message)
        {
        }

        public ImapiException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected ImapiException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
