using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using NLog;
using System.Collections.Generic;
using System.Globalization;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    /// <summary>
    /// Represents an action to copy a module.
    /// </summary>
    class CopyModuleUserAction : AbstractUserAction
    {
        // The logger.
        private static readonly Logger logger = LogManager.GetLogger(typeof(CopyModuleUserAction).FullName);

        // The connecting model object.
        private readonly ModuleListScreenModel moduleListScreenModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="CopyModuleUserAction"/> class.
        /// </summary>
        /// <param name="moduleListScreenModel">The screen model of the module list screen.</param>
        /// <param name="menuPath">The menu path to which the user action belongs.</param>
        public CopyModuleUserAction(ModuleListScreenModel moduleListScreenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_CopyModule, menuPath)
        {
            // Every member reads the selection and the controller through this model, so a null
            // model is rejected here.
            if (moduleListScreenModel == null)
            {
                throw new System.ArgumentNullException("moduleListScreenModel");
            }

            this.moduleListScreenModel = moduleListScreenModel;
        }

        /// <summary>
        /// Gets the i18n-compatible display text of the user action.
        /// </summary>
        /// <value>The text.</value>
        public override string Text
        {
            get
            {
                IMachineObjectData module = this.moduleListScreenModel.SelectedModule;
                if (module == null)
                {
                    return TerminalResources.MenuItem_CopyModule;
                }

                // Without a selection the raw resource text is returned. With a selection, the
                // module name fills the resource's format placeholder.
                return string.Format(
                    CultureInfo.InvariantCulture,
                    TerminalResources.MenuItem_CopyModule,
                    module.Name);
            }
        }

        /// <inheritdoc />
        public override bool HasPermission(AccessLevels role)
        {
            return (role & AccessLevels.Engineer) > 0;
        }

        /// <summary>
        /// Gets a value indicating whether the user action is available.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the user action is available; otherwise, <see langword="false"/>.
        /// </value>
        public override bool IsAvailable
        {
            get
            {
                TerminalController controller = this.moduleListScreenModel.Controller;
                if (controller == null)
                {
                    return false;
                }

                // Copy is offered only to engineers, and only for a selected module whose
                // description declares ICopyable and is not a bus object. Bus objects are excluded
                // even when they are copyable.
                if (this.HasPermission(controller.UserRole) &&
                    this.moduleListScreenModel.SelectedModule != null &&
                    !this.moduleListScreenModel.SelectedModule.MachineObjectDescription.HasCapability("IPalBusObject") &&
                    this.moduleListScreenModel.SelectedModule.MachineObjectDescription.HasCapability("ICopyable"))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the user action can be executed.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the user action can be executed; otherwise, <see langword="false"/>.
        /// </value>
        public override bool IsExecutable
        {
            get
            {
                // An idle or waiting machine is enough here, while teaching the standby position
                // requires idle.
                return this.moduleListScreenModel.IsMachineIdleOrWaiting() && this.moduleListScreenModel.SelectedModule != null;
            }
        }

        /// <summary>
        /// Executes the user action.
        /// </summary>
        public override void Execute()
        {
            TerminalController controller = this.moduleListScreenModel.Controller;
            if (controller == null)
            {
                return;
            }

            // The source module is captured now, so the Copy lambda copies this module even if the
            // list selection changes while the name dialog is open.
            IMachineObjectData sourceModule = this.moduleListScreenModel.SelectedModule;

            // Show input panel to set the new name
            var editTextScreen = new SetModuleNameScreenModel();
            editTextScreen.OverrideStatusText(TerminalResources.StatusText_EnterNewName);
            editTextScreen.DescriptionText = TerminalResources.DescriptionText_AddModule;
            editTextScreen.Prompt = TerminalResources.Prompt_CopyModule;
            try
            {
                // A generated name is offered as the default. If generation fails, the field
                // starts empty, which keeps Copy disabled until the user types a name.
                var reference = MachineObjectReference.FromDescription(this.moduleListScreenModel.SelectedModule.DescriptionName);
                editTextScreen.Text = controller.MachineServices.DataService.GenerateObjectName(reference);
            }
            catch (Base.Exceptions.PalException ex)
            {
                logger.Error(CultureInfo.InvariantCulture, "Can not generate object name: " + ex.Message);
                editTextScreen.Text = string.Empty;
            }

            // This replaces the dialog's default action, so pressing Copy runs CopyMachineObject
            // with this dialog and the captured source module.
            GenericUserAction copyUserAction = new GenericUserAction
            {
                Name = "Copy",
                Text = TerminalResources.MenuItem_Copy,
                ActionMethod = () => this.CopyMachineObject(editTextScreen, sourceModule),
                IsAvailableMethod = () => { return true; },
                IsExecutableMethod = () =>
                {
                    return !editTextScreen.IsInEditMode && !string.IsNullOrEmpty(editTextScreen.Text);
                },
                MenuPath = new string[0]
            };

            // Override user action Copy with own method and rename it
            editTextScreen.OverrideDefaultAction(copyUserAction);
            editTextScreen.TextLength = 15;
            controller.ActivateDialogScreen(new SetModuleNameScreenView(), editTextScreen);
        }

        private void CopyMachineObject(SetModuleNameScreenModel editTextScreen, IMachineObjectData sourceModule)
        {
            if (editTextScreen == null)
            {
                throw new System.ArgumentNullException("editTextScreen");
            }

            if (sourceModule == null)
            {
                throw new System.ArgumentNullException("sourceModule");
            }

            // The controller is taken from the name dialog here, not from the module list screen.
            TerminalController controller = editTextScreen.Controller;
            if (controller == null)
            {
                return;
            }

            // Test for entered name
            if (editTextScreen.ValidateChildMachineObjectName())
            {
                // Test if copy module is allowed regarding locked status of the work resource object
                if (editTextScreen.LockResourceToAccessMachineObjects())
                {
                    // StopMaintenance runs both after a successful copy and after a PalException.
                    // Any other exception type propagates without calling it.
                    try
                    {
                        // Try to copy the module
                        controller.MachineServices.DataService.CopyMachineObject(sourceModule.GetReference(),
                            MachineObjectReference.FromObject(sourceModule.DescriptionName, editTextScreen.Text));
                        editTextScreen.StopMaintenance();
                        // The dialog is left only after a successful copy. On failure the error is
                        // shown and the name dialog stays open, so the user can retry.
                        controller.ActivatePreviousScreen();
                    }
                    catch (Base.Exceptions.PalException e)
                    {
                        logger.Error(CultureInfo.InvariantCulture, "could not copy module of type {0}. Reason: {1}", sourceModule.DescriptionName, e.Message);
                        editTextScreen.StopMaintenance();
                        ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_CopyModule, ModelTranslations.FormatMessage(MessagesKeys.MessageCopyModuleFailed));
                    }
                }
                else
                {
                    // Show a message box that it not possible to copy the module, because the robot task is running
                    ScreenHelper.ShowInfoDialog(controller.TerminalShell, TerminalResources.DialogTitle_CopyModule, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                }
            }
            else
            {
                // An invalid name is logged and reported, and the dialog stays open so the user
                // can correct it.
                logger.Error(CultureInfo.InvariantCulture, "wrong module name selected: " + editTextScreen.Text);
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_CopyModule, ModelTranslations.FormatMessage(MessagesKeys.MessageFormatOfNameInvalid));
            }
        }
    }
}
