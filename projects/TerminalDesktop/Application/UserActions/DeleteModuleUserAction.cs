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
    using Telbezo.Palplus.PalPlusObjects;
    using Telbezo.Palplus.Resources;

    using NLog;

    /// <summary>
    /// This action deletes a module specified by the modules selected in the <see cref="ModuleListScreenView"/>.
    /// </summary>
    internal class DeleteModuleUserAction : AbstractUserAction
    {
        #region Fields

        /// <summary>
        /// Logger named after the full type name, so NLog rules can filter delete failures by this
        /// class.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(DeleteModuleUserAction).FullName);

        private readonly ModuleListScreenModel moduleListScreenModel;

        #endregion // Fields

        #region Construction and finalizing

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteModuleUserAction"/> class.
        /// </summary>
        /// <param name="moduleListScreenModel">
        /// The module list screen model.
        /// </param>
        /// <param name="menuPath">
        /// The menu path.
        /// </param>
        public DeleteModuleUserAction(ModuleListScreenModel moduleListScreenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_DeleteModule, menuPath)
        {
            if (moduleListScreenModel == null)
            {
                throw new System.ArgumentNullException("moduleListScreenModel");
            }

            this.moduleListScreenModel = moduleListScreenModel;
        }

        #endregion // Construction and finalizing

        #region Properties & Events

        /// <summary>
        /// Menu text names the selected module; with no selection the raw resource is shown
        /// unformatted.
        /// </summary>
        public override string Text
        {
            get
            {
                var selectedModule = this.moduleListScreenModel.SelectedModule;

                if (selectedModule == null)
                {
                    return TerminalResources.MenuItem_DeleteModule;
                }

                // Invariant culture keeps the module name in the resource placeholder independent
                // of the terminal's culture settings.
                return string.Format(
                    CultureInfo.InvariantCulture, 
                    TerminalResources.MenuItem_DeleteModule, 
                    selectedModule.Name);
            }
        }

        /// <summary>
        /// Determines whether the specified role has permission to execute this action.
        /// </summary>
        /// <param name="role">
        /// The role.
        /// </param>
        /// <returns>
        /// <code>true</code> if current role has permission to execute action, otherwise <code>false</code>.
        /// </returns>
        public override bool HasPermission(AccessLevels role)
        {
            // Bit test against the AccessLevels flags: any role whose value has bit 2 or bit 4 set
            // may delete, e.g. 2 or 6 passes, 1 fails.
            return ((int)role & 6) > 0;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="DeleteModuleUserAction"/> is available.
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

                var selectedModule = this.moduleListScreenModel.SelectedModule;
                // Bus objects and modules that cannot be created again are never offered for
                // deletion.
                if (HasPermission(controller.UserRole)
                    && selectedModule != null
                    && !selectedModule.MachineObjectDescription.HasCapability("IPalBusObject")
                    && selectedModule.MachineObjectDescription.HasCapability("ICreatable"))
                {
                    if (selectedModule.MachineObjectDescription.HasCapability(
                        "ITemplateBasedMachineObject"))
                    {
                        // Only non-default parameters are fetched, which is all that is needed to
                        // read IsEmbeddedResource.
                        var templateBasedMachineObject =
                            controller.MachineServices.DataService.GetMachineObject(
                                selectedModule.GetReference(),
                                ParameterFragment.NonDefaultParameters);

                        // A template-based module that is an embedded resource is not deletable,
                        // so the action is hidden for it.
                        // Null once the module is deleted (the menu is updated before the list reloads).
                        return templateBasedMachineObject != null && !templateBasedMachineObject.ToModelObject<PalPlusObjects.MachineObjects.ITemplateBasedMachineObject>().IsEmbeddedResource.Value;
                    }

                    return true;
                }

                return false;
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
                // Requires a selection as well as an idle or waiting machine, because Execute
                // reads the selected module's name without a null check.
                return this.moduleListScreenModel.IsMachineIdleOrWaiting()
                       && this.moduleListScreenModel.SelectedModule != null;
            }
        }

        #endregion // Properties & Events

        #region Methods

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            var controller = this.moduleListScreenModel.Controller;
            if (controller == null)
            {
                return;
            }

            var selectionResult = ScreenHelper.ShowConfirmationDialog(
                controller.TerminalShell, 
                TerminalResources.DialogTitle_DeleteModule, 
                ModelTranslations.FormatMessage(MessagesKeys.MessageDeleteModule, this.moduleListScreenModel.SelectedModule.Name), 
                false);

            // Anything but an explicit Yes, including a closed dialog, cancels the deletion.
            if (selectionResult.Action != MessageAction.Yes.Action)
            {
                return;
            }

            // Deletion only proceeds when the maintenance lock is obtained; otherwise the user is
            // told the delete failed.
            if (this.moduleListScreenModel.LockResourceToAccessMachineObjects())
            {
                var selectedModule = this.moduleListScreenModel.SelectedModule;
                var dataService = this.moduleListScreenModel.MachineServices.DataService;
                try
                {
                    dataService.DeleteMachineObject(selectedModule.GetReference());
                }
                catch (PalException ex)
                {
                    logger.ErrorException("Delete module failed : ", ex);
                    ScreenHelper.ShowErrorDialog(
                        controller.TerminalShell, 
                        TerminalResources.DialogTitle_DeleteModule, 
                        ModelTranslations.FormatMessage(MessagesKeys.MessageDeleteModuleFailed));
                }
                finally
                {
                    // The maintenance lock is released whether or not the delete succeeded, so a
                    // failed delete never leaves the machine in maintenance.
                    this.moduleListScreenModel.StopMaintenance();
                }

                // Reload runs after the lock is released, so the list reflects the result even
                // when the delete failed.
                this.moduleListScreenModel.Reload();
            }
            else
            {
                ScreenHelper.ShowInfoDialog(
                    controller.TerminalShell, 
                    TerminalResources.DialogTitle_DeleteModule, 
                    ModelTranslations.FormatMessage(MessagesKeys.MessageDeleteModuleFailed));
            }
        }
        #endregion // Methods
    }
}
