/*
 * Collision-avoidance exception for a timeout; no error code or localization is set.
 */
using System;

namespace Telbezo.Palplus.Base.Exceptions
{
    public class PalCollisionAvoidanceTimeout : PalCollisionAvoidanceException
    {
        public PalCollisionAvoidanceTimeout(string message) : base(message)
        {
        }

        public PalCollisionAvoidanceTimeout(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
