/*
 * Drives the device-name entry screen on top of EnterTextScreenModel. HandleScreenCreated reads
 * the system settings and seeds the text with the current name. SetMachineName validates the
 * edited text, writes it back through the maintenance service and returns to the previous screen.
 * If the settings cannot be read, the screen opens empty and read-only.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    internal class SetMachineNameScreenModel : EnterTextScreenModel
    {
        #region Constructors

        public SetMachineNameScreenModel()
        {
            this.Prompt = TerminalResources.Prompt_SetMachineName;
            this.DescriptionText = TerminalResources.DescriptionText_SetMachineName;
            // 15 equals the longest name ValidateDeviceName accepts: 1 + 13 + 1 characters.
            this.TextLength = 15;
        }

        #endregion

        #region Attributes

        private static readonly Logger logger =
            LogManager.GetLogger(typeof (SetMachineNameScreenModel).FullName);

        private readonly TaskListScreenModel.TaskStatus taskStatus = new TaskListScreenModel.TaskStatus();

        private SystemSettings systemSettings;
        /// <summary>
        /// The name as read on creation; SetMachineName compares against it so an unchanged name is
        /// not saved.
        /// </summary>
        private string oldName;
        #endregion

        #region Public Properties

        public override string StatusText
        {
            get
            {
                return TerminalResources.StatusText_SetMachineName;
            }
        }

        public override IUserAction DefaultUserAction
        {
            get
            {
                // A new action object is created on every read.
                return new EnterMachineNameDefaultUserAction(this, new string[0]);
            }
        }

        #endregion

        #region Overrides of ApplicationScreenModelBase

        public override void HandleBackButtonPressed()
        {
            if (this.IsInEditMode)
            {
                // ESC pressed while editing a text does not move to the home screen.
                this.OnPropertyChanged(TextEditingCancelled);
                return;
            }

            this.Controller.ActivatePreviousScreen(this.taskStatus);
        }

        public override void HandleHomeButtonPressed()
        {
            if (!this.IsInEditMode)
            {
                base.HandleHomeButtonPressed();
            }
        }

        public override void HandleBothFunctionButtonsPressed()
        {
            if (!this.IsInEditMode)
            {
                base.HandleBothFunctionButtonsPressed();
            }
        }

        #endregion

        #region Actions

        public void SetMachineName()
        {
            if (this.CanBeEdited)
            {
                // Unchanged text, or missing settings, skips validation and the service call; the
                // task is then closed and the previous screen shown.
                if (this.systemSettings != null && !this.oldName.Equals(Text))
                {
                    if (ValidateDeviceName(Text))
                    {
                        try
                        {
                            this.systemSettings.DeviceName = string.IsNullOrEmpty(this.Text) ? string.Empty : this.Text;
                            this.Controller.MachineServices.MaintenanceService.SetSystemSettings(
                                this.systemSettings);
                            this.taskStatus.IsClosed = true;
                            this.Controller.ActivatePreviousScreen(this.taskStatus);
                        }
                        catch (PalOperationFailedException exc)
                        {
                            SetMachineNameScreenModel.logger.ErrorException("Error while saving machine name.", exc);

                            ScreenHelper.ShowErrorDialog(this.Controller.TerminalShell,
                                                         TerminalResources.DialogTitle_SetMachineName,
                                                         MessagesKeys.MessageSaveFailed.FormatMessage());

                            // After a failed save, the screen goes back without marking the task
                            // closed.
                            this.Controller.ActivatePreviousScreen(this.taskStatus);
                        }
                    }
                    else
                    {
                        SetMachineNameScreenModel.logger.Info("Invalid device name entered.");

                        ScreenHelper.ShowErrorDialog(this.Controller.TerminalShell,
                                                     TerminalResources.DialogTitle_SetMachineName,
                                                     MessagesKeys.MessageFormatOfNameInvalid.FormatMessage());
                        // An invalid name keeps the screen open so the name can be corrected.
                        return;
                    }
                }
                else
                {
                    this.taskStatus.IsClosed = true;
                    this.Controller.ActivatePreviousScreen(this.taskStatus);
                }
            }
        }

        #endregion

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            base.HandleScreenCreated(sender, e);

            try
            {
                this.systemSettings = this.Controller.MachineServices.MaintenanceService.GetSystemSettings();
                this.oldName = this.systemSettings.DeviceName;
                this.text = this.systemSettings.DeviceName;
            }
            catch (PalOperationFailedException exc)
            {
// system settings cannot be accessed
                SetMachineNameScreenModel.logger.Error(CultureInfo.InvariantCulture,
                    "Could not get system information for setting robot name: " + exc.Message);
                // With null settings and CanBeEdited false, SetMachineName does nothing.
                this.systemSettings = null;
                this.text = string.Empty;
                this.CanBeEdited = false;
            }
        }

        public static bool ValidateDeviceName(string deviceName)
        {
            // Accepts a single letter, or 2 to 15 characters that start with a letter, end with a
            // letter or digit, and contain only letters, digits, '_' or '-' in between. "Robot-1"
            // passes, while "1robot" and "robot-" fail.
            return !string.IsNullOrEmpty(deviceName) && Regex.IsMatch(deviceName, @"^[a-zA-Z][a-zA-Z0-9_\-]{0,13}[a-zA-Z0-9]$|^[a-zA-Z]$");
        }
    }
}
