using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{  
    /// <summary>
    /// Special class of SchedulingBlockInstruction just to have a block of instructions
    /// which are not written to any file.
    /// It is only to batch up a block of instructions and also not using valuable
    /// notes which are necessary in reports and may be analyzed in UI tools.
    /// </summary>
    internal class Fifo : SchedulingBlockInstruction, IList<ISchedulingInstruction>
    {
        /// <summary>
        /// Root block where all instructions are inserted into as a whole.
        /// </summary>
        private SchedulingBlockInstruction currentRoot;

        /// <summary>
        /// Constructor calls a base class constructor.
        /// </summary>
        public Fifo()
            : base("Fifo")
        {
            // Everything is a child of root.
            this.currentRoot = this;
        }

        /// <summary>
        /// Enqueue adds an instructions at the end of what is currently there.
        /// Effects:  Manipulation of internal structure "Root", extension of the 
        /// fifo.
        /// </summary>
        /// <param name="instruction"></param>
        public void Enqueue(SchedulingInstruction instruction)
        {
            // Instructions go into whatever block Root currently points at. That may be a nested
            // block and not the Fifo itself, so Count and the indexer do not see them.
            this.currentRoot.Add(instruction);
        }

        /// <summary>
        /// Root property defines where each enqueue goes. It is supposed to be currently
        /// a final SchedulingInstructionBlock (no child SchedulingInstructionBlocks), but
        /// this may also be root.
        /// </summary>
        /// <value>The root.</value>
        internal SchedulingBlockInstruction Root
        {
            get { return currentRoot; }
            // Any later Enqueue goes into the new block. Setting it back to the Fifo itself makes
            // Enqueue append to the top level again.
            set { currentRoot = value; }
        }

        #region IList members.

        /// <summary>
        /// Erases all sub-objects in the collection of SchedulingInstructions.
        /// </summary>
        public void Clear()
        {
            // Only the top-level children are cleared. Root is not reset, so a Root that points at
            // a nested block still receives later Enqueues.
            Children.Clear();
        }

        /// <summary>
        /// To check the existence of a specific instruction.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public bool Contains(ISchedulingInstruction item)
        {
            return Children.Contains(item);
        }

        /// <summary>
        /// Copies the elements of the <see cref="T:System.Collections.Generic.ICollection`1"></see> to an <see cref="T:System.Array"/>, starting at a particular <see cref="T:System.Array"/> index.
        /// </summary>
        /// <param name="array">The one-dimensional <see cref="T:System.Array"/> that is the destination of the elements copied from <see cref="T:System.Collections.Generic.ICollection`1"/>. The <see cref="T:System.Array"/> must have zero-based indexing.</param>
        /// <param name="arrayIndex">The zero-based index in <paramref name="array"/> at which copying begins.</param>
        /// <exception cref="T:System.ArgumentOutOfRangeException"><paramref name="arrayIndex"/> is less than 0.</exception>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="array"/> is null.</exception>
        /// <exception cref="T:System.ArgumentException"><paramref name="array"/> is multidimensional.-or-<paramref name="arrayIndex"/> is equal to or greater than the length of <paramref name="array"/>.-or-The number of elements in the source <see cref="T:System.Collections.Generic.ICollection`1"/> is greater than the available space from <paramref name="arrayIndex"/> to the end of the destination <paramref name="array"/>.-or-Type <paramref name="T"/> cannot be cast automatically to the type of the destination <paramref name="array"/>.</exception>
        public void CopyTo(ISchedulingInstruction[] array, int arrayIndex)
        {
            Children.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Removes the specified instruction.
        /// </summary>
        /// <param name="item">The concrete instruction.</param>
        /// <returns></returns>
        public bool Remove(ISchedulingInstruction item)
        {
            return Children.Remove(item);
        }

        /// <summary>
        /// Gets the number of scheduling instructions which are currently
        /// stored as children.
        /// </summary>
        /// <value>The count.</value>
        public int Count
        {
            get { return Children.Count; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is read only.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnly
        {
            get;
            // It is never set in this class, so it keeps its default of false.
            private set;
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// An enumerator that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<ISchedulingInstruction> GetEnumerator()
        {
            return Children.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Returns the index of the given instruction.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public int IndexOf(ISchedulingInstruction item)
        {
            return Children.IndexOf(item);
        }

        /// <summary>
        /// Inserts a <see cref="SchedulingInstruction"/> at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The item.</param>
        public void Insert(int index, ISchedulingInstruction item)
        {
            Children.Insert(index, item);
        }

        /// <summary>
        /// Removes the <see cref="SchedulingInstruction"/> at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        public void RemoveAt(int index)
        {
            Children.RemoveAt(index);
        }

        /// <summary>
        /// Gets the <see cref="SchedulingInstruction"/> with the specified index.
        /// </summary>
        /// <value></value>
        public ISchedulingInstruction this[int index]
        {
            get { return Children[index]; }
            set { Children[index] = value; }
        }

        /// <summary>
        /// Gets the last or default.
        /// </summary>
        /// <returns></returns>
        public ISchedulingInstruction LastOrDefault()
        {
            // Returns null when the Fifo has no top-level children.
            return Children.LastOrDefault();
        }

        #endregion
    }
    
    public static class SchedulingInstructionCollectionExtensions
    {
        /// <summary>
        /// Returns a merged <see cref="IEnumerable{AllocateInstruction}"/> of all allocate instructions.
        /// </summary>
        /// <param name="instructions">The instructions.</param>
        /// <returns></returns>
        internal static IEnumerable<AllocateInstruction> Allocations(this ICollection<ISchedulingInstruction> instructions)
        {
            return instructions.OfType<AllocateInstruction>();
        }

        /// <summary>
        /// Returns a merged <see cref="IEnumerable{AllocateInstruction}"/> of all
        /// allocate instructions, pending before the <paramref name="current"/> instruction.
        /// </summary>
        /// <param name="instructions">The items.</param>
        /// <param name="current">The current.</param>
        /// <returns></returns>
        internal static IEnumerable<AllocateInstruction> PendingAllocations(this IList<ISchedulingInstruction> instructions, ISchedulingInstruction current)
        {
            // Scheduling instructions before current instruction.
            SchedulingInstruction[] subset = instructions.RetrieveSchedulerInstructionsBefore<SchedulingInstruction>(current).ToArray();

            // All allocations before current instruction.
            return instructions.GetAllocatesBefore(current).Where(allocate =>
            {
                // This value is never read; only the bool result decides whether the allocation is
                // kept.
                ReleaseInstruction correspondingRelease;

                // "false" means not found -> pending.
                return subset.TryGetCorrespondingRelease(allocate, out correspondingRelease) == false;
            });
        }

        /// <summary>
        /// Returns all merged <see cref="IEnumerable{AllocateInstruction}"/> where a WaitOverlap occurs
        /// between the allocate instruction and the <paramref name="current"/>
        /// instruction.
        /// </summary>
        /// <param name="instructions">The items.</param>
        /// <param name="current">The current.</param>
        /// <returns></returns>
        internal static IEnumerable<AllocateInstruction> HandledAllocations(this IList<ISchedulingInstruction> instructions, SchedulingInstruction current)
        {
            ReleaseInstruction correspondingRelease;                                

            SchedulingInstruction[] subset = instructions.RetrieveSchedulerInstructionsBefore<SchedulingInstruction>(current).ToArray();

            // This is the same filter PendingAllocations uses. The lambda writes to the shared
            // local each time it runs, and that local is never read.
            IEnumerable<AllocateInstruction> pendingAllocations = instructions.GetAllocatesBefore(current).Where(allocate => subset.TryGetCorrespondingRelease(allocate, out correspondingRelease) == false);

            IList<AllocateInstruction> handledAllocations = new List<AllocateInstruction>();

            foreach (AllocateInstruction pendingAllocation in pendingAllocations)
            {
                // A pending allocation counts as handled once any wait-overlap follows it and
                // still comes before current.
                if (subset.RetrieveSchedulerInstructionsAfter<SchedulingInstruction>(pendingAllocation)
                    .OfType<WaitOverlapInstruction>()
                    .Any())
                {
                    handledAllocations.Add(pendingAllocation);
                }
            }

            // This list is already filled, so callers get a fixed snapshot rather than a deferred
            // query.
            return handledAllocations;                       
        }

        /// <summary>
        /// Returns a merged <see cref="IEnumerable{WaitOverlapInstruction}"/>.
        /// </summary>
        /// <param name="instructions">The items.</param>
        /// <returns></returns>
        internal static IEnumerable<WaitOverlapInstruction> WaitOverlaps(this ICollection<ISchedulingInstruction> instructions)
        {
            return instructions.OfType<WaitOverlapInstruction>();
        }

        /// <summary>
        /// Returns a merged <see cref="IEnumerable{ReleaseInstruction}"/>.
        /// </summary>
        /// <param name="instructions">The items.</param>
        /// <returns></returns>
        internal static IEnumerable<ReleaseInstruction> Releases(this ICollection<ISchedulingInstruction> instructions)
        {
            return instructions.OfType<ReleaseInstruction>();
        }

        /// <summary>
        /// Only wait-overlaps whose duration is given as a parameter give a name. Duplicate names
        /// are not removed.
        /// </summary>
        internal static IEnumerable<string> GetDurationParamNames(this ICollection<ISchedulingInstruction> instructions)
        {
            return instructions.OfType<WaitOverlapInstruction>().Where(waitOverlap => waitOverlap.DurationGivenAsParam).Select(waitOverlap => waitOverlap.SampleListDurationParamName);
        }

        #region Retrieve Scheduling instructions.

        /// <summary>
        /// Returns all allocates before a given instruction.
        /// </summary>
        /// <param name="instructions">The items.</param>
        /// <param name="waitOverlap">The intruction, act a boundary.</param>
        /// <returns></returns>
        internal static IEnumerable<AllocateInstruction> GetAllocatesBefore(this IList<ISchedulingInstruction> instructions, ISchedulingInstruction waitOverlap)
        {
            return instructions.RetrieveSchedulerInstructionsBefore<AllocateInstruction>(waitOverlap);
        }

        /// <summary>
        /// Returns all releases before the given instruction.
        /// </summary>
        /// <param name="instructions">The items.</param>
        /// <param name="waitOverlap">The instruction, act a boundary.</param>
        /// <returns></returns>
        internal static IEnumerable<ReleaseInstruction> GetReleasesBefore(this IList<ISchedulingInstruction> instructions, ISchedulingInstruction waitOverlap)
        {
            return instructions.RetrieveSchedulerInstructionsBefore<ReleaseInstruction>(waitOverlap);
        }

        /// <summary>
        /// Returns all wait overlap instructions after the given instruction.
        /// </summary>
        /// <param name="instructions">The item.</param>
        /// <param name="allocate">The instruction, act a boundary.</param>
        /// <returns></returns>
        internal static IEnumerable<WaitOverlapInstruction> GetWaitOverlapsAfter(this IList<ISchedulingInstruction> instructions, ISchedulingInstruction allocate)
        {
            return instructions.RetrieveSchedulerInstructionsAfter<WaitOverlapInstruction>(allocate);
        }
        
        /// <summary>
        /// Returns all wait overlap instructions before the given instruction.
        /// </summary>
        /// <param name="instructions">The items.</param>
        /// <param name="instruction">The intruction, act a boundary.</param>
        /// <returns></returns>
        internal static IEnumerable<WaitOverlapInstruction> GetWaitOverlapsBefore(this IList<ISchedulingInstruction> instructions, ISchedulingInstruction instruction)
        {
            return instructions.RetrieveSchedulerInstructionsBefore<WaitOverlapInstruction>(instruction);
        }

        /// <summary>
        /// Returns all the wait overlaps in scope.
        /// </summary>
        /// <param name="instructions">The items.</param>
        /// <param name="leftBoundary">The left boundary.</param>
        /// <param name="rightBoundary">The right boundary.</param>
        /// <returns></returns>
        internal static IEnumerable<WaitOverlapInstruction> GetWaitOverlapsInScope(this IList<ISchedulingInstruction> instructions, ISchedulingInstruction leftBoundary, ISchedulingInstruction rightBoundary)
        {
            // If leftBoundary is absent, every wait-overlap is kept on this side.
            IEnumerable<WaitOverlapInstruction> allWaitOverlapBoundaries = instructions.GetWaitOverlapsAfter(leftBoundary);
            IEnumerable<WaitOverlapInstruction> otherWaitOverlapBoundaries = instructions.GetWaitOverlapsBefore(rightBoundary);
            // Intersect keeps the wait-overlaps strictly between the two boundaries and removes
            // duplicates. If the left boundary comes after the right one, the result is empty.
            return allWaitOverlapBoundaries.Intersect(otherWaitOverlapBoundaries);                       
        }

        /// <summary>
        /// Tries to get the corresponding <see cref="ReleaseInstruction"/>
        /// to the given <see cref="AllocateInstruction"/>.
        /// </summary>
        /// <param name="instructions">The items.</param>
        /// <param name="allocate">The current.</param>
        /// <param name="correspondingRelease">The correspondingrelease.</param>
        /// <returns></returns>
        internal static bool TryGetCorrespondingRelease(this IList<ISchedulingInstruction> instructions, AllocateInstruction allocate, out ReleaseInstruction correspondingRelease)
        {         
            // A release matches only when it comes after the allocate, names the same resource by
            // ObjectId, and its Position equals the allocate's ReturnValue. The first match wins.
            correspondingRelease = instructions.RetrieveSchedulerInstructionsAfter<ReleaseInstruction>(allocate).FirstOrDefault(release => 
                                                                                            allocate.Resource.ObjectId == release.Resource.ObjectId && 
                                                                                            allocate.ReturnValue == release.Position);
            return correspondingRelease != null;
        }

        #region Retrieve scheduling instructions after a specific item.

        /// <summary>
        /// Returns the instructions of type <typeparamref name="T"/> that follow
        /// the given <paramref name="instruction"/>.
        /// </summary>
        /// <typeparam name="T">typeof(<see cref="SchedulingInstruction"/>)</typeparam>
        /// <param name="instructions">The items.</param>
        /// <param name="instruction">The instruction.</param>
        /// <returns></returns>
        internal static IEnumerable<T> RetrieveSchedulerInstructionsAfter<T>(this IList<ISchedulingInstruction> instructions, ISchedulingInstruction instruction) where T : SchedulingInstruction
        {
            IList<T> newInstructions = new List<T>();

            // If the instruction is absent, IndexOf gives -1 and the loop starts at 0, so every
            // instruction of type T is returned.
            for (int i = instructions.IndexOf(instruction) + 1; i < instructions.Count; i++)
            {
                ISchedulingInstruction current = instructions[i];

                if (current is T)
                {
                    newInstructions.Add((T)current);
                }
            }

            return newInstructions;
        }

        /// <summary>
        /// Returns a contextual subsequence (upto <paramref name="instruction"/>) of instructions.
        /// </summary>
        /// <typeparam name="T">typeof(<see cref="SchedulingInstruction"/>)</typeparam>
        /// <param name="instructions">The items.</param>
        /// <param name="instruction">The instruction.</param>
        /// <returns></returns>
        internal static IEnumerable<T> RetrieveSchedulerInstructionsBefore<T>(this IList<ISchedulingInstruction> instructions, ISchedulingInstruction instruction) where T : ISchedulingInstruction
        {
            IList<T> newInstructions = new List<T>();

            for (int i = 0; i < instructions.Count; i++)
            {
                ISchedulingInstruction current = instructions[i];

                // Everything before the first instruction equal to the boundary is returned. If
                // the boundary is absent, the whole list is scanned and every match is returned.
                if(current.Equals(instruction))
                {
                    break;
                }

                if (instructions[i] is T)
                {
                    newInstructions.Add((T)current);
                }
            }

            return newInstructions;
        }

        #endregion

        #region Finding first before a given scheduling instruction.

        /// <summary>
        /// Returns the first preceding <see cref="ISchedulingInstruction"/> for a given <paramref name="instruction"/>.
        /// </summary>
        /// <param name="instructions">The items.</param>
        /// <param name="predicate">The predicate.</param>
        /// <param name="instruction">The instruction.</param>
        /// <returns></returns>
        /// <exception cref="PalInvalidOperationException">
        /// The specified instruction '{0}' does not exist in the collection.
        /// </exception>
        public static ISchedulingInstruction FindFirstBefore(this List<ISchedulingInstruction> instructions, Func<ISchedulingInstruction, bool> predicate, ISchedulingInstruction instruction)
        {
            int indexOfCurrent = instructions.IndexOf(instruction);

            // An unknown instruction is an error here, while the Retrieve methods quietly scan the
            // whole list instead.
            if (indexOfCurrent < 0)
            {
                // Here instruction.Name is read without a null check, so a null instruction that
                // is not in the list throws NullReferenceException instead.
                throw new PalInvalidOperationException(string.Format("The specified instruction '{0}' does not exist in the collection.", instruction.Name));
            }

            // For the first element there is nothing before it, so null is returned.
            if (indexOfCurrent > 0)
            {
                // The search runs backwards, so the nearest match before the instruction is
                // returned, not the earliest one.
                for (int i = indexOfCurrent - 1; i >= 0; i--)
                {
                    if (predicate(instructions[i]))
                    {
                        return instructions[i];
                    }
                }
            }

            // null means no preceding instruction matched the predicate.
            return null;
        }

        /// <summary>
        /// Returns the first following <see cref="ISchedulingInstruction"/> for the given <paramref name="instruction"/>.
        /// </summary>
        /// <param name="instructions">The items.</param>
        /// <param name="predicate">The predicate.</param>
        /// <param name="instruction">The instruction.</param>
        /// <returns></returns>
        /// <exception cref="PalInvalidOperationException">
        /// The specified instruction '{0}' does not exist in the collection.
        /// </exception>
        public static ISchedulingInstruction FindFirstAfter(this List<ISchedulingInstruction> instructions, Func<ISchedulingInstruction, bool> predicate, ISchedulingInstruction instruction)
        {
            int indexOfCurrent = instructions.IndexOf(instruction);

            if (indexOfCurrent < 0)
            {
                throw new PalInvalidOperationException(string.Format("The specified instruction '{0}' does not exist in the collection.", instruction.Name));
            }

            // For the last element there is nothing after it, so null is returned.
            if (indexOfCurrent + 1 < instructions.Count)
            {
                // The search runs forwards, so the nearest match after the instruction is
                // returned.
                for (int i = indexOfCurrent + 1; i < instructions.Count; i++)
                {
                    if (predicate(instructions[i]))
                    {
                        return instructions[i];
                    }
                }
            }

            return null;
        }

        #endregion

        #endregion
    }
}
