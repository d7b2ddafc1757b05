/*
 * Bundles the ten machine, script, sample and scheduler service references the terminal works with
 * into one immutable object, which TerminalApplication hands to the terminal controller so other
 * code reaches each service through one property. The constructor rejects null for every service
 * except the local one, stores all ten in read-only fields, and the getters hand the same
 * references back. Whether a local service was supplied is the only thing that decides IsLocal and
 * IsRemote, so a null local service is how a remote connection is represented.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
    using System;

    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Scheduler;

    /// <summary>
    /// Helper class for grouping the machine services.
    /// </summary>
    public class PalMachineServices
    {
        private readonly IMachineExecutionService executionService;

        private readonly IMachineDataService dataService;

        private readonly IMachineControlService controlService;

        private readonly IMachineMaintenanceService maintenanceService;

        /// <summary>
        /// May be null: it is the only service the constructor doesn't check, and its presence
        /// alone drives IsLocal.
        /// </summary>
        private readonly IMachineLocalService localService;

        private readonly IMachineStatusService statusService;

        private readonly IScriptStorageService scriptStorageService;

        private readonly ISampleCreationService sampleCreationService;

        private readonly ISampleExecutionService sampleExecutionService;

        private readonly ISchedulerAdministrationService schedulerAdministrationService;

        /// <summary>
        /// Positional calls must follow this order, data service first, which differs from
        /// TerminalApplication's control-first order. Any null argument other than localService
        /// throws ArgumentNullException naming that parameter before any field is assigned, so a
        /// failed call leaves no half-built object.
        /// </summary>
        public PalMachineServices(IMachineDataService dataService, 
                                  IMachineControlService controlService, 
                                  IMachineExecutionService executionService, 
                                  IMachineLocalService localService, 
                                  IMachineMaintenanceService maintenanceService, 
                                  IMachineStatusService statusService, 
                                  IScriptStorageService scriptStorageService, 
                                  ISampleCreationService sampleCreationService, 
                                  ISampleExecutionService sampleExecutionService, 
                                  ISchedulerAdministrationService schedulerAdministrationService)
        {
            if (dataService == null)
            {
                throw new ArgumentNullException("dataService");
            }

            if (controlService == null)
            {
                throw new ArgumentNullException("controlService");
            }

            if (executionService == null)
            {
                throw new ArgumentNullException("executionService");
            }

            if (maintenanceService == null)
            {
                throw new ArgumentNullException("maintenanceService");
            }

            if (statusService == null)
            {
                throw new ArgumentNullException("statusService");
            }

            if (scriptStorageService == null)
            {
                throw new ArgumentNullException("scriptStorageService");
            }

            if (sampleCreationService == null)
            {
                throw new ArgumentNullException("sampleCreationService");
            }

            if (sampleExecutionService == null)
            {
                throw new ArgumentNullException("sampleExecutionService");
            }

            if (schedulerAdministrationService == null)
            {
                throw new ArgumentNullException("schedulerAdministrationService");
            }

            // The fields are read-only, so these references stay fixed for the object's lifetime;
            // changing a service means building a new instance.
            this.dataService = dataService;
            this.controlService = controlService;
            this.executionService = executionService;
            this.localService = localService;
            this.statusService = statusService;
            this.maintenanceService = maintenanceService;
            this.scriptStorageService = scriptStorageService;
            this.sampleCreationService = sampleCreationService;
            this.sampleExecutionService = sampleExecutionService;
            this.schedulerAdministrationService = schedulerAdministrationService;
        }
        
        public IMachineControlService ControlService
        {
            get { return this.controlService; }
        }

        public IMachineDataService DataService
        {
            get { return this.dataService; }
        }

        /// <summary>
        /// Returns null when the terminal was built without a local service, so check IsLocal
        /// before calling through it.
        /// </summary>
        public IMachineLocalService LocalService
        {
            get { return this.localService; }
        }

        public IMachineExecutionService ExecutionService
        {
            get { return this.executionService; }
        }

        public IMachineMaintenanceService MaintenanceService
        {
            get { return this.maintenanceService; }
        }

        public IMachineStatusService StatusService
        {
            get { return this.statusService; }
        }

        public IScriptStorageService ScriptStorageService
        {
            get { return this.scriptStorageService; }
        }

        public ISampleCreationService SampleCreationService
        {
            get { return this.sampleCreationService; }
        }

        public ISampleExecutionService SampleExecutionService
        {
            get { return this.sampleExecutionService; }
        }

        public ISchedulerAdministrationService SchedulerAdministrationService
        {
            get { return this.schedulerAdministrationService; }
        }
        
        /// <summary>
        /// True only when a local service was passed in; TerminalApplication leaves it null when
        /// built with a remote service or a service factory, making this false.
        /// </summary>
        public bool IsLocal
        {
            get
            {
                return this.localService != null;
            }
        }

        /// <summary>
        /// Always the exact opposite of IsLocal; no remote service object is held, so this is
        /// inferred purely from the local one being absent.
        /// </summary>
        public bool IsRemote
        {
            get
            {
                return this.IsLocal == false;
            }
        }
    }
}
