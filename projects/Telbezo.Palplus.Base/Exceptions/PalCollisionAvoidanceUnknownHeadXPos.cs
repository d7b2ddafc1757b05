/*
 * Collision-avoidance exception for an unknown head X position; it carries only a message and an
 * optional inner exception.
 */
using System;

namespace Telbezo.Palplus.Base.Exceptions
{
    public class PalCollisionAvoidanceUnknownHeadXPos : PalCollisionAvoidanceException
    {
        public PalCollisionAvoidanceUnknownHeadXPos(string message) : base(message)
        {
        }

        public PalCollisionAvoidanceUnknownHeadXPos(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
