/*
 * Offers an administrator-only menu action that persists the device configuration of the machine
 * object shown on a module screen. The action is listed when the user role has the admin flag and
 * the object's description declares the IImportExportDeviceConfig capability. It can run while the
 * machine is idle or waiting. Execution asks for confirmation, sends a single object reference to
 * the data service, and then shows either a completion notice or a failure dialog.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    internal class PersistDeviceConfigUserAction : AbstractUserAction
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(PersistDeviceConfigUserAction).FullName);

        /// <summary>
        /// User action to persist the current device configuration.
        /// </summary>
        /// <param name="screenModel">The screen model.</param>
        /// <param name="menuPath">The menu path.</param>
        /// <exception cref="ArgumentNullException">General exception.</exception>
        public PersistDeviceConfigUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_PersistDeviceConfig, menuPath)
        {
            // Only the screen model is checked here; its controller and machine object are re-read
            // and null-checked on every access below, so a missing controller or object makes the
            // action unavailable rather than failing construction.
            if (screenModel == null) throw new ArgumentNullException("screenModel");
            this.screenModel = screenModel;
        }

        public override string Text
        {
            get { return TerminalResources.MenuItem_PersistDeviceConfig; }
        }

        /// <summary>
        /// Validates user permissions.
        /// </summary>
        /// <param name="role">The role.</param>
        /// <returns>
        /// True if the user is granted with access.
        /// </returns>
        public override bool HasPermission(AccessLevels role)
        {
            // Tests the Admin_User flag bit-wise, so a role combining several flags is granted as
            // long as that flag is among them.
            return (role & AccessLevels.Admin_User) > 0;
        }

        #region implement IUserAction

        /// <summary>
        /// Returns true when the action is an available action in the current context.
        /// </summary>
        /// <value>Availability</value>
        public override bool IsAvailable
        {
            get
            {
                var controller = screenModel.Controller;
                if (controller == null) return false;

                // HasCapability is asked with the interface name as a string; an object whose
                // description lacks it never shows this menu item.
                if (HasPermission(controller.UserRole) && screenModel.MachineObject != null &&
                    screenModel.MachineObject.MachineObjectDescription.HasCapability("IImportExportDeviceConfig"))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns true if the action is executable in the current context.
        /// </summary>
        /// <value>Executability</value>
        public override bool IsExecutable
        {
            get
            {
                var controller = screenModel.Controller;
                if (controller == null) return false;

                return screenModel.IsMachineIdleOrWaiting() && screenModel.MachineObject != null;
            }
        }

        /// <summary>
        /// Execute the action.
        /// </summary>
        public override void Execute()
        {
            var controller = screenModel.Controller;
            if (controller == null) return;

            if (screenModel.MachineObject != null)
            {
                // Anything but a Yes answer returns without touching the device configuration.
                if (ScreenHelper.ShowConfirmationDialog(controller.TerminalShell,
                        TerminalResources.DialogTitle_PersistDeviceConfig,
                        ModelTranslations.FormatMessage(MessagesKeys.MessagePersistDeviceConfigConfirmation),
                        true) != MessageAction.Yes) return;

                try
                {
                    // The service takes a list; here it always holds exactly the one reference of
                    // the screen's object.
                    controller.MachineServices.DataService.PersistDeviceConfig(new List<MachineObjectReference>{screenModel.MachineObject.GetReference()});
                    // The argument 1 fills the completion message with the number of persisted
                    // objects, matching the one-element list above.
                    ScreenHelper.ShowInfoDialog(controller.TerminalShell,
                        TerminalResources.DialogTitle_PersistDeviceConfig,
                        ModelTranslations.FormatMessage(MessagesKeys.MessagePersistCompleted, new object[] { 1 }));
                }
                catch (PalException ex)
                {
                    // Prefers the exception's own localization key and arguments so the user sees
                    // the specific cause; exceptions without one fall back to the generic failure
                    // text.
                    var errorMessage = ex.IsLocalized()
                        ? ModelTranslations.FormatMessage(ex.LocalizationKey, ex.LocalizationArguments)
                        : ModelTranslations.FormatMessage(MessagesKeys.MessagePersistDeviceConfigFailed);
                    ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, errorMessage);
                    // The log keeps the full exception together with the object name, while the
                    // dialog shows only the translated message.
                    logger.ErrorException(string.Format("Persist of device config for machine object '{0}' failed.", screenModel.MachineObject.Name), ex);
                }
            }
        }

        #endregion
    }
}
