/*
 * A list of action blocks whose searches return -1 or null for out-of-range positions rather than
 * passing them to the base list; Find1stAfter builds on FindIndex.
 */
namespace Telbezo.Palplus.SampleLibrary.TimingInformation {
    
    
    
    /// <summary>
    /// ActionBlockCollection implementiert zusätzliche Operationen auf <see cref="ActionBlock"/>-Elementen.
    /// </summary>
    public sealed class ActionBlockCollection : Telbezo.Palplus.Base.SafeList<ActionBlock> {
        
        public int FindIndex(int startIndex, System.Predicate<ActionBlock> match) {
            if (((startIndex < 0) 
                        || (startIndex >= this.Count))) {
                return -1;
            }
            return base.FindIndex(startIndex, match);
        }
        
        /// <summary>
        /// Searches from startIndex + 1: with 5 blocks and startIndex 1 it checks indices 2 to 4,
        /// and startIndex 4 returns null at once.
        /// </summary>
        public ActionBlock Find1stAfter(int startIndex, System.Predicate<ActionBlock> match) {
            if (((startIndex < 0) 
                        || ((startIndex + 1) >= this.Count))) {
                return null;
            }
            int index = this.FindIndex((startIndex + 1), match);
            if ((index < 0)) {
                return null;
            }
            return this[index];
        }
        
        /// <summary>
        /// Searches backward from endIndex - 1 over endIndex elements, down to index 0; endIndex
        /// may equal Count.
        /// </summary>
        public ActionBlock FindLastBefore(int endIndex, System.Predicate<ActionBlock> match) {
            if ((((endIndex - 1) < 0) 
                        || (endIndex > this.Count))) {
                return null;
            }
            int index = this.FindLastIndex((endIndex - 1), endIndex, match);
            if ((index < 0)) {
                return null;
            }
            return this[index];
        }
    }
}
