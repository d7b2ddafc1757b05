/*
 * Stand-alone container for a sample's scheduler declarations and keyed scheduling instructions;
 * SampleMetaDataXmlSerializer.ReadXml, for one, returns it. Declarations are kept in a plain list
 * and instructions in a dictionary of sequences. DuplicateTo copies both into another container
 * and clones each instruction on the way.
 */
namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System.Collections.Generic;
    using System.Linq;

    public class SampleMetaData: ISampleMetaData
    {
        /// <summary>
        /// The list is readonly, and the internal setter refills it in place, so references handed
        /// out by the getter see the replaced contents.
        /// </summary>
        private readonly List<ISchedulerDeclaration> schedulerDeclarations = new List<ISchedulerDeclaration>();
        private readonly IDictionary<int, IEnumerable<ISchedulingInstruction>> schedulingInstructions = new Dictionary<int, IEnumerable<ISchedulingInstruction>>();

        #region implementation of ISchedulerDeclarationContainer

        public IEnumerable<ISchedulerDeclaration> SchedulerDeclarations
        {
            get { return this.schedulerDeclarations; }
            internal set
            {
                // Clearing before AddRange turns assignment into a replacement. A null value makes
                // AddRange throw after the list has already been emptied.
                this.schedulerDeclarations.Clear();
                this.schedulerDeclarations.AddRange(value);
            }
        }

        public void AddOrUpdate(ISchedulerDeclaration schedulerDeclaration)
        {
            if (schedulerDeclaration == null)
            {
                throw new System.ArgumentNullException("schedulerDeclaration");
            }

            // Each call appends a new declaration rebuilt by SchedulerDeclarations.Create, so the
            // name must be a supported directive. An existing entry with the same name is not
            // replaced: adding "WashIsRequired" twice leaves two entries.
            this.schedulerDeclarations.Add(Implementation.SchedulerDeclarations.Create(schedulerDeclaration.Name, schedulerDeclaration.Value));
        }

        #endregion

        #region implementation of ISchedulingInstructionContainer

        public IEnumerable<ISchedulingInstruction> Instructions
        {
            get
            {
                return schedulingInstructions.Values.SelectMany(collection => collection);
            }
        }

        public void AddOrUpdate(int key, IEnumerable<ISchedulingInstruction> instructions)
        {
            // The key's whole sequence is swapped out, not merged, and a duplicate key never
            // reaches Add.
            if (this.schedulingInstructions.ContainsKey(key))
            {
                this.schedulingInstructions.Remove(key);
            }
            this.schedulingInstructions.Add(key, instructions);
        }

        public bool TryGet(int key, out IEnumerable<ISchedulingInstruction> instructions)
        {
            instructions = null;
            if (!this.schedulingInstructions.ContainsKey(key))
            {
                return false;
            }
            instructions = this.schedulingInstructions[key];
            return true;
        }

        public IEnumerable<ISchedulingInstruction> FindByName(string name)
        {
            throw new System.NotImplementedException();
        }

        #endregion

        public void DuplicateTo(ISampleMetaData other)
        {
            if (this.SchedulerDeclarations != null)
            {
                foreach (var item in this.SchedulerDeclarations)
                {
                    other.AddOrUpdate(item);
                }
            }

            if (this.Instructions != null)
            {
                // Iterates the dictionary itself so that each key is kept, and clones every
                // instruction into a new list so the copy is independent of this instance.
                foreach (var pair in this.schedulingInstructions)
                {
                    var instructions = new List<ISchedulingInstruction>();
                    foreach (var instruction in pair.Value)
                    {
                        instructions.Add(instruction.Clone());
                    }
                    other.AddOrUpdate(pair.Key, instructions);
                }
            }
        }
    }
}
