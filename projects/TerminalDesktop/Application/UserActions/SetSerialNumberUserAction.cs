/*
 * Lets an editor view and change the machine's serial number. The action is listed for roles with
 * the editor flag and can run whenever the controller has no activities running. Execute opens a
 * text entry dialog limited to 10 characters, pre-filled with the serial number from the system
 * information. It also installs a Save action that writes the entered value for this client inside
 * maintenance mode.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    public class SetSerialNumberUserAction : AbstractUserAction
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(SetSerialNumberUserAction).FullName);

        /// <summary>
        /// Serves both as the entry field's length limit and as the value shown in the description
        /// text.
        /// </summary>
        public const int SERIAL_NUMBER_MAX_CHARS = 10;

        private TerminalController controller;

        public SetSerialNumberUserAction(TerminalController controller, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_EnterSerialNumber, menuPath)
        {
            // The field is assigned only here, so the later null checks on the controller never
            // fail for a constructed instance.
            if (controller == null) throw new ArgumentNullException("controller");
            this.controller = controller;
        }

        #region implement IUserAction

        /// <summary>
        /// Validates user permissions.
        /// </summary>
        /// <param name="role">The role.</param>
        /// <returns>
        /// True if the user is granted with access.
        /// </returns>
        public override bool HasPermission(AccessLevels role)
        {
            // Checks only for the Editor flag bit; a role that has only other flags set is
            // refused.
            return (role & AccessLevels.Editor) > 0;
        }

        /// <summary>
        /// Returns true when the action is an available action in the current context.
        /// </summary>
        /// <value>Availability</value>
        public override bool IsAvailable
        {
            get
            {
                if (controller != null && HasPermission(controller.UserRole))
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
                // Only running activities on the controller block the action; the machine state
                // itself is not consulted.
                if (!controller.IsRunningActivities)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Execute the action. 
        /// </summary>
        public override void Execute()
        {
            EnterTextScreenModel editTextScreen = new EnterTextScreenModel();
            editTextScreen.OverrideStatusText(TerminalResources.StatusText_EnterSerialNumber);
            editTextScreen.DescriptionText = string.Format(TerminalResources.DescriptionText_SetSerialNumber, SERIAL_NUMBER_MAX_CHARS);
            editTextScreen.Prompt = TerminalResources.Prompt_EnterSerialNumber;
            editTextScreen.TextLength = SERIAL_NUMBER_MAX_CHARS;
            // This read is not wrapped in a catch, so an exception from GetSystemInformation
            // leaves Execute before the dialog opens.
            editTextScreen.Text = controller.MachineServices.DataService.GetSystemInformation().SerialNumber;

            // Save reads the text when it runs and is executable only after editing has ended with
            // a non-empty value.
            GenericUserAction actionSave = new GenericUserAction
            {
                Name = "Save",
                Text = TerminalResources.MenuItem_Save,
                ActionMethod = () => SetSerialNumber(editTextScreen.Text),
                IsAvailableMethod = () => true,
                IsExecutableMethod = () => { return !editTextScreen.IsInEditMode && !string.IsNullOrEmpty(editTextScreen.Text); }
            };
            actionSave.MenuPath = new string[0];

            editTextScreen.OverrideDefaultAction(actionSave);

            controller.ActivateDialogScreen(new EnterTextScreenView(), editTextScreen);
        }

        /// <summary>
        /// Called through the Save action. The write needs maintenance mode; when that cannot be
        /// started, a robot-busy notice is shown and the entry dialog is not left.
        /// </summary>
        private void SetSerialNumber(string serialNumber)
        {
            if (controller != null)
            {
                // to keep invariance in firmware, the maintenance mode must be executed with the global lock
                if (controller.StartMaintenanceMode())
                {
                    try
                    {
                        // The serial number is written for controller.ClientId; a false result is
                        // turned into an exception so it counts as a write failure.
                        if (!controller.MachineServices.MaintenanceService.SetSerialNumber(controller.ClientId, serialNumber))
                        {
                            throw new PalOperationFailedException("Couldn't write serial#!");
                        }
                    }
                    catch (PalException e)
                    {
                        logger.ErrorException("Couldn't write serial#!", e);
                        // This failure text comes directly from the terminal resources, not from
                        // the translated message keys used for the busy notice.
                        ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_SetSerialNumber, TerminalResources.DialogContent_SaveSerialFailed);
                    }
                    finally
                    {
                        // Ends maintenance mode and leaves the dialog after every write attempt,
                        // successful or not.
                        controller.EndMaintenanceMode();
                        controller.ActivatePreviousScreen();
                    }
                }
                else
                {
                    ScreenHelper.ShowInfoDialog(controller.TerminalShell, TerminalResources.DialogTitle_SetSerialNumber, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                }
            }
        }

        #endregion
    }
}
