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
    /// Menu option for <c>SetupPalModuleUserAction</c>.
    /// </summary>
    public class SetupPalModuleMenuOption : ITerminalOptionsMenuExtension
    {
        /// <summary>
        /// NLog logger instance.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(SetupPalModuleMenuOption).FullName);

        /// <summary>
        /// Gets a list of machine objects, for which this extension may get a selectable user action.
        /// IMMO names can be used for creating MachineObjectReferences.
        /// </summary>
        public IEnumerable<MachineObjectReference> Targets
        {
            get
            {
                // Six description names share this option. Any object with one of them gets it,
                // with no further check on the object itself.
                yield return MachineObjectReference.FromDescription("AgitatorDescription");
                yield return MachineObjectReference.FromDescription("GSTStirredAgitatorDescription");
                yield return MachineObjectReference.FromDescription("GSTCooledAgitatorDescription");
                yield return MachineObjectReference.FromDescription("GSTAgitator4x40mLDescription");
                yield return MachineObjectReference.FromDescription("DilutorDescription");
                yield return MachineObjectReference.FromDescription("PreTaughtObstacleDescription");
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

            // Only module screens get the option. Any other screen model returns null without a
            // log entry.
            var configurationScreenModel = screenModel as ModuleScreenModel;
            if (configurationScreenModel != null)
            {
                logger.Debug(CultureInfo.InvariantCulture, "Adding an extension SetupPalModuleMenuOption to module screen for {0}.", configurationScreenModel.MachineObject.Name);
                // A new action is created on every call, bound to this module screen model, with
                // an empty string array.
                return new SetupPalModuleUserAction(configurationScreenModel, new string[0]);
            }

            return null;
        }
    }
}
