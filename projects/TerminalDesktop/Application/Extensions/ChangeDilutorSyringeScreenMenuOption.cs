namespace Telbezo.Palplus.LocalTerminal.Application.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.LocalTerminal.Application.Screens;
    using Telbezo.Palplus.LocalTerminal.Application.UserActions;
    using Telbezo.Palplus.LocalTerminal.UIFramework;

    using NLog;

    /// <summary>
    /// Provides an extension to allow the change dilutor syringe option to be added to menus.
    /// </summary>
    public class ChangeDilutorSyringeScreenMenuOption : ITerminalOptionsMenuExtension
    {
        /// <summary>
        /// The logger for this class.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(ChangeDilutorSyringeScreenMenuOption).FullName);

        #region ITerminalOptionsMenuExtension Members

        /// <summary>
        /// Gets the references of the machine objects that the extension targets.
        /// </summary>
        public IEnumerable<MachineObjectReference> Targets
        {
            get
            {
                // Matching is by description, so only objects described as DilutorDescription get
                // the syringe change option.
                yield return MachineObjectReference.FromDescription("DilutorDescription");
            }
        }

        /// <summary>
        /// Creates a user action.
        /// </summary>
        /// <param name="machineObjectReference">The equipment that the options menu is to be created for.</param>
        /// <param name="screenModel">The screen model that will be containing the option.</param>
        /// <returns>The user action to be added.</returns>
        public IUserAction GetUserAction(MachineObjectReference machineObjectReference, AbstractScreenModel screenModel)
        {
            // Both arguments are checked before the screen type, so a null throws even where the
            // result would have been null anyway.
            if (machineObjectReference == null)
            {
                throw new ArgumentNullException("machineObjectReference");
            }

            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }

            // Only module screens carry the option; any other screen model yields null, which
            // callers must accept as no option.
            ModuleScreenModel moduleScreenModel = screenModel as ModuleScreenModel;
            if (moduleScreenModel != null)
            {
                logger.Debug(CultureInfo.InvariantCulture, "Adding an extension ChangeDilutorSyringeScreenMenuOption to module screen for {0}.", moduleScreenModel.MachineObject.Name);

                // A new action is created on every call, bound to this module screen model.
                return new ChangeDilutorSyringeUserAction(moduleScreenModel, new string[0]);
            }

            return null;
        }

        #endregion
    }
}
