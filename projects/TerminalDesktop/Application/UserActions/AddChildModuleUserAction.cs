/*
 * Menu action on a module screen that adds a child module of a given description beneath the shown
 * module. Its label uses the child's display name, or, when that is null, the name passed through
 * RemoveDescriptionString. Descriptions with the ISelfNameProvider capability are created at once
 * under their own name. All others open a name dialog, prefilled with a generated name, whose
 * default action creates the child. Any PalException is logged and reported in an error dialog.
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
using Telbezo.Palplus.LocalTerminal.Application.Utilities;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    internal class AddChildModuleUserAction : AbstractUserAction
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(AddChildModuleUserAction).FullName);

        private readonly TerminalController controller;
        private readonly ModuleScreenModel moduleScreen;
        /// <summary>
        /// Description of the module type to create as a child. It supplies the label, the
        /// capabilities checked in Execute and the reference used for name generation.
        /// </summary>
        private readonly IMachineObjectDescriptionData childMachineObjectDescription;

        public AddChildModuleUserAction(TerminalController controller, ModuleScreenModel moduleScreen, IMachineObjectDescriptionData childMachineObjectDescription, IEnumerable<string> menuPath)
            : base(string.Format(CultureInfo.InvariantCulture,
                TerminalResources.MenuItem_NewModule,
                childMachineObjectDescription.GetDisplayName() ?? FormattingHelper.RemoveDescriptionString(childMachineObjectDescription.Name)), menuPath)
        {
            if (controller == null) { throw new ArgumentNullException("controller"); }
            if (moduleScreen == null) { throw new ArgumentNullException("moduleScreen"); }
            if (childMachineObjectDescription == null) { throw new ArgumentNullException("childMachineObjectDescription"); }

            this.controller = controller;
            this.moduleScreen = moduleScreen;
            this.childMachineObjectDescription = childMachineObjectDescription;
        }

        public override bool IsExecutable
        {
            get
            {
                // The machine must be idle or waiting, and the module screen must not be in edit
                // mode.
                return controller.MachineState.IsMachineIdleOrWaiting && !moduleScreen.IsInEditMode;
            }
        }

        public override bool HasPermission(AccessLevels role)        
        {
            // Permission requires the ChangeConfig bit in the role.
            return ((role & AccessLevels.ChangeConfig) > 0);
        }


        public override bool IsAvailable
        {
            get
            {
                // Availability depends only on the role's permission, not on the machine state.
                if (HasPermission(controller.UserRole))
                    return true;
                
                return false;
                
            }
        }

        public override void Execute()
        {
            try
            {
                // if child capability ISelfNameProvider then there's nothing to name (e.g. RobotArmLayout)
                if (childMachineObjectDescription.HasCapability("ISelfNameProvider"))
                {
                    string selfNameProvider = childMachineObjectDescription.Name;
                    // The description name is passed as both arguments to FromObject, so the
                    // child's reference is named after its own description.
                    MachineObjectReference childReference = MachineObjectReference.FromObject(selfNameProvider, selfNameProvider);
                    //Create the new self named passive child machine object.
                    moduleScreen.CreateNewPassiveChildMachineObject(childReference);
                }
                else
                {
                    //otherwise need to give a name to our new child machine object
                    var screen = new SetModuleNameScreenModel();
                    screen.OverrideStatusText(TerminalResources.StatusText_EnterName);
                    // Prefills the name field with a name that the data service generates for this
                    // description. This call can throw PalException, which the catch below
                    // reports.
                    screen.Text = controller.MachineServices.DataService.GenerateObjectName(childMachineObjectDescription.GetReference());

                    // The creating action is bound to this module screen, the description and this
                    // name screen. It has an empty menu path and becomes the dialog's default
                    // action.
                    var defaultAction = new CreateNewChildModuleUserAction(controller, moduleScreen, childMachineObjectDescription, screen, new string[] { });
                    screen.OverrideDefaultAction(defaultAction);
                    
                    screen.Prompt = TerminalResources.Prompt_NewModule;
                    screen.DescriptionText = TerminalResources.DescriptionText_AddModule;
                    screen.TextLength = 15;
                    // Only the dialog is shown here. The child is created when the default action
                    // runs.
                    controller.ActivateDialogScreen(new SetModuleNameScreenView(), screen);
                }
            }
            catch (PalException ex)
            {
                // Both creation paths end here on failure: the error is logged, then shown under
                // the new-subcomponent title.
                logger.ErrorException("Operation failed: ", ex);
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_NewSubcomponent, ModelTranslations.FormatMessage(MessagesKeys.MessageAddChildFailed));
            } 
        }
    }
}
