using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;
using NLog;
using System.Collections.Generic;
using System.Globalization;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    /// <summary>
    /// Represents an user action to delete a given child module.
    /// </summary>
    partial class DeleteChildModuleUserAction : AbstractUserAction
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(DeleteChildModuleUserAction).FullName);

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteChildModuleUserAction"/> class.
        /// </summary>
        /// <param name="screenModel">A reference to the related screen model object.</param>
        /// <param name="menuPath">The menu path to which the user action belongs.</param>
        public DeleteChildModuleUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
            : base("Delete Child", menuPath)
        {
            // Every member reads the selection and the controller through this model, so a null
            // model is rejected here.
            if (screenModel == null)
            {
                throw new System.ArgumentNullException("screenModel");
            }

            this.screenModel = screenModel;
        }

        /// <summary>
        /// Gets the i18n-compatible display text of the user action.
        /// </summary>
        /// <value>The text.</value>
        public override string Text
        {
            get
            {
                // The menu shows the resource text filled with the selected child's object name.
                // The literal passed to the base constructor is not what this getter returns.
                MachineObjectReference reference = this.screenModel.SelectedItem as MachineObjectReference;
                if (reference == null)
                {
                    return TerminalResources.MenuItem_DeleteChildModule;
                }

                return string.Format(
                    CultureInfo.InvariantCulture,
                    TerminalResources.MenuItem_DeleteChildModule,
                    reference.ObjectName);
            }
        }

        /// <inheritdoc />
        public override bool HasPermission(AccessLevels role)
        {
            return (role & AccessLevels.Engineer) > 0;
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
                // The selection must be a MachineObjectReference. Any other type of selected item
                // leaves the action disabled.
                return this.screenModel.IsMachineIdleOrWaiting() && this.screenModel.SelectedItem is MachineObjectReference && !this.screenModel.IsInEditMode;
            }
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
                TerminalController controller = this.screenModel.Controller;
                if (controller == null)
                {
                    return false;
                }

                // Check the user role access rights
                if (this.HasPermission(controller.UserRole) && this.screenModel.SelectedItem != null)
                {
                    // Check capability to create new child
                    MachineObjectReference reference = this.screenModel.SelectedItem as MachineObjectReference;
                    if (reference != null)
                    {
                        try
                        {
                            // Availability requires a description that can be fetched, is not a
                            // bus object and declares ICreatable.
                            var description = controller.MachineServices.DataService.GetMachineObjectDescription(reference.DescriptionName);
                            if (description != null &&
                                !description.HasCapability("IPalBusObject") &&
                                description.HasCapability("ICreatable"))
                            {
                                return true;
                            }
                        }
                        catch (PalException ex)
                        {
                            // A PalException while fetching is logged and treated as unavailable,
                            // so building the menu does not fail.
                            logger.ErrorException("Can not get machine object description: ", ex);
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Executes the user action.
        /// </summary>
        public override void Execute()
        {
            TerminalController controller = this.screenModel.Controller;
            if (controller == null)
            {
                return;
            }

            // Get reference which can be used to delete passive child
            MachineObjectReference reference = this.screenModel.SelectedItem as MachineObjectReference;
            // The selection is read again at execution time. If it is not a reference, nothing
            // happens and no message is shown.
            if (reference == null)
            {
                return;
            }

            // Ask the user
            var result = ScreenHelper.ShowConfirmationDialog(controller.TerminalShell,
                TerminalResources.DialogTitle_DeleteSubcomponent, ModelTranslations.FormatMessage(MessagesKeys.MessageDeleteChildModule, reference.ObjectName), false);

            // Only an explicit Yes deletes, and any other answer leaves the child in place. The
            // delete call uses the screen model's own selection, and reference is used only for
            // the name in the prompt.
            if (result.Action == Base.Messaging.MessageAction.Yes.Action)
            {
                this.screenModel.DeletePassiveChildMachineObject();
            }
        }
    }
}
