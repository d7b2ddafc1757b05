/*
 * Menu action that copies the selected method under a new name entered in a dialog. Its label,
 * availability and executability follow the method list's current selection each time they are
 * read. Execute captures the selected method name, opens a name dialog prefilled with the part
 * before the first dot, and installs a GenericUserAction that calls CopyMethod. CopyMethod checks
 * the new name's format and takes the machine-object lock. It then copies through the script
 * storage service and either returns to the previous screen or reports the reason nothing was
 * copied.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution
{
    /// <summary>
    /// User Action to Copy a Method
    /// </summary>
    internal class CopyMethodUserAction : AbstractUserAction
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(CopyMethodUserAction).FullName);

        /// <summary>
        /// Owning method list, never null after construction; provides the selection, controller
        /// and machine state.
        /// </summary>
        private readonly MethodListScreenModel methodListScreenModel;

        public CopyMethodUserAction(MethodListScreenModel methodListScreenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_CopyModule, menuPath)
        {
            if (methodListScreenModel == null)
            {
                throw new ArgumentNullException("methodListScreenModel");
            }
            this.methodListScreenModel = methodListScreenModel;
        }

        /// <summary>
        /// Gets the text of the user action.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031", Justification = "Catch run-time exception to provide correct info.")]
        public override string Text
        {
            get
            {
                string scriptName = string.Empty;
                // With no selection the placeholder gets an empty string; a selected "Weld.m"
                // yields "Weld".
                if (!string.IsNullOrEmpty(methodListScreenModel.SelectedMethod))
                {
                    scriptName = methodListScreenModel.SelectedMethod.Split('.').ElementAt(0);
                }

                return string.Format(CultureInfo.InvariantCulture, TerminalResources.MenuItem_CopyMethod, scriptName);
            }
        }

        public override bool HasPermission(AccessLevels role)
        {
            // Every role is permitted, so availability depends only on a controller and a selected
            // method.
            return true;
        }

        public override bool IsAvailable
        {
            get
            {
                TerminalController controller = methodListScreenModel.Controller;
                if (controller == null)
                {
                    return false;
                }
                return this.HasPermission(controller.UserRole) && (!string.IsNullOrEmpty(methodListScreenModel.SelectedMethod));
            }
        }

        public override bool IsExecutable
        {
            // Runs while the machine is idle or waiting and a method is selected.
            get { return methodListScreenModel.IsMachineIdleOrWaiting() && (!string.IsNullOrEmpty(methodListScreenModel.SelectedMethod)); }
        }

        public override void Execute()
        {
            TerminalController controller = methodListScreenModel.Controller;
            if (controller == null)
            {
                return;
            }

            // Captured here, so a later change of list selection does not change which method is
            // copied.
            string sourceMethod = methodListScreenModel.SelectedMethod;
            SetMethodNameScreenModel editTextScreen = new SetMethodNameScreenModel();
            editTextScreen.OverrideStatusText(TerminalResources.StatusText_EnterNewName);
            editTextScreen.DescriptionText = TerminalResources.DescriptionText_AddModule;
            editTextScreen.Prompt = TerminalResources.Prompt_CopyModule;
            try
            {
                // Prefills the entry with the source name cut at its first dot; "a.b.c" gives "a".
                editTextScreen.Text = sourceMethod.Split('.').ElementAt(0);
            }
            catch (PalException e)
            {
                logger.Error(CultureInfo.InvariantCulture, "Can not generate object name: " + e.Message);
                // If a PalException occurs, the entry starts empty instead.
                editTextScreen.Text = string.Empty;
            }

            // Copy is executable only outside edit mode and with a non-empty entry; the lambdas
            // read editTextScreen at each call, not at creation.
            GenericUserAction genericUserAction = new GenericUserAction { Name = "Copy", Text = TerminalResources.MenuItem_Copy, ActionMethod = () => this.CopyMethod(sourceMethod, editTextScreen), IsAvailableMethod = () => true, IsExecutableMethod = () => !editTextScreen.IsInEditMode && !string.IsNullOrEmpty(editTextScreen.Text), MenuPath = new string[] { } };
            editTextScreen.OverrideDefaultAction(genericUserAction);
            // Sets the dialog's text length to 15.
            editTextScreen.TextLength = 15;
            controller.ActivateDialogScreen(new SetMethodNameScreenView(), editTextScreen);
        }

        private void CopyMethod(string sourceMethodName, SetMethodNameScreenModel editTextScreen)
        {
            if (editTextScreen == null)
            {
                throw new ArgumentNullException("editTextScreen");
            }
            if (string.IsNullOrEmpty(sourceMethodName))
            {
                throw new ArgumentNullException("sourceMethodName");
            }
            // The controller comes from the dialog model; with none, the copy is skipped silently.
            TerminalController controller = editTextScreen.Controller;
            if (controller == null)
            {
                return;
            }

            // An invalid name is logged and reported, and storage is not touched.
            if (editTextScreen.ValidateChildMachineObjectName())
            {
                // If the machine-object lock is refused, an info dialog shows the busy message and
                // nothing is copied.
                if (editTextScreen.LockResourceToAccessMachineObjects())
                {
                    try
                    {
                        // Copies under the entered name; on success maintenance stops and the
                        // previous screen is activated.
                        controller.MachineServices.ScriptStorageService.CopyMethod(sourceMethodName, editTextScreen.Text);
                        editTextScreen.StopMaintenance();
                        controller.ActivatePreviousScreen();
                    }
                    catch (PalException e)
                    {
                        // On a PalException, maintenance still stops, the dialog stays active, and
                        // a copy-method-failed error is shown.
                        logger.Error(CultureInfo.InvariantCulture, "Could not copy method {0} to {1}. Reason: {2}", sourceMethodName, editTextScreen.Text, e.Message);
                        editTextScreen.StopMaintenance();
                        ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, TerminalResources.DialogText_CopyMethodFailed);
                    }
                }
                else
                {
                    ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                }
            }
            else
            {
                logger.Error(CultureInfo.InvariantCulture, "wrong method name selected: " + editTextScreen.Text);
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageFormatOfNameInvalid));
            }
        }
    }
}
