namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using Visitors;

    /// <summary>
    /// Class used when validating the method to determine the parameters of its signature.
    /// </summary>
    public class ProcedureContext : IProcedureContext
    {
        /// <summary>
        /// Holds only what a procedure needs to be validated; it has no sample or scheduler state.
        /// </summary>
        public IMachineLayerAccess MachineLayerAccess { get; set; }

        public VisitorEnvironment Environment { get; set; }
    }
}
