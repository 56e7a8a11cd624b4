/*
 * Declares an application exception whose constructors pass an optional message and inner
 * exception to ApplicationException.
 */
using System;

namespace PhotoFinaleCore
{
    public class PhotogizeException : ApplicationException
    {
        public PhotogizeException()
        {
        }
        public PhotogizeException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Keeps the causing exception as InnerException, so the underlying failure stays
        /// reachable.
        /// </summary>
        public PhotogizeException(string message, Exception inner)
            : base(message, inner)
        {
        }
        
    }
}
