/*
 * Adapts the direct driver service for offline use, where activity execution goes through
 * simulated machine services. The constructor passes every service to the base class and also
 * keeps the execution service as a SimulatedMachineServices, so the simulation delay property can
 * read and write it directly. The connection check is replaced by a check that a configuration has
 * been loaded into the definitions manager.
 */
using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusApi.Simulation;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Direct
{
    internal class PalPlusOfflineDriverDirectService : PalPlusDriverDirectService, IPalPlusOfflineDirectService
    {
        private readonly SimulatedMachineServices _simulatedPalPlusMachineServices; 

        #region Ctors
        internal PalPlusOfflineDriverDirectService(PalPlusDriver driver, DefinitionsManager definitionsManager, IMachineRemoteService machineRemoteService, IMachineDataService machineDataService, IMachineExecutionService machineExecuteService, IMachineControlService machineControlService)
            : base(driver, definitionsManager, machineRemoteService, machineDataService, machineExecuteService, machineControlService)
        {
            // Explicit cast: an execution service of any other type makes construction fail with
            // InvalidCastException, so callers must pass the simulated implementation here.
            _simulatedPalPlusMachineServices = (SimulatedMachineServices)machineExecuteService;
        }
        #endregion

        #region IPalPlusOfflineDirectService

        /// <summary>
        /// Passes straight through to the simulator; a null value is handed on unchanged.
        /// </summary>
        public TimeSpan? ActivityExecutionSimulationDelayTime
        {
            get
            {
                return _simulatedPalPlusMachineServices.ActivityExecutionSimulationDelayTime; 
            }
            set
            {
                _simulatedPalPlusMachineServices.ActivityExecutionSimulationDelayTime = value; 
            }
        }

        protected internal override void CheckConnected()
        {
            // Readiness here depends only on the definitions manager being initialized; otherwise
            // DriverOfflineException tells the caller how to load a configuration.
            if (DefinitionsManager.IsInitialized == false)
            {
                throw new DriverOfflineException("The Offline ConfigurationService has no Configuration loaded. Use ReadConfigurationfromActiveConnection or ReadConfiguration(file) from the IPalPlusOfflineConfigurationService.");
            }
        }
        #endregion
    }
}
