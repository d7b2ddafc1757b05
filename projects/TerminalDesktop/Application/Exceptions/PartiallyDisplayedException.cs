/*
 * Exception type that adds no state of its own; each of its four constructors passes its arguments
 * unchanged to the matching Exception constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Telbezo.Palplus.LocalTerminal.Application.Exceptions
{
    public class PartiallyDisplayedException : Exception
    {
        public PartiallyDisplayedException()
            : base()
        {
        }

        public PartiallyDisplayedException(string message)
            : base(message)
        {
        }

        public PartiallyDisplayedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization constructor: the base Exception rebuilds its standard fields from info
        /// when an instance is deserialized.
        /// </summary>
        protected PartiallyDisplayedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

    }
}
