namespace Telbezo.Palplus.LocalTerminal.Application.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.LocalTerminal.Application.Screens;
    using Telbezo.Palplus.LocalTerminal.Application.UserActions;
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using NLog;

    /// <summary>
    /// Menu option for <c>PersistDeviceConfigUserAction</c>.
    /// </summary>
    public class PersistDeviceConfigScreenMenuOption : ITerminalOptionsMenuExtension
    {
        /// <summary>
        /// NLog logger instance.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(PersistDeviceConfigScreenMenuOption).FullName);

        /// <summary>
        /// Gets a list of machine objects, for which this extension may get a selectable user action.
        /// IMMO names can be used for creating MachineObjectReferences.
        /// </summary>
        public IEnumerable<MachineObjectReference> Targets
        {
            // Targets objects by the IImportExportDeviceConfig capability. Each enumeration yields
            // a new reference.
            get
            {
                yield return MachineObjectReference.FromCapability("IImportExportDeviceConfig");
            }
        }

        /// <summary>
        /// Gets an instance of a user action, or null if no action can be created.
        /// </summary>
        public IUserAction GetUserAction(MachineObjectReference machineObjectReference, AbstractScreenModel screenModel)
        {
            // Both arguments must be non-null. The check runs before the screen type is looked at.
            if (machineObjectReference == null)
            {
                throw new ArgumentNullException("machineObjectReference");
            }

            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }

            // The option is offered on module screens only. Other screen model types fall through
            // to null.
            var configurationScreenModel = screenModel as ModuleScreenModel;
            if (configurationScreenModel != null)
            {
                logger.Debug(CultureInfo.InvariantCulture, "Adding an extension PersistDeviceConfigScreenMenuOption to module screen for {0}.", configurationScreenModel.MachineObject.Name);
                // Each call builds a new action bound to this screen model, with no extra strings.
                return new PersistDeviceConfigUserAction(configurationScreenModel, new string[0]);
            }

            return null;
        }
    }
}
