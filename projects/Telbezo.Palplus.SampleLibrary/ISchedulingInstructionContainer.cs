/*
 * Holds lists of scheduling instructions under integer keys. Lists are looked up by key with an
 * out parameter, or by instruction name, and all instructions can be enumerated together.
 */
namespace Telbezo.Palplus.SampleLibrary
{
	using System.Collections.Generic;

    public interface ISchedulingInstructionContainer
    {
        IEnumerable<ISchedulingInstruction> Instructions { get; }

        /// <summary>
        /// Stores a whole sequence of instructions under one key, not a single instruction.
        /// </summary>
        void AddOrUpdate(int key, IEnumerable<ISchedulingInstruction> instructions);

        bool TryGet(int key, out IEnumerable<ISchedulingInstruction> instructions);

        IEnumerable<ISchedulingInstruction> FindByName(string name);
    }
}
