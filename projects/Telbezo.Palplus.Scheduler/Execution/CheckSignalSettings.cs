namespace Telbezo.Palplus.Scheduler.Execution
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.SampleLibrary;
    using Telbezo.Palplus.SampleLibrary.Resources;

    /// <summary>
    /// Sample-processor for the initial check of a sample
    /// </summary>
    internal class CheckSignalSettings : SampleProcessor
    {
        /// <summary>
        /// Samples for this client role skip the signal check entirely and always pass.
        /// </summary>
        private const string MethodComposerRoleName = "MethodComposer";
        private readonly IResourceAccess resourceAccess;
        private readonly IMachineLayerAccess machineLayerAccess;
        private readonly MachineObjectReference ready;
        private readonly IMachineObjectData machineobjectData;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckSignalSettings"/> class.
        /// </summary>
        /// <param name="resourceAccess">The resource access.</param>
        /// <param name="machineLayerAccess">The machine layer access.</param>
        public CheckSignalSettings(IResourceAccess resourceAccess, IMachineLayerAccess machineLayerAccess)
        {
            this.resourceAccess = resourceAccess;
            this.machineLayerAccess = machineLayerAccess;
        }
        
        /// <summary>
        /// Processes the specified sample.
        /// </summary>
        /// <param name="sample">The sample.</param>
        /// <returns>true, if processing was successful, otherwise false</returns>
        protected override bool DoProcess(ISample sample)
        {
            try
            {
                var msg = string.Empty;
                string roleName = sample.Context.ClientRoleName;

                if (roleName == MethodComposerRoleName)
                {
                    return true;
                }

                // A missing system only logs and passes, because msg stays empty; only a reported
                // configuration message refuses the sample.
                IChromatograph chrom = this.resourceAccess.GetChromatograph(roleName);
                
                if (chrom == null)
                {
                    logger.Info(string.Format("Could not find a chromatography system named '{0}'", roleName));
                }
                else
                {
                    chrom.CheckConfiguration(out msg);
                }

                // IR-01778672 - fire internal error with failed scheduler and sample validation
                if (!string.IsNullOrEmpty(msg))
                {
                    // Refusing and adding an internal error together fails both the sample and the
                    // scheduler-side validation.
                    sample.Refuse(msg);
                    sample.Context.ErrorLogger.AddInternalError(msg);
                    return false;
                }

                return true;
            }
            catch (PalException ex)
            {
                // Only PalException is caught; it makes the sample fail without refusing it, and
                // other exceptions propagate.
                logger.WarnException("An exception occured while checking the sample signal.", ex);
                return false;
            }
        }
    }
}
