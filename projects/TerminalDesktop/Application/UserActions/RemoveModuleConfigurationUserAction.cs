namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    using System.Collections.Generic;
    using System.Globalization;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.Messaging;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.LocalTerminal.Application.Main;
    using Telbezo.Palplus.LocalTerminal.Application.Screens;
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Resources;

    using NLog;

    /// <summary>
    /// This action deletes all data associated with a module specified by the modules selected in the <see cref="ModuleListScreenView"/> except module resources.
    /// This will allow the module configuration to be created again with the same virtual addresses and module ID and robot resources.
    /// </summary>
    internal class RemoveModuleConfigurationUserAction : AbstractUserAction
    {
        #region Fields

        private static readonly Logger logger = LogManager.GetLogger(typeof(RemoveModuleConfigurationUserAction).FullName);
        private readonly ModuleListScreenModel moduleListScreenModel;

        #endregion // Fields

        #region Construction and finalizing

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveModuleConfigurationUserAction"/> class.
        /// </summary>
        /// <param name="moduleListScreenModel">The module list screen model.</param>
        /// <param name="menuPath">The menu path.</param>
        public RemoveModuleConfigurationUserAction(ModuleListScreenModel moduleListScreenModel, IEnumerable<string> menuPath)
            : base("Remove Module Configuration", menuPath)
        {
            if (moduleListScreenModel == null)
            {
                throw new System.ArgumentNullException("moduleListScreenModel");
            }

            this.moduleListScreenModel = moduleListScreenModel;
        }
        #endregion // Construction and finalizing

        #region Properties & Events

        public override string Text
        {
            get
            {
                var selectedModule = this.moduleListScreenModel.SelectedModule;
                // "Unknown" is shown as the name when nothing is selected, so the label is always
                // formatted.
                return string.Format(CultureInfo.InvariantCulture, TerminalResources.MenuItem_RemoveModuleConfiguration, selectedModule != null ? selectedModule.Name : "Unknown");
            }
        }

        /// <summary>
        /// Determines whether the specified role has permission to execute this action.
        /// </summary>
        /// <param name="role">The role.</param>
        /// <returns><c>true</c> if the role has permission to execute the action; otherwise, <c>false</c>.</returns>
        public override bool HasPermission(AccessLevels role)
        {
            // Only roles with bit 4 set may remove a configuration, a narrower set than may delete
            // a module.
            return ((int)role & 4) > 0;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="RemoveModuleConfigurationUserAction"/> is available.
        /// </summary>
        /// <value><c>true</c> if available; otherwise, <c>false</c>.</value>
        public override bool IsAvailable
        {
            get
            {
                var controller = this.moduleListScreenModel.Controller;
                if (controller == null)
                {
                    return false;
                }

                // Embedded template resources are excluded; this reads the full object on every
                // availability check.
                return this.HasPermission(controller.UserRole) && this.moduleListScreenModel.SelectedModule != null
                       && (!this.moduleListScreenModel.SelectedModule.MachineObjectDescription.HasCapability("ITemplateBasedMachineObject")
                           || !(this.moduleListScreenModel.MachineServices.DataService.GetMachineObject(this.moduleListScreenModel.SelectedModule.GetReference())?.GetParameter<bool>("IsEmbeddedResource").Value ?? true));
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is executable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is executable; otherwise, <c>false</c>.
        /// </value>
        public override bool IsExecutable
        {
            get
            {
                // Unlike deletion, the selection is not required here; Execute returns early when
                // nothing is selected.
                return this.moduleListScreenModel.IsMachineIdleOrWaiting();
            }
        }
        #endregion // Properties & Events

        #region Methods

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            var selectedModule = this.moduleListScreenModel.SelectedModule;
            if (selectedModule == null)
            {
                return;
            }

            var controller = this.moduleListScreenModel.Controller;
            if (controller == null)
            {
                return;
            }

            // The same dialog title and message as module deletion are reused.
            var selectionResult = ScreenHelper.ShowConfirmationDialog(controller.TerminalShell, TerminalResources.DialogTitle_DeleteModule, ModelTranslations.FormatMessage(MessagesKeys.MessageDeleteModule, selectedModule.Name), false);
            if (selectionResult.Action != MessageAction.Yes.Action)
            {
                return;
            }
            if (this.moduleListScreenModel.LockResourceToAccessMachineObjects())
            {
                try
                {
                    // Purging keeps the module resources, so a configuration can be recreated with
                    // the same addresses, module ID and robot resources.
                    controller.MachineServices.MaintenanceService.PurgeMachineObject(selectedModule.GetReference());
                    this.moduleListScreenModel.StopMaintenance();
                }
                catch (PalException ex)
                {
                    logger.ErrorException("An internal error occurred.", ex);
                    // The lock is released before the warning dialog, so the machine does not stay
                    // locked while the dialog is open.
                    this.moduleListScreenModel.StopMaintenance();
                    ScreenHelper.ShowWarningDialog(
                        controller.TerminalShell, 
                        TerminalResources.DialogTitle_DeleteModule, 
                        "Cannot remove module.");
                }
                finally
                {
                    // The list reloads after both success and failure.
                    this.moduleListScreenModel.Reload();
                }
            }
            else
            {
                // A missing lock is logged at info level and reported to the user as the robot
                // being busy.
                logger.Info(CultureInfo.InvariantCulture,  "Could not remove module {0}. Maintenance Lock not available.", selectedModule.Name);
                ScreenHelper.ShowErrorDialog(
                    controller.TerminalShell, 
                    TerminalResources.DialogTitle_DeleteModule, 
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
            }
        }
        #endregion // Methods
    }
}
