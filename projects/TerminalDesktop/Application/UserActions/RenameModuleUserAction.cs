/*
 * Offers an administrator-only action that lets the user type a new name for a module and applies
 * it through the maintenance service. Depending on the constructor, the module comes either from a
 * module list screen's current selection, read on each access, or from a module fixed at
 * construction. Execute prepares a name entry screen, pre-filled with the current name or a
 * generated one, and installs a Rename action on it. That action validates the text, enters
 * maintenance mode and renames. Once maintenance mode has been entered, it always ends maintenance
 * mode and returns to the previous screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    internal class RenameModuleUserAction : AbstractUserAction
    {
        private static readonly Logger Logger = LogManager.GetLogger(typeof(RenameModuleUserAction).FullName);

        /// <summary>
        /// Set only by the first constructor; when it is non-null, SelectedModule follows the
        /// list's selection instead of _selectedModule.
        /// </summary>
        private readonly ModuleListScreenModel _moduleListScreenModel;
        private readonly IMachineObjectData _selectedModule;
        private readonly bool _useOldNameForRename;
        /// <summary>
        /// Kept in a field because Execute creates it and RenameMachineObject later reads its text
        /// and validation from it; each Execute call replaces it.
        /// </summary>
        private SetModuleNameScreenModel _editTextScreen;

        /// <summary>
        /// User action to rename currently selected module.
        /// </summary>
        /// <param name="moduleListScreenModel">Parent screen model for the module list</param>
        /// <param name="menuPath">The menu path.</param>
        /// <param name="useOldNameForRename">if set to <c>true</c> the current module name is suggested as the new name</param>
        /// <exception cref="ArgumentNullException">moduleListScreenModel</exception>
        public RenameModuleUserAction(ModuleListScreenModel moduleListScreenModel, IEnumerable<string> menuPath, bool useOldNameForRename)
            : base(TerminalResources.MenuItem_RenameModule, menuPath)
        {
            if (moduleListScreenModel == null) throw new ArgumentNullException("moduleListScreenModel");
            _moduleListScreenModel = moduleListScreenModel;
            // The controller is copied from the list screen model once, at construction.
            Controller = moduleListScreenModel.Controller;
            _useOldNameForRename = useOldNameForRename;
        }

        /// <summary>
        /// User action to rename selected module.
        /// </summary>
        /// <param name="selectedModule">The module which will be renamed.</param>
        /// <param name="menuPath">The menu path.</param>
        /// <param name="controller">Current controller.</param>
        /// <param name="useOldNameForRename">if set to <c>true</c> the current module name is suggested as the new name</param>
        public RenameModuleUserAction(IMachineObjectData selectedModule, IEnumerable<string> menuPath, TerminalController controller, bool useOldNameForRename)
            : base(TerminalResources.MenuItem_RenameModule, menuPath)
        {
            // This constructor performs no null checks; a null module makes Text fall back to the
            // plain rename label and keeps IsExecutable false.
            _selectedModule = selectedModule;
            Controller = controller;
            _useOldNameForRename = useOldNameForRename;
        }

        #region implement IUserAction

        public override string Text
        {
            get
            {
                if (SelectedModule == null)
                {
                    return TerminalResources.MenuItem_Rename;
                }
                return string.Format(CultureInfo.InvariantCulture, TerminalResources.MenuItem_RenameModule, SelectedModule.Name);
            }
        }

        public override bool HasPermission(AccessLevels role)
        {
            return (role & AccessLevels.Admin_User) > 0;
        }

        public override bool IsAvailable
        {
            get
            {
                // The role check runs first, and a null selection stops the chain before
                // GetReference is called and the maintenance service is asked whether this module
                // may be renamed.
                return HasPermission(Controller.UserRole) && SelectedModule != null
                       && Controller.MachineServices.MaintenanceService.CanRename(SelectedModule.GetReference());
            }
        }

        public override bool IsExecutable
        {
            get { return IsMachineIdleOrWaiting() && SelectedModule != null; }
        }

        /// <summary>
        /// A PalOperationFailedException while reading the machine state is logged and counted as
        /// not idle, so the property yields false instead of throwing; a missing controller also
        /// yields false.
        /// </summary>
        private bool IsMachineIdleOrWaiting()
        {
            if (Controller != null)
            {
                try
                {
                    return Controller.MachineState.IsMachineIdleOrWaiting;
                }
                catch (PalOperationFailedException e)
                {
                    Logger.ErrorException("Can't read state description", e);
                }
            }
            return false;
        }

        public override void Execute()
        {
            _editTextScreen = new SetModuleNameScreenModel();
            _editTextScreen.OverrideStatusText(TerminalResources.StatusText_EnterNewName);
            _editTextScreen.DescriptionText = TerminalResources.DescriptionText_AddModule;
            _editTextScreen.Prompt = TerminalResources.Prompt_RenameModule;

            try
            {
                if (_useOldNameForRename)
                {
                    _editTextScreen.Text = SelectedModule.Name;
                }
                else
                {
                    // Asks the data service for a fresh name derived from the module's description
                    // name instead of reusing the current one.
                    _editTextScreen.Text = Controller.MachineServices.DataService.GenerateObjectName(MachineObjectReference.FromDescription(SelectedModule.DescriptionName));
                }
            }
            catch (PalException e)
            {
                Logger.Error(CultureInfo.InvariantCulture, "Can't generate object name: " + e.Message);
                // An empty text keeps the Rename action non-executable until the user types a
                // name, because its IsExecutableMethod requires non-empty text.
                _editTextScreen.Text = string.Empty;
            }

            // The lambda reads SelectedModule when the action runs, not when Execute runs, so with
            // a list screen model it acts on whatever is selected at that moment; it is executable
            // only after editing has ended with non-empty text.
            GenericUserAction actionRename = new GenericUserAction
            {
                Name = "Rename",
                Text = TerminalResources.MenuItem_Rename,
                ActionMethod = () => RenameMachineObject(SelectedModule),
                IsAvailableMethod = () => true,
                IsExecutableMethod = () => { return !_editTextScreen.IsInEditMode && !string.IsNullOrEmpty(_editTextScreen.Text); }
            };
            // Gives the action no menu path of its own; it is reached as the dialog's default
            // action instead.
            actionRename.MenuPath = new string[0];

            _editTextScreen.OverrideDefaultAction(actionRename);

            _editTextScreen.TextLength = 15;

            // Shows the entry screen as a dialog and returns; the rename itself happens later,
            // through the default action.
            Controller.ActivateDialogScreen(new SetModuleNameScreenView(), _editTextScreen);
        }

        #endregion

        private TerminalController Controller { get; }

        private IMachineObjectData SelectedModule
        {
            get
            {
                if (_moduleListScreenModel == null)
                {
                    return _selectedModule;
                }

                return _moduleListScreenModel.SelectedModule;
            }
        }

        /// <summary>
        /// Runs when the user triggers Rename on the entry screen; only a name that passes
        /// ValidateChildMachineObjectName is sent to the machine.
        /// </summary>
        private void RenameMachineObject(IMachineObjectData selectedModule)
        {
            if (_editTextScreen.ValidateChildMachineObjectName())
            {
                string newModuleName = _editTextScreen.Text;
                // to keep invariance in firmware, the maintenance mode must be executed with the global lock
                if (Controller.StartMaintenanceMode())
                {
                    try
                    {
                        // Failure shows up either as a false return or as a PalException; both
                        // paths log the module's description name and show the same rename-failed
                        // dialog.
                        if (!Controller.MachineServices.MaintenanceService.RenameMachineObject(selectedModule.GetReference(), newModuleName))
                        {
                            Logger.Error(CultureInfo.InvariantCulture, "Couldn't rename module of type {0}. Reason: {1}", selectedModule.DescriptionName, "Error Rename");
                            ScreenHelper.ShowErrorDialog(Controller.TerminalShell, TerminalResources.DialogTitle_RenameModule, ModelTranslations.FormatMessage(MessagesKeys.MessageRenameModuleFailed));
                        }
                    }
                    catch (PalException e)
                    {
                        Logger.Error(CultureInfo.InvariantCulture, "Couldn't rename module of type {0}. Reason: {1}", selectedModule.DescriptionName, e.Message);
                        ScreenHelper.ShowErrorDialog(Controller.TerminalShell, TerminalResources.DialogTitle_RenameModule, ModelTranslations.FormatMessage(MessagesKeys.MessageRenameModuleFailed));
                    }
                    finally
                    {
                        // Runs whether the rename succeeded, returned false or threw, so
                        // maintenance mode entered above is always ended and the entry dialog
                        // left.
                        Controller.EndMaintenanceMode();
                        Controller.ActivatePreviousScreen();
                    }
                }
                else
                {
                    // Maintenance mode could not be started; this path does not call
                    // ActivatePreviousScreen, so the entry screen stays active for another try.
                    ScreenHelper.ShowInfoDialog(Controller.TerminalShell, TerminalResources.DialogTitle_RenameModule, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                }
            }
            else
            {
                // Nothing is sent to the machine and the entry screen is not left, so the user can
                // correct the name.
                Logger.Error(CultureInfo.InvariantCulture, "Wrong module name selected: " + _editTextScreen.Text);
                ScreenHelper.ShowErrorDialog(Controller.TerminalShell, TerminalResources.DialogTitle_RenameModule, ModelTranslations.FormatMessage(MessagesKeys.MessageFormatOfNameInvalid));
            }
        }
    }
}
