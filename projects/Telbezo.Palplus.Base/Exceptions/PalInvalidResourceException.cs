using System;

namespace Telbezo.Palplus.Base.Exceptions
{
    public class PalInvalidResourceException : PalResourceException
    {
        public PalInvalidResourceException(string message) : base(message)
        {
        }

        public PalInvalidResourceException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
