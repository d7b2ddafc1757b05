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
    /// Menu option for <c>SetSyringeAdapterUserAction</c>.
    /// </summary>
    public class SetSyringeAdapterScreenMenuOption : ITerminalOptionsMenuExtension
    {
        /// <summary>
        /// NLog logger instance.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(SetSyringeAdapterScreenMenuOption).FullName);

        /// <summary>
        /// Gets a list of machine objects, for which this extension may get a selectable user action.
        /// IMMO names can be used for creating MachineObjectReferences.
        /// </summary>
        public IEnumerable<MachineObjectReference> Targets
        {
            // Matches by description name rather than by capability, so the object's description
            // must be exactly AdapterControlDescription.
            get
            {
                yield return MachineObjectReference.FromDescription("AdapterControlDescription");
            }
        }

        /// <summary>
        /// Gets an instance of a user action, or null if no action can be created.
        /// </summary>
        public IUserAction GetUserAction(MachineObjectReference machineObjectReference, AbstractScreenModel screenModel)
        {
            // A null for either argument throws before any logging or action creation.
            if (machineObjectReference == null)
            {
                throw new ArgumentNullException("machineObjectReference");
            }

            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }

            // Screens that are not module screens get no option and nothing is logged for them.
            var configurationScreenModel = screenModel as ModuleScreenModel;
            if (configurationScreenModel != null)
            {
                logger.Debug(CultureInfo.InvariantCulture, "Adding an extension SetSyringeAdapterScreenMenuOption to module screen for {0}.", configurationScreenModel.MachineObject.Name);
                // The action receives the module screen model and an empty string array.
                return new SetSyringeAdapterUserAction(configurationScreenModel, new string[0]);
            }

            return null;
        }
    }
}
