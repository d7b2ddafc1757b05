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
    /// Menu option for <c>MountUnmountTeachAdapterUserAction</c>.
    /// </summary>
    public class MountUnmountTeachAdapterScreenMenuOption : ITerminalOptionsMenuExtension
    {
        /// <summary>
        /// NLog logger instance.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(MountUnmountTeachAdapterScreenMenuOption).FullName);

        /// <summary>
        /// Gets a list of machine objects, for which this extension may get a selectable user action.
        /// IMMO names can be used for creating MachineObjectReferences.
        /// </summary>
        public IEnumerable<MachineObjectReference> Targets
        {
            // The getter is an iterator, so each enumeration creates a new reference. The only
            // target is the IToolTeachingStrategy capability.
            get
            {
                yield return MachineObjectReference.FromCapability("IToolTeachingStrategy");
            }
        }

        /// <summary>
        /// Gets an instance of a user action, or null if no action can be created.
        /// </summary>
        public IUserAction GetUserAction(MachineObjectReference machineObjectReference, AbstractScreenModel screenModel)
        {
            // A null for either argument throws before anything is logged or created.
            if (machineObjectReference == null)
            {
                throw new ArgumentNullException("machineObjectReference");
            }

            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }

            // Only module screens get this option. Any other screen model type returns null
            // without logging.
            var configurationScreenModel = screenModel as ModuleScreenModel;
            if (configurationScreenModel != null)
            {
                logger.Debug(CultureInfo.InvariantCulture, "Adding an extension MountUnmountTeachAdapterScreenMenuOption to module screen for {0}.", configurationScreenModel.MachineObject.Name);
                // The action gets the module screen model and an empty string array.
                return new MountUnmountTeachAdapterUserAction(configurationScreenModel, new string[0]);
            }

            return null;
        }
    }
}
