/*
 * A named chromatograph. It exposes machine object references for its ready signals, a readiness
 * flag, a lookup of the injected signal per object id, a fake injection for a sample context, and
 * a configuration check.
 */
namespace Telbezo.Palplus.SampleLibrary.Resources
{
    using System;

    using Telbezo.Palplus.Base;

    public interface IChromatograph
    {
        string Name { get; }

        MachineObjectReference Ready { get; }

        MachineObjectReference AuxReady { get; }

        bool IsReady { get; }

        MachineObjectReference GetInjectedSignal(Guid objectId);

        bool DoFakeInjection(ISampleContext sampleContext);

        /// <summary>
        /// Because configurationError is an out parameter, C# requires an implementation to assign
        /// it before returning normally, even when the check passes.
        /// </summary>
        bool CheckConfiguration(out string configurationError);
    }
}
