/*
 * Scheduling metadata of a sample: named scheduler declarations, plus the scheduling instructions
 * keyed by integer that come through the base interface.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System.Collections.Generic;

    public interface ISampleMetaData : ISchedulingInstructionContainer
    {
        IEnumerable<ISchedulerDeclaration> SchedulerDeclarations { get; }

        /// <summary>
        /// This overload takes a whole declaration, while the inherited AddOrUpdate takes an
        /// integer key and a list of instructions.
        /// </summary>
        void AddOrUpdate(ISchedulerDeclaration schedulerDeclaration);

        void DuplicateTo(ISampleMetaData other);
    }
}
