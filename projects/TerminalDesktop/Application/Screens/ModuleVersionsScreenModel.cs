/*
 * Collects version data for each PAL bus device reported by the maintenance service and hands it,
 * with a logo, to the module versions view. When the screen is created, HandleScreenCreated asks
 * the controller's maintenance service for the devices and turns each device into two
 * FirmwareVersionInfo rows: one for the firmware version and one for the hardware revision. When
 * the screen is shown, HandleScreenShown loads the logo and raises InfoChanged. The view uses that
 * signal to read LogoImage, ShowCopyrightInformation and FirmwareVersions. Both handlers return
 * without doing anything while no controller is attached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Provides logic for the modules information dialog.
    /// </summary>
    public class ModuleVersionsScreenModel : ApplicationScreenModelBase
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.AboutScreenModel");

        /// <summary>
        /// The dialog information changed property changed.
        /// </summary>
        public const string InfoChanged = "Info";

        /// <summary>
        /// Filled only by HandleScreenCreated and exposed read-only through FirmwareVersions; rows
        /// are appended in device order, two per device.
        /// </summary>
        private List<FirmwareVersionInfo> firmwareVersions;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleVersionsScreenModel"/> class.
        /// </summary>      
        public ModuleVersionsScreenModel()
        {
            firmwareVersions = new List<FirmwareVersionInfo>();
        }

        /// <summary>
        /// Gets the logo which shall be displayed in the view.
        /// </summary>
        public Image LogoImage { get; private set; }

        /// <summary>
        /// Gets the status text which shall be displayed in the view.
        /// </summary>        
        public override string StatusText
        {
            get { return TerminalResources.StatusText_About; }
        }

        /// <summary>
        /// One display row: a caption holding the module name, the value text, and a field name
        /// saying which kind of value it is (firmware version or hardware revision).
        /// </summary>
        public class FirmwareVersionInfo
        {
            public  FirmwareVersionInfo(string moduleName, string versionInfo, string versionType)
            {
                // All three arguments are required; a null for any of them throws
                // ArgumentNullException naming that parameter, so every row holds three non-null
                // strings.
                if (moduleName == null)
                {
                    throw new ArgumentNullException("moduleName");
                }

                if (versionInfo == null)
                {
                    throw new ArgumentNullException("versionInfo");
                }

                if (versionType == null)
                {
                    throw new ArgumentNullException("versionType");
                }

                ModuleName = moduleName;
                VersionInfo = versionInfo;
                VersionType = versionType;
            }

           public string ModuleName { get; private set; }

           public string VersionInfo { get; set; }

           public string VersionType { get; set; }

        }

        public IEnumerable<FirmwareVersionInfo> FirmwareVersions 
        {
            get { return firmwareVersions; }
        }

        public bool ShowCopyrightInformation
        {
            get { return false; }
        }


        /// <summary>
        /// Handler for PalplusScreenShown event.
        /// </summary>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            var currentController = this.Controller;
            if (currentController == null)
            {
                return;
            }

             // The logo is looked up by name each time the screen is shown; raising InfoChanged
             // afterwards makes the view refresh the logo and rebuild its list from the rows
             // gathered so far.
             this.LogoImage = currentController.ImageLocator.GetImageByName("AboutScreenLogo");
             this.OnPropertyChanged(InfoChanged);
        }

        /// <summary>
        /// Handler for PalplusScreenActivated event.
        /// </summary>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            // Empty default implementation
        }

        /// <summary>
        /// Handler for PalplusScreenDeactivated event.
        /// </summary>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
            // Empty default implementation
        }

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        /// <value>The selected item.</value>
        public object SelectedItem { get; set; }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {          
            var currentController = this.Controller;
            if (currentController == null)
            {
                return;
            }

            try
            {
                // Devices are walked in the order the service returns them; for example, two
                // devices give four rows: firmware then hardware revision for the first, then the
                // same pair for the second.
                var palBusDevices = currentController.MachineServices.MaintenanceService.GetPalBusDevices();
                foreach(var palBusDevice in palBusDevices)
                {
                    // A device with no machine object still gets its two rows, captioned with the
                    // unknown-device text instead of a name.
                    if (palBusDevice.MachineObject == null)
                    {
                        this.firmwareVersions.Add(new FirmwareVersionInfo(TerminalResources.FieldCaption_UnknownDevice, palBusDevice.FirmwareVersion.ToString(), TerminalResources.FieldName_FirmwareVersion));
                        this.firmwareVersions.Add(new FirmwareVersionInfo(TerminalResources.FieldCaption_UnknownDevice, palBusDevice.HardwareRevision.ToString(), TerminalResources.FieldName_HardwareRevision));
                    }
                    else
                    {
                        // Each "%20" in the object name is replaced by a space before the name is
                        // used as the caption.
                        this.firmwareVersions.Add(new FirmwareVersionInfo(palBusDevice.MachineObject.ObjectName.Replace("%20", " "), palBusDevice.FirmwareVersion.ToString(), TerminalResources.FieldName_FirmwareVersion));
                        this.firmwareVersions.Add(new FirmwareVersionInfo(palBusDevice.MachineObject.ObjectName.Replace("%20", " "), palBusDevice.HardwareRevision.ToString(), TerminalResources.FieldName_HardwareRevision));
                    }
                }
            }
            catch (PalOperationFailedException e1)
            {
                // A failure is only logged at Info level; rows added before it stay in the list,
                // and other exception types pass through uncaught.
                logger.Info("Could not get PAL bus device information. Exception: " + e1.Message);
            }
        }
    }
}
