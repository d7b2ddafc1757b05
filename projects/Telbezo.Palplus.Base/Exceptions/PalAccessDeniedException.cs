namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    /// <summary>
    /// The exception that is thrown when a method has been called for which the calling assembly has no access to.
    /// </summary>
    public class PalAccessDeniedException : PalException
    {
        /// <summary>
        /// Only constructors that take a message are offered, so every instance carries a message
        /// text.
        /// </summary>
        public PalAccessDeniedException(string message)
            : base(message)
        {
        }

        public PalAccessDeniedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
