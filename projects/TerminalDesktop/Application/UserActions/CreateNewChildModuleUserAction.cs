#region Using Directives

using System.Collections.Generic;
using System.Globalization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using NLog;

#endregion

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    /// <summary>
    /// Represents an user action for creating new child modules.
    /// </summary>
    internal partial class CreateNewChildModuleUserAction : AbstractUserAction
    {
        #region Private Fields

        private static readonly Logger logger = LogManager.GetLogger(typeof(CreateNewChildModuleUserAction).FullName);

        private readonly TerminalController controller;
        private readonly IMachineObjectDescriptionData childMachineObjectDescription;
        private readonly SetModuleNameScreenModel textScreen;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateNewChildModuleUserAction"/> class.
        /// </summary>
        /// <param name="controller">The related controller instance.</param>
        /// <param name="screenModel">A reference to the related screen model object.</param>
        /// <param name="childMachineObjectDescription">The description of the child machine object that is to be created.</param>
        /// <param name="textScreen">The text input screen that the user uses to enter the name for the new child.</param>
        /// <param name="menuPath">The menu path to which the user action belongs.</param>
        public CreateNewChildModuleUserAction(TerminalController controller, ModuleScreenModel screenModel,
            IMachineObjectDescriptionData childMachineObjectDescription, SetModuleNameScreenModel textScreen, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_NewOrAdd, menuPath)
        {
            // All four arguments are required because Execute and IsExecutable use them without
            // further null checks.
            if (controller == null)
            {
                throw new System.ArgumentNullException("controller");
            }

            if (screenModel == null)
            {
                throw new System.ArgumentNullException("screenModel");
            }

            if (childMachineObjectDescription == null)
            {
                throw new System.ArgumentNullException("childMachineObjectDescription");
            }

            if (textScreen == null)
            {
                throw new System.ArgumentNullException("textScreen");
            }

            this.controller = controller;
            this.screenModel = screenModel;
            this.childMachineObjectDescription = childMachineObjectDescription;
            this.textScreen = textScreen;
        }

        #endregion

        #region User Action Overrides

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
            // Test for entered name
            if (this.textScreen.ValidateChildMachineObjectName())
            {
                // Return to result screen and create new child module
                this.controller.ActivatePreviousScreen();
                // The name dialog is left before the child is created on the module screen. Unlike
                // CreateNewModuleUserAction, this path takes no resource lock and catches no
                // PalException.
                this.screenModel.CreateNewPassiveChildMachineObject(
                    MachineObjectReference.FromObject(this.childMachineObjectDescription.Name, this.textScreen.Text));
            }
            else
            {
                // An invalid name is logged and reported, and the name dialog stays open for
                // correction.
                logger.Error(CultureInfo.InvariantCulture, "wrong module name selected: " + this.textScreen.Text);
                ScreenHelper.ShowErrorDialog(this.controller.TerminalShell, TerminalResources.DialogTitle_NewSubcomponent, ModelTranslations.FormatMessage(MessagesKeys.MessageFormatOfNameInvalid));
            }
        }

        #endregion
    }
}
