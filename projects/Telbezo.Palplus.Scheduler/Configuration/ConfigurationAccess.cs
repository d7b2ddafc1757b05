/*
 * Serves scheduler configuration requests. Settings and the access mode are read and written
 * through the injected settings provider. Each write first requires the caller to hold the lock
 * from LockAndRoleManager, and Exclusive mode is refused while more than one lock is reserved.
 * System information comes from the machine layer and is returned as a small XML string. Beyond
 * its three injected collaborators, the object keeps no state.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Security;
using System.Xml;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.SampleLibrary;
using NLog;

namespace Telbezo.Palplus.Scheduler.Configuration
{
    public class ConfigurationAccess : IConfigurationAccess
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.Scheduler.Configuration");
        private readonly ISchedulerSettingsProvider _settingsProvider;

        public ConfigurationAccess(IMachineLayerAccess machineLayerAccess, LockAndRoleManager lockAndRoleManager, ISchedulerSettingsProvider settingsProvider)
        {
            MachineAccess = machineLayerAccess;
            SchedulerLock = lockAndRoleManager;
            _settingsProvider = settingsProvider;
        }

        private IMachineLayerAccess MachineAccess { get; set; }
        private LockAndRoleManager SchedulerLock { get; set; }
     
        public ISchedulerSettings ReadSchedulerSettings()
        {
            return _settingsProvider.ReadSettings();
        }

        /// <summary>
        /// The lock check comes first, so a caller without the lock fails before any mode test.
        /// Unlike SetAccessMode, the exclusive test runs even when the stored mode is already
        /// Exclusive. The method returns whatever the provider's WriteSettings returns.
        /// </summary>
        public ISchedulerSettings WriteSchedulerSettings(string clientId, ISchedulerSettings newSettings)
        {
            SchedulerLock.HasLockAndThrowExceptionIfNot(clientId);

            // A reserved-lock count of 1 passes. With 2 or more, Exclusive is refused and nothing
            // is written.
            if (newSettings.AccessMode == SchedulerAccessMode.Exclusive && SchedulerLock.NumberOfReservedLocks > 1)
            {
                logger.Warn("Cannot set exclusive mode: Other CDS are connected too");

                throw new PalOperationFailedException("Cannot set exclusive mode: Other CDS are connected too");
            }

            return _settingsProvider.WriteSettings(newSettings);
        }

     
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        public string GetSystemInformation()
        {
            ISystemInformation systemInformation = MachineAccess.GetSystemInformation();

            StringWriter output = new StringWriter(CultureInfo.InvariantCulture);

            XmlWriter writer = new XmlTextWriter(output);

            writer.WriteStartDocument();
            writer.WriteStartElement("robotConfigurationInformation");

            // The values go into attributes of the single root element rather than child elements,
            // so the result is one empty robotConfigurationInformation element.
            writer.WriteAttributeString("robotName", systemInformation.Name);
            writer.WriteAttributeString("serialNumber", systemInformation.SerialNumber);
            writer.WriteAttributeString("productId", systemInformation.ProductId);
            writer.WriteAttributeString("applicationSoftwareVersion", systemInformation.SoftwareVersion.ToString());

            writer.WriteEndElement();
            writer.WriteEndDocument();
            
            return output.ToString();
        }


        /// <summary>
        /// Reads the current settings and writes them back only when the mode actually changes.
        /// Requesting the current mode does nothing beyond the lock check, even Exclusive while
        /// several clients are connected.
        /// </summary>
        public void SetAccessMode(string clientId, SchedulerAccessMode newMode)
        {
            try
            {
                SchedulerLock.HasLockAndThrowExceptionIfNot(clientId);

                ISchedulerSettings currentSettings = _settingsProvider.ReadSettings();

                if (newMode != currentSettings.AccessMode)
                {
                    if (newMode == SchedulerAccessMode.Exclusive && SchedulerLock.NumberOfReservedLocks > 1)
                    {
                        logger.Info("Already too many CDS connected. Cannot set exclusive mode");

                        throw new PalOperationFailedException("Already too many CDS connected. Cannot set exclusive mode");
                    }

                    currentSettings.AccessMode = newMode;
                    _settingsProvider.WriteSettings(currentSettings);
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a missing lock or the exclusive refusal, is logged with
                // the requested mode and rethrown with its original stack trace.
                logger.ErrorException("SetAccessMode " + newMode + "!" + ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// There is no lock check here, and each call reads the settings afresh from the provider.
        /// </summary>
        public SchedulerAccessMode GetAccessMode()
        {
            return _settingsProvider.ReadSettings().AccessMode;
        }
    }
}
