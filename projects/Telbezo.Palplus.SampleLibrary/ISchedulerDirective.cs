/*
 * Names a directive and gives its default value and its value type.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System;

    public interface ISchedulerDirective
    {
        string Identifier { get; }

        object DefaultValue { get; }

        Type ValueType { get; }
    }
}
