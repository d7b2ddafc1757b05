/*
 * Data for an async call: the sample id, the execution logger and access to the machine layer.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    public interface IAsyncCallContext
    {
        string SampleId { get; }

        ILogger ExecutionLogger { get; }

        IMachineLayerAccess MachineAccess { get; }
    }
}
