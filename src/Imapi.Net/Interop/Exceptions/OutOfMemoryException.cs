/*
 * Defines an IMAPI exception for E_OUTOFMEMORY. It is a separate type from
 * System.OutOfMemoryException, so code that imports both namespaces must qualify the name. Every
 * constructor sets HResult to that code.
 */
using System;
using System.Runtime.Serialization;
using Imapi.Net.Properties;

namespace Imapi.Net.Interop.Exceptions
{
    [Serializable]
    public class OutOfMemoryException : ImapiException
    {
        public OutOfMemoryException()
            : base(Resources.Error_Msg_E_OUTOFMEMORY)
        {
            HResult = (int)Win32Error.E_OUTOFMEMORY;
        }

        public OutOfMemoryException(string message)
            : base(String.Format("{0}{1}{2}", message, Environment.NewLine, Resources.Error_Msg_E_OUTOFMEMORY))
        {
            HResult = (int)Win32Error.E_OUTOFMEMORY;
        }

        /// <summary>
        /// The message layout matches the single-argument form, and the inner exception goes to the
        /// base as given.
        /// </summary>
        public OutOfMemoryException(string message, Exception innerException)
            : base(String.Format("{0}{1}{2}", message, Environment.NewLine, Resources.Error_Msg_E_OUTOFMEMORY), innerException)
        {
            HResult = (int)Win32Error.E_OUTOFMEMORY;
        }

        protected OutOfMemoryException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            HResult = (int)Win32Error.E_OUTOFMEMORY;
        }
    }
}
