/*
 * Gives the driver a configuration service that works without a live instrument, by loading a
 * machine configuration into an offline machine service and then calling the base class's
 * InitService. A configuration can come from built-in defaults, from a connected instrument, from
 * a gzip stream or file, or from the stored copy for a recently connected host. It can also be
 * written back to a gzip stream. Every read path ends with InitService. HasConfigurationLoaded and
 * CheckConnected both treat a non-null moduleManager from the base class as a loaded
 * configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusApi.Offline;
using System.IO;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Configuration
{
    /// <summary>
    /// The PalPlus Configurationservice is used for Caching the Machine Onfiguration
    /// By giving the Driver some Hooks to comunicate with the PalPlus API
    /// </summary>
    internal class PalPlusOfflineConfigurationService : PalPlusConfigurationBaseService, IPalPlusOfflineConfigurationService
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        private readonly IMachineOfflineService machineOfflineService;

        /// <summary>
        /// Both the data service and the offline service are required, and a null for either throws
        /// ArgumentNullException. The check runs after the base constructor has already received
        /// them. Construction ends by loading defaults, so a new instance is initialised before any
        /// Read call.
        /// </summary>
        internal PalPlusOfflineConfigurationService(PalPlusDriver driver, IMachineRemoteService machineRemoteService, IMachineDataService machineDataService, IMachineMaintenanceService machineMaintenanceService, IMachineOfflineService machineOfflineService)
            : base(driver, machineRemoteService, machineDataService, machineMaintenanceService)
        {
            if (machineDataService == null)
            {
                throw new ArgumentNullException("machineDataService");
            }
            if (machineOfflineService == null)
            {
                throw new ArgumentNullException("machineOfflineService");
            }

            this.machineOfflineService = machineOfflineService;
             
            LoadAndInitDriverDefaults();
        }


        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// Offline there is nothing to validate, so both overloads are empty iterators that yield
        /// no messages.
        /// </summary>
        public override IEnumerable<IValidationMessage> ValidateConfiguration()
        {
            // Do nothing.
            yield break;
        }
        public override IEnumerable<IValidationMessage> ValidateConfiguration(bool executePlausibilityChecks)
        {
            // Do nothing.
            yield break;
        }
        /// <summary>
        /// Offline, being connected means having a configuration, so calls such as
        /// WriteConfiguration fail with DriverOfflineException until one of the Read methods has
        /// run.
        /// </summary>
        protected internal override void CheckConnected()
        {
            if (moduleManager == null)
            {
                throw new DriverOfflineException("The Offline Service has no Configuration loaded. Use ReadConfigurationfromActiveConnection or ReadConfiguration(file).");
            }
        }
        private void LoadAndInitDriverDefaults()
        {
            logger.Debug("Load And Init Driver Defaults");

            // An offline service that already holds a configuration is kept as it is. Only an
            // empty one gets the default data, and the provider is disposed right after reading.
            if (!this.machineOfflineService.IsLoaded)
            {
                using (var provider = GetDefaultConfigurationDataProvider())
                {
                    this.machineOfflineService.ReadConfiguration(provider);
                }
            }

            this.InitService();
        }

        #region ReadconfigurationFromActiveConnection

        /// <summary>
        /// Copies the connected instrument's configuration into the offline service, and throws
        /// DriverException when the remote service reports no connection.
        /// </summary>
        public void ReadConfigurationFromActiveConnection()
        {
            // Do a check first for connection
            bool isConnectedToInstument = this.Driver.Services.GetRemoteService().IsConnected;
            if (isConnectedToInstument == false)
            {
                throw new DriverException("The Driver is not connected.");
            }

            var machineDataService = this.Driver.PalPlusServices.GetService<IMachineDataService>();
            var machineMaintanceService = this.Driver.PalPlusServices.GetService<IMachineMaintenanceService>();

            // Read from Hardware: blocking till done
            this.machineOfflineService.ReadConfiguration(machineDataService, machineMaintanceService);

            // now merge the ModuleManager to complete the service:
            if (this.machineOfflineService.SynchronizedParameterFragment != Base.ParameterFramework.ParameterFragment.All)
            {
                // When the read did not synchronise every parameter fragment, the rest is taken
                // from the active machine data objects of the online configuration service's
                // module manager.
                var onlineConfigurationService = (PalPlusConfigurationService)this.Driver.Services.GetConfigurationService();
                var machineObjects = onlineConfigurationService.moduleManager.GetActiveMachineDataObjects();
                this.machineOfflineService.UpdateConfiguration(machineObjects);
            }

            this.InitService();
        }

        #endregion

        /// <summary>
        /// Tests the same condition as CheckConnected, so callers can check before writing instead
        /// of catching DriverOfflineException.
        /// </summary>
        public bool HasConfigurationLoaded
        {
            get { return this.moduleManager != null; }
        }

        #region ReadconfigurationFromFile or Stream

        public void ReadConfiguration(Stream stream)
        {
            // The stream is read as gzip-compressed offline data, and the provider is disposed
            // before InitService runs.
            using(var provider = new GZipOfflineDataProvider(stream))
            {
                this.machineOfflineService.ReadConfiguration(provider);
            }

            InitService();
        }

        /// <summary>
        /// Opens the file read-only and hands it to the stream overload. File.OpenRead throws for a
        /// missing or inaccessible file, and the file is closed once reading finishes.
        /// </summary>
        public void ReadConfiguration(String configFileName)
        {
            using (FileStream fileStream = File.OpenRead(configFileName))
            {
                this.ReadConfiguration(fileStream);
            }
        }

        public void ReadRecentlyConnectedInstrumentConfiguration(String instumentHost)
        {
            try
            {
                // Only FileNotFoundException, whether from the helper or from reading, becomes
                // DriverResourceNotAvaiableException carrying the host name; other errors
                // propagate unchanged.
                using (Stream recentlyhostFileStream = RecentConnectionsHelper.GetRecentlyConnectedHostConfiguration(instumentHost))
                {
                    this.ReadConfiguration(recentlyhostFileStream);
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                // rethrow with new less specific exception
                throw new DriverResourceNotAvaiableException(instumentHost);
            }
        }

        public void WriteConfiguration(Stream stream)
        {
            // Refuses to write through CheckConnected when no configuration has been loaded.
            this.CheckConnected();
            using (var provider = new GZipOfflineDataProvider(stream))
            {
                this.machineOfflineService.WriteConfiguration(provider);
            }
        }

        #endregion
    
    }
}
