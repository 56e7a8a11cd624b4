/*
 * Declares an ApplicationException subclass whose constructors only forward an optional message
 * and inner exception to the base class.
 */
using System;

namespace PhotoFinaleCore
{
    public class UnsupportedEnumUsedException : ApplicationException
    {
        public UnsupportedEnumUsedException()
        { }
        public UnsupportedEnumUsedException(string message)
            : base(message)
        { }
        /// <summary>
        /// The causing exception stays reachable through InnerException for handlers.
        /// </summary>
        public UnsupportedEnumUsedException(string message, Exception inner)
            : base(message, inner)
        { }
    }
}
