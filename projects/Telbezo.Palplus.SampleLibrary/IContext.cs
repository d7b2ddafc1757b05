using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// Interface <code>IContext</code> specifies the properties for the sample related context
    /// required by a job.
    /// </summary>
    /// <seealso cref="ISampleContext"/>
    /// <seealso cref="IInvokeActivityContext"/>
    public interface IContext
    {
        /// <summary>
        /// Both properties can be set, so the environment and machine access can be swapped in for
        /// a job.
        /// </summary>
        VisitorEnvironment Environment { get; set; }

        IMachineLayerAccess MachineLayerAccess { get; set; }
    }
}
