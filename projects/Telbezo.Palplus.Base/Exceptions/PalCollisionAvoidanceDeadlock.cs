/*
 * Collision-avoidance exception for a deadlock; it takes only a message and an optional inner
 * exception.
 */
using System;

namespace Telbezo.Palplus.Base.Exceptions
{
    public class PalCollisionAvoidanceDeadlock : PalCollisionAvoidanceException
    {
        public PalCollisionAvoidanceDeadlock(string message) : base(message)
        {
        }

        public PalCollisionAvoidanceDeadlock(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
