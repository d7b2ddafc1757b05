using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.SampleLibrary.Resources
{
    /// <summary>
    /// Represents an incubator machine object(ie CBT) mapping to both an ILayerAccess and a sch resource.
    /// </summary>
    public class Incubator : Resource
    {
        /// <summary>
        /// The action blocks locking the incubator.
        /// </summary>
        protected Queue<ActionBlock> lockingActionBlocks = new Queue<ActionBlock>();

        /// <summary>
        /// An incubator is an overlapping resource whose capacity is the number of positions given
        /// here.
        /// </summary>
        public Incubator(String name, int positionCount) :base(name, ResourceType.OverlappingResource, positionCount)
        {
        }

        /// <summary>
        /// Locks the Incubator inside an action block until its position capacity has been reached.
        /// </summary>
        /// <param name="actionblock">The action block locking the incubator.</param>
        /// <returns>True if the incubator was locked, False otherwise.</returns>
        public override bool Lock(ActionBlock actionblock)
        {
            // At most PositionCount action blocks can hold the lock. The resource reports isLocked
            // only once all positions are taken, for example the third Lock call with
            // PositionCount 3.
            if (!isLocked && lockingActionBlocks.Count < PositionCount)
            {
                lockingActionBlocks.Enqueue(actionblock);
                // Any lock after the first leaves the resource shared until it is full.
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
                    // Unlock removes the oldest locker in FIFO order, whichever block is
                    // releasing, so the queue tracks a count of lockers rather than their
                    // identity.
                    lockingActionBlocks.Dequeue();
                }
            }
            catch(InvalidOperationException)
            {
                return ;  
            }
            finally
            {
                // Recomputing isLocked in finally keeps it consistent with the count even on the
                // early return.
                isLocked = lockingActionBlocks.Count >= PositionCount;
            }
        }
    }
}
