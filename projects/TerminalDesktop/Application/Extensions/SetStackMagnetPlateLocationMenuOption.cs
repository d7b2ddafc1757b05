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
    /// Menu option for <c>SetStackMagnetPlateLocationUserAction</c>.
    /// </summary>
    public class SetStackMagnetPlateLocationMenuOption : ITerminalOptionsMenuExtension
    {
        /// <summary>
        /// NLog logger instance.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetLogger(typeof(SetStackMagnetPlateLocationMenuOption).FullName);

        /// <summary>
        /// Gets a list of machine objects, for which this extension may get a selectable user action.
        /// IMMO names can be used for creating MachineObjectReferences.
        /// </summary>
        public IEnumerable<MachineObjectReference> Targets
        {
            // Targets any object with the IStack capability. A new reference is yielded on each
            // enumeration.
            get
            {
                yield return MachineObjectReference.FromCapability("IStack");
            }
        }

        /// <summary>
        /// Gets an instance of a user action, or null if no action can be created.
        /// </summary>
        public IUserAction GetUserAction(MachineObjectReference machineObjectReference, AbstractScreenModel screenModel)
        {
            // Both arguments are required. A null for either one throws before the screen type is
            // checked.
            if (machineObjectReference == null)
            {
                throw new ArgumentNullException("machineObjectReference");
            }

            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }

            // Only a ModuleScreenModel leads to an action. For every other screen this method
            // returns null.
            var configurationScreenModel = screenModel as ModuleScreenModel;
            if (configurationScreenModel != null)
            {
                Logger.Debug(CultureInfo.InvariantCulture, "Adding an extension SetStackMagnetPlateLocationMenuOption to module screen for {0}.", configurationScreenModel.MachineObject.Name);
                // A new action is created on every call, bound to this module screen model, with
                // an empty string array.
                return new SetStackMagnetPlateLocationUserAction(configurationScreenModel, new string[0]);
            }

            return null;
        }
    }
}
