using System;
using NLog;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.SampleLibrary.Resources
{
    /// <summary>
    /// A resource that action blocks of the schedule occupy: the robot, an analyzer, an overlapping
    /// resource with positions. It serves at most <see cref="PositionCount"/> blocks at a time.
    /// </summary>
    public class Resource
    {
        /// <summary>
        /// One logger for all resources.
        /// </summary>
        protected static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.Resources.Resource");

        /// <summary>
        /// True while the resource cannot take another locking action block.
        /// </summary>
        protected bool isLocked;

        /// <summary>
        /// A resource of type <see cref="TimingInformation.ResourceType.Other"/> with one position.
        /// </summary>
        public Resource(string identifier)
            : this(identifier, ResourceType.Other, 1)
        {
        }

        public Resource(string identifier, ResourceType resourceType, int positionCount)
        {
            if (string.IsNullOrEmpty(identifier))
            {
                throw new ArgumentException("may not be null or empty", "identifier");
            }

            Identifier = identifier;
            ResourceType = resourceType;
            PositionCount = positionCount;
            AvailableTimeSlots = new ResourceTimeSlots(positionCount);
        }

        /// <summary>
        /// The name of the resource, as the timing information names it.
        /// </summary>
        public string Identifier { get; private set; }

        public ResourceType ResourceType { get; private set; }

        /// <summary>
        /// How many action blocks the resource serves at the same time.
        /// </summary>
        public int PositionCount { get; protected set; }

        /// <summary>
        /// The free time slots of each position.
        /// </summary>
        public ResourceTimeSlots AvailableTimeSlots { get; protected set; }

        public bool IsLocked
        {
            get { return isLocked; }
        }

        /// <summary>
        /// Locks the resource for the action block; returns false when it is locked already.
        /// </summary>
        public virtual bool Lock(ActionBlock actionBlock)
        {
            if (isLocked)
            {
                return false;
            }

            isLocked = true;
            return true;
        }

        /// <summary>
        /// Releases the lock.
        /// </summary>
        public virtual void UnLock()
        {
            isLocked = false;
        }

        /// <summary>
        /// Returns a copy of the resource.
        /// </summary>
        public virtual Resource Clone()
        {
            var clone = (Resource)MemberwiseClone();
            clone.AvailableTimeSlots = new ResourceTimeSlots(PositionCount);
            return clone;
        }

        public override string ToString()
        {
            return ResourceType + " " + Identifier;
        }
    }
}
