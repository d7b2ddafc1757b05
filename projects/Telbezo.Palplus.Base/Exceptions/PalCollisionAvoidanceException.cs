/*
 * Base for collision-avoidance failures; its message-only constructors leave ErrorCodeId 0 and the
 * localization key empty.
 */
using System;

namespace Telbezo.Palplus.Base.Exceptions
{
    public class PalCollisionAvoidanceException : PalException
    {
        public PalCollisionAvoidanceException(string message) : base(message)
        {
        }

        public PalCollisionAvoidanceException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
