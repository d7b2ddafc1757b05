/*
 * Menu action that starts creating a method from a named script by opening a name-entry dialog.
 * The label is formatted once in the constructor from the script name. Execute asks the controller
 * for a suggested method name, based on the script name and all stored method names. It prefills a
 * SetMethodNameScreenModel with that name and installs a CreateNewMethodUserAction as the dialog's
 * default action. Offering the action depends on a controller and the user's role; running it
 * depends on the machine being idle or waiting.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution
{
    /// <summary>
    /// User Action to Add a prebuilt Method
    /// At Execution, a Pop Up to Enter the Name for the new Method pops up
    /// </summary>
    internal class AddMethodUserAction : AbstractUserAction
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(AddMethodUserAction).FullName);

        /// <summary>
        /// Any application screen model; supplies the controller and the machine state.
        /// </summary>
        private readonly ApplicationScreenModelBase screenModelBase;
        /// <summary>
        /// Name of the script the new method is built from; checked non-null in the constructor.
        /// </summary>
        private readonly string scriptName;
        private readonly string text;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddMethodUserAction"/> class.
        /// </summary>
        /// <param name="screenModelBase">Is the Base Screen Model of this User Action</param>
        /// <param name="menuPath">Is the menu path to this user action</param>
        /// <param name="scriptName">the script which will result in the new Method</param>
        public AddMethodUserAction(ApplicationScreenModelBase screenModelBase, IEnumerable<string> menuPath, string scriptName)
            : base(TerminalResources.MenuItem_AddModule, menuPath)
        {
            if (screenModelBase == null)
            {
                throw new ArgumentNullException("screenModelBase");
            }
            if (scriptName == null)
            {
                throw new ArgumentNullException("scriptName");
            }
            this.screenModelBase = screenModelBase;
            this.scriptName = scriptName;
            string scriptNameValue = scriptName;
            // The label is fixed at construction: the script name is inserted into
            // MenuItem_NewModule using the invariant culture.
            this.text = String.Format(CultureInfo.InvariantCulture, TerminalResources.MenuItem_NewModule, scriptNameValue);
        }

        public override string Text
        {
            get { return text; }
        }

        public override bool HasPermission(AccessLevels role)
        {
            // True when the role has any of the Customer, Operator or Service flags set.
            return ((role & (AccessLevels.Customer | AccessLevels.Operator | AccessLevels.Service)) != 0);
        }

        public override bool IsAvailable
        {
            get
            {
                TerminalController controller = screenModelBase.Controller;
                // Without a controller there is no role to test, so the action is unavailable.
                if (controller == null)
                {
                    return false;
                }
                if (this.HasPermission(controller.UserRole))
                {
                    return true;
                }
                return false;
            }
        }

        public override bool IsExecutable
        {
            get { return screenModelBase.IsMachineIdleOrWaiting(); }
        }

        public override void Execute()
        {
            TerminalController controller = screenModelBase.Controller;
            // No controller: Execute returns without opening anything.
            if (controller == null)
            {
                return;
            }
            try
            {
                SetMethodNameScreenModel setMethodNameScreenModel = new SetMethodNameScreenModel();
                setMethodNameScreenModel.OverrideStatusText(TerminalResources.StatusText_EnterName);
                // The suggested name comes from the controller, which is given the script name and
                // every stored method name.
                setMethodNameScreenModel.Text = controller.GenerateMethodName(this.scriptName, controller.MachineServices.ScriptStorageService.GetAllStoredMethodNames());

                // The create action gets the dialog model and script name, plus an empty menu
                // path; the method is created there, not here.
                CreateNewMethodUserAction createNewMethodUserAction = new CreateNewMethodUserAction(setMethodNameScreenModel, this.scriptName, new string[] { });

                setMethodNameScreenModel.OverrideDefaultAction(createNewMethodUserAction);

                setMethodNameScreenModel.Prompt = TerminalResources.Prompt_NewModule;
                setMethodNameScreenModel.DescriptionText = TerminalResources.DescriptionText_AddModule;
                // Sets the dialog's text length to 15.
                setMethodNameScreenModel.TextLength = 15;

                // Activated only after the model, default action and texts are set.
                controller.ActivateDialogScreen(new SetModuleNameScreenView(), setMethodNameScreenModel);
            }
            catch (PalException ex)
            {
                // A PalException during setup is logged and shown as a create-module error dialog;
                // other exceptions propagate.
                AddMethodUserAction.logger.ErrorException("Operation failed: ", ex);
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_NewModule, ModelTranslations.FormatMessage(MessagesKeys.MessageCreateModuleFailed));
            }
        }
    }
}
