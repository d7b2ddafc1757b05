/*
 * Builds the local scheduler on top of an inner service factory. The constructor takes six machine
 * services from the inner factory and passes them, with a new settings provider, to a
 * SchedulerController, which a LocalSchedulerService then wraps. It registers that service under
 * four scheduler interfaces, the controller as the application service, a local script storage
 * service, and the same six machine services again, so one factory answers for both the scheduler
 * and the machine.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Scheduler.Implementation;
using System;

namespace Telbezo.Palplus.Scheduler.Local
{
    /// <summary>
    /// A factory for creating and obtaining local scheduler service instances.
    /// </summary>
    /// <seealso cref="IServiceFactory"/>
    public class LocalSchedulerServiceFactory : ServiceFactoryBase
    {
        /// <summary>
        /// A single instance serves all four scheduler interfaces registered below.
        /// </summary>
        private readonly LocalSchedulerService schedulerService;

        private readonly IServiceFactory inner;
        private readonly SchedulerController schedulerController;

        private readonly LocalScriptStorageService localScriptStorageService = new LocalScriptStorageService();

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalSchedulerServiceFactory"/> class.
        /// </summary>
        /// <param name="inner">The inner service factory from which services will be drawn, e.g. local digital twin.</param>
        /// <exception cref="System.ArgumentNullException">inner</exception>
        public LocalSchedulerServiceFactory(IServiceFactory inner)
        {
            if (inner == null)
            {
                throw new ArgumentNullException("inner");
            }

            this.inner = inner;

            // The explicit casts turn a null from the inner factory into a null argument for the
            // controller, while an object of the wrong type throws InvalidCastException here.
            var machineControlService = (PalPlusApi.IMachineControlService)inner.GetService(typeof(PalPlusApi.IMachineControlService));
            var machineData = (IMachineDataService)inner.GetService(typeof(IMachineDataService));
            var machineExecution = (IMachineExecutionService)inner.GetService(typeof(IMachineExecutionService));
            var machineStatus = (IMachineStatusService)inner.GetService(typeof(IMachineStatusService));
            var machineMaintenance = (IMachineMaintenanceService)inner.GetService(typeof(IMachineMaintenanceService));
            var machineLocalService = (IMachineLocalService)inner.GetService(typeof(IMachineLocalService));

            // Each factory gets its own settings provider.
            var settingsProvider = SchedulerSettingsProvider.CreateNew();

            schedulerController = new SchedulerController(machineData, machineExecution, machineStatus, machineControlService, machineMaintenance, machineLocalService, settingsProvider);
            // The controller must exist first because the service wraps it.
            schedulerService = new LocalSchedulerService(schedulerController);

            RegisterService(typeof(ISampleCreationService), schedulerService);
            RegisterService(typeof(ISampleExecutionService), schedulerService);
            RegisterService(typeof(ISchedulerTestingService), schedulerService);
            RegisterService(typeof(ISchedulerAdministrationService), schedulerService);
            RegisterService(typeof(Base.IApplicationService), schedulerController);
            RegisterService(typeof(IScriptStorageService), localScriptStorageService);

            // These registrations pass through the exact instances the controller uses, so callers
            // of this factory and the scheduler share one set of machine services.
            RegisterService(typeof(PalPlusApi.IMachineControlService), machineControlService);
            RegisterService(typeof(IMachineDataService), machineData);
            RegisterService(typeof(IMachineExecutionService), machineExecution);
            RegisterService(typeof(IMachineStatusService), machineStatus);
            RegisterService(typeof(IMachineMaintenanceService), machineMaintenance);
            RegisterService(typeof(IMachineLocalService), machineLocalService);
       }
    }
}
