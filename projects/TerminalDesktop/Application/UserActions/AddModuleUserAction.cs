/*
 * Menu action that adds a new module of a given description through a name dialog. Its label is
 * computed once in the constructor, from the description's display name or its name cleaned by
 * RemoveDescriptionString. It is offered only to ChangeConfig roles, and only for descriptions
 * that are ICreatable and not IPalBusObject. It is enabled while the screen model allows
 * configuration changes, and does nothing without a controller. The dialog is prefilled with a
 * generated name, and its default action creates the module.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Extensions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    internal class AddModuleUserAction : AbstractUserAction
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(AddModuleUserAction).FullName);

        /// <summary>
        /// Screen model that gives access to the controller and to CanChangeConfiguration.
        /// </summary>
        private readonly ApplicationScreenModelBase screenModelBase;
        private readonly IMachineObjectDescriptionData machineObjectDescription;
        /// <summary>
        /// Cached label. It is fixed at construction, so later changes to the description's display
        /// name are not shown.
        /// </summary>
        private readonly string text;

        /// <summary>
        /// Create a new user action that launches the set module screen and creates a new module when confirming the screen.
        /// </summary>
        /// <param name="screenModelBase">The screen model, to get a reference to the controller from.</param>
        /// <param name="menuPath">The menu path for this user action.</param>
        /// <param name="machineObjectDescription">The description of the module that the user action will create.</param>
        public AddModuleUserAction(ApplicationScreenModelBase screenModelBase, IEnumerable<string> menuPath, IMachineObjectDescriptionData machineObjectDescription)
            : base(TerminalResources.MenuItem_AddModule, menuPath)
        {
            if (screenModelBase == null) { throw new ArgumentNullException("screenModelBase"); }
            if (machineObjectDescription == null) { throw new ArgumentNullException("machineObjectDescription"); }

            this.screenModelBase = screenModelBase;
            this.machineObjectDescription = machineObjectDescription;

            // Falls back to RemoveDescriptionString on the raw name when GetDisplayName returns
            // null.
            var displayName = machineObjectDescription.GetDisplayName() ?? FormattingHelper.RemoveDescriptionString(machineObjectDescription.Name);
            this.text = string.Format(CultureInfo.InvariantCulture, TerminalResources.MenuItem_NewModule, displayName);
        }

        public override string Text
        {
            get
            {
                return text;
            }
        }

        public override bool HasPermission(AccessLevels role)
        {
            return ((role & AccessLevels.ChangeConfig) > 0);
        }

        public override bool IsAvailable
        {
            get
            {
                var controller = screenModelBase.Controller;
                
                if(controller == null)
                {
                    return false;
                }

                // All three must hold: ChangeConfig permission, no IPalBusObject capability and
                // the ICreatable capability. For example, a creatable description that is also an
                // IPalBusObject stays hidden.
                if(HasPermission(controller.UserRole) && !machineObjectDescription.HasCapability("IPalBusObject") &&
                    machineObjectDescription.HasCapability("ICreatable"))
                {
                    return true;                        
                }
                
                return false;
            }
        }

        public override bool IsExecutable
        {
            get
            {
                // The enabled state is delegated to the screen model.
                return screenModelBase.CanChangeConfiguration();
            }
        }

        public override void Execute()
        {
            var controller = screenModelBase.Controller;
            if (controller == null)
            {
                return;
            }

            try
            {
                var screen = new SetModuleNameScreenModel();
                screen.OverrideStatusText(TerminalResources.StatusText_EnterName);
                // Name generation goes through the data service and can throw PalException, which
                // the catch below reports.
                screen.Text = controller.MachineServices.DataService.GenerateObjectName(machineObjectDescription.GetReference());
                // The new name screen is passed as both the first and the third argument. The
                // creating action has an empty menu path and becomes the dialog's default action.
                var defaultAction = new CreateNewModuleUserAction(screen, machineObjectDescription.Name, screen, new string[] { });
                screen.OverrideDefaultAction(defaultAction);
                screen.Prompt = TerminalResources.Prompt_NewModule;
                screen.DescriptionText = TerminalResources.DescriptionText_AddModule;
                // The prompt, description text and text length of 15 match the child-module name
                // dialog.
                screen.TextLength = 15;

                // Only the dialog opens here. Nothing is created until its default action runs.
                controller.ActivateDialogScreen(new SetModuleNameScreenView(), screen);
            }
            catch (PalException ex)
            {
                // Failures in name generation or screen setup are logged and reported under the
                // new-module dialog title.
                logger.ErrorException("Operation failed: ", ex);
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_NewModule, ModelTranslations.FormatMessage(MessagesKeys.MessageCreateModuleFailed));
            }
        }
    }
}
