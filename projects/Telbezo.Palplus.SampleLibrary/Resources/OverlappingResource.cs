using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.SampleLibrary.Resources
{
    /// <summary>
    /// Represents an overlapping resource.
    /// </summary>
    public class OverlappingResource : Resource, IOverlappingResource, IMachineObjectObserver
    {
        /// <summary>
        /// PositionCount is the parameter name read from the machine object for capacity, both at
        /// construction and on every update.
        /// </summary>
        private const string CAPACITY_PARAM_NAME = "PositionCount";

        /// <summary>The machine object holding the resource parameters.</summary>
        private readonly IMachineObjectData machineObject;

        /// <summary>The action blocks locking the resource.</summary>
        private readonly Queue<ActionBlock> lockingActionBlocks = new Queue<ActionBlock>();

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="machineObject">The <see cref="IMachineObjectData">object</see> holding the resource parameters.</param>
        public OverlappingResource(IMachineObjectData machineObject) : base(machineObject.Name, ResourceType.OverlappingResource, (int) ((IParameterContainer) machineObject).GetValue(CAPACITY_PARAM_NAME))
        {
            this.machineObject = machineObject;
            // Reservations start empty. Positions are numbered from 1.
            ReservedPositions = new SafeList<Position>();
        }


        #region [IOverlappingResource Members]

        /// <summary>Gets the name of this OverlappingResource</summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return machineObject.Name; }
        }

        /// <summary>Gets the Id of the represented MachineObject</summary>
        /// <value>The id.</value>
        public Guid ObjectId
        {
            get { return machineObject.ObjectId; }
        }

        /// <summary>
        /// Gets/sets the list of reserved positions
        /// </summary>
        /// <value>The reserved positions.</value>
        internal IList<Position> ReservedPositions { get; private set; }

        /// <summary>
        /// Tries to get a free position and allocate it
        /// </summary>
        /// <param name="scope"></param>
        /// <param name="position">The position.</param>
        /// <returns>True if a position could be allocated, false if there is no free position.</returns>
        public bool TryAllocate(string scope, out int position)
        {
            position = -1;
            // no position available
            if (PositionCount - ReservedPositions.Count <= 0)
            {
                logger.Warn(String.Format("No free overlapping positions available in '{0}'", Name));
                return false;
            }

            // determine possible free position
            for (int i = 0; i < PositionCount; i++)
            {
                // Positions are 1-based, and the lowest free index is handed out first. For
                // example, with 1 and 3 reserved out of 3, position 2 is returned.
                int candidate = i + 1;
                if (ReservedPositions.Count(pos => pos.Index == candidate) == 0)
                {
                    position = candidate;
                    ReservedPositions.Add(new Position(scope, position));
                    break;
                }
            }

            // True is returned even if the loop found no free index, which happens when reserved
            // indices lie outside 1..PositionCount. In that case position stays -1.
            return true;
        }

        /// <summary>
        /// Releases the specified position.
        /// </summary>
        /// <param name="position">The position.</param>
        public void Release(int position)
        {
            // The results are copied with ToArray before removal so the list is not modified while
            // being enumerated. Releasing a position that is not reserved does nothing.
            foreach (var reservedPosition in ReservedPositions.Where(pos => pos.Index == position).ToArray())
            {
                ReservedPositions.Remove(reservedPosition);
            }
        }

        /// <summary>
        /// Releases all positions allocated with the specified scope.
        /// </summary>
        /// <param name="scope"></param>
        public void ReleaseAll(string scope)
        {
            // All positions taken under one scope are freed together, regardless of index.
            foreach (var reservedPosition in ReservedPositions.Where(pos => pos.Scope == scope).ToArray())
            {
                ReservedPositions.Remove(reservedPosition);
            }
        }

        /// <summary>
        /// Locks the OverlappingResource inside an action block until its position capacity has been reached.
        /// </summary>
        /// <param name="actionblock">The action block locking the incubator.</param>
        /// <returns>True if the incubator was locked, False otherwise.</returns>
        public override bool Lock(ActionBlock actionblock)
        {
            // This uses the same FIFO locking scheme as Incubator, with capacity taken from the
            // machine object.
            if (!isLocked && lockingActionBlocks.Count < PositionCount)
            {
                lockingActionBlocks.Enqueue(actionblock);
                isLocked = lockingActionBlocks.Count >= PositionCount;
                return true;
            }
            return false;
        }

        /// <summary>
        /// removes the incubator from its locked action block(s).
        /// </summary>
        public override void UnLock()
        {
            try
            {
                if (lockingActionBlocks.Count > 0)
                {
                    lockingActionBlocks.Dequeue();
                }
            }
            catch (InvalidOperationException)
            {
                return;
            }
            finally
            {
                isLocked = lockingActionBlocks.Count >= PositionCount;
            }
        }

        #endregion [IOverlappingResource Members]

        #region [IMachineObjectObserver Members]

        /// <summary>Implements the strategy for responding to changes occurred within the object held by this observer.</summary>
        /// <param name="machineObject">The machine object which has been changed.</param>
        /// <param name="changedType">The type of the change.</param>
        public void Update(IMachineObjectData machineObject, MachineObjectChangedType changedType)
        {
            if (machineObject == null)
            {
                throw new ArgumentNullException();
            }

            // Updates for other machine objects are ignored.
            if (machineObject.ObjectId.Equals(this.machineObject.ObjectId))
            {
                if (changedType == MachineObjectChangedType.Updated)
                {
                    // Capacity is reread on update and the time slots are rebuilt. Existing
                    // reservations and lockers are kept, so they may exceed the new capacity until
                    // they are released.
                    PositionCount = (int) ((IParameterContainer) machineObject).GetValue(CAPACITY_PARAM_NAME);
                    AvailableTimeSlots = new ResourceTimeSlots(PositionCount);
                }
            }
        }

        #endregion [IMachineObjectObserver Members]
    }

    /// <summary>
    /// Descriptor for a position on a resource
    /// </summary>
    public class Position
    {
        /// <summary>
        /// Index is fixed once created, while Scope can be changed later.
        /// </summary>
        public Position(string scope, int index)
        {
            Scope = scope;
            Index = index;
        }

        public string Scope { get; set; }

        public int Index { get; private set; }
    }
}
