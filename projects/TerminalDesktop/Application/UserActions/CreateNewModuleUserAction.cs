#region Using Directives

using System.Collections.Generic;
using System.Globalization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;
using NLog;

#endregion

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    /// <summary>
    /// Represents an user action to execute for the module list screen when pressing the button new.
    /// </summary>
    internal class CreateNewModuleUserAction : AbstractUserAction
    {
        #region Private Fields

        private static readonly Logger logger = LogManager.GetLogger(typeof(CreateNewModuleUserAction).FullName);

        /// <summary>
        /// The controller comes from setModuleNameScreenModel. The name, the edit state, the
        /// resource lock and StopMaintenance all go through textScreen.
        /// </summary>
        private readonly SetModuleNameScreenModel setModuleNameScreenModel;
        private readonly string descriptionName;
        private readonly SetModuleNameScreenModel textScreen;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateNewModuleUserAction"/> class.
        /// </summary>
        /// <param name="setModuleNameScreenModel">The related connecting model.</param>
        /// <param name="descriptionName">Name of the description.</param>
        /// <param name="textScreen">The text screen.</param>
        /// <param name="menuPath">The menu path to which the user action belongs.</param>
        public CreateNewModuleUserAction(SetModuleNameScreenModel setModuleNameScreenModel, string descriptionName,
            SetModuleNameScreenModel textScreen, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_NewOrAdd, menuPath)
        {
            if (setModuleNameScreenModel == null)
            {
                throw new System.ArgumentNullException("setModuleNameScreenModel");
            }

            if (descriptionName == null)
            {
                throw new System.ArgumentNullException("descriptionName");
            }

            if (textScreen == null)
            {
                throw new System.ArgumentNullException("textScreen");
            }

            this.setModuleNameScreenModel = setModuleNameScreenModel;
            this.descriptionName = descriptionName;
            this.textScreen = textScreen;
        }

        #region User Action Overrides

        /// <summary>
        /// Gets a value indicating whether the user action can be executed.
        /// </summary>
        /// <value>
        /// <c>true</c> if the user action can be executed; otherwise, <c>false</c>.
        /// </value>
        public override bool IsExecutable
        {
            get
            {
                // The action needs an idle or waiting machine, no open edit and a non-empty name.
                // The format of the name is validated only in Execute.
                return this.textScreen.IsMachineIdleOrWaiting() && !this.textScreen.IsInEditMode
                    && !string.IsNullOrEmpty(this.textScreen.Text);
            }
        }

        /// <summary>
        /// Executes the user action.
        /// </summary>
        public override void Execute()
        {
            TerminalController controller = this.setModuleNameScreenModel.Controller;
            if (controller == null)
            {
                return;
            }

            // Test for entered name
            if (this.textScreen.ValidateChildMachineObjectName())
            {
                // Test if creation of module is allowed regarding locked status of the work resource object
                if (this.textScreen.LockResourceToAccessMachineObjects())
                {
                    // The resource lock was taken just above. StopMaintenance runs both after
                    // successful creation and after a PalException, while any other exception type
                    // propagates without it.
                    try
                    {
                        // Try to add the module
                        controller.MachineServices.DataService.CreateMachineObject(
                            MachineObjectReference.FromObject(this.descriptionName, this.textScreen.Text));
                        this.textScreen.StopMaintenance();
                        // The dialog is left only after the module exists. On failure the name
                        // dialog stays open for another attempt.
                        controller.ActivatePreviousScreen();
                    }
                    catch (PalException e)
                    {
                        logger.Error(CultureInfo.InvariantCulture, "could not create module of type {0}. Reason: {1}", this.descriptionName, e.Message);
                        this.textScreen.StopMaintenance();
                        ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_NewModule, ModelTranslations.FormatMessage(MessagesKeys.MessageCreateModuleFailed));
                    }
                }
                else
                {
                    // Show a message box that it not possible to create a new module, because the robot task is running
                    ScreenHelper.ShowInfoDialog(controller.TerminalShell, TerminalResources.DialogTitle_NewSubcomponent, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                }
            }
            else
            {
                // An invalid name is logged and reported, and the name dialog stays open for
                // correction.
                logger.Error(CultureInfo.InvariantCulture, "wrong module name selected: " + this.textScreen.Text);
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_NewSubcomponent, ModelTranslations.FormatMessage(MessagesKeys.MessageFormatOfNameInvalid));
            }
        }

        #endregion
    }
}
