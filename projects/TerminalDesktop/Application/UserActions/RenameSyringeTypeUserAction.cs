/*
 * Lets an editor change the product number used as the syringe type of a tool with a smart
 * interface. The action is listed for any role with the editor flag. It can run only while the
 * machine is idle or waiting and the screen's machine object is mounted on some robot arm. Execute
 * opens a text entry dialog limited to 28 characters, pre-filled with the product number read from
 * the tool's SmartSyringeDescription child. It also installs a Rename action that writes the new
 * value inside maintenance mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    internal class RenameSyringeTypeUserAction : AbstractUserAction
    {
        /// <summary>
        /// Used both as the entry screen's length limit and as the number formatted into its
        /// description text, so the two always agree.
        /// </summary>
        public const int SMART_INTERFACE_FIELD_MAX_CHARS = 28;

        private static readonly Logger logger = LogManager.GetLogger(typeof(RenameSyringeTypeUserAction).FullName);

        /// <summary>
        /// Taken from the screen model once in the constructor and reused by the properties,
        /// Execute and the rename callback.
        /// </summary>
        private TerminalController controller;

        public RenameSyringeTypeUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_RenameSyringeType, menuPath)
        {
            if (screenModel == null) throw new ArgumentNullException("screenModel");
            this.screenModel = screenModel;
            controller = screenModel.Controller;
        }

        #region implement IUserAction

        /// <summary>
        /// Validates user permissions.
        /// </summary>
        /// <param name="role">The role.</param>
        /// <returns>
        /// True if the user is granted with access.
        /// </returns>
        public override bool HasPermission(AccessLevels role)
        {
            // Grants access when the role contains the Editor flag, alone or combined with other
            // flags.
            return (role & AccessLevels.Editor) > 0;
        }

        /// <summary>
        /// Returns true when the action is an available action in the current context.
        /// </summary>
        /// <value>Availability</value>
        public override bool IsAvailable
        {
            get
            {
                if (controller != null)
                {
                    var screenModel = this.screenModel;

                    // No machine state is checked here; idleness and the mounted-tool condition
                    // are left to IsExecutable.
                    if (HasPermission(controller.UserRole) && screenModel != null)
                    {
                        return true;
                    }
                }
                return false;
            }
        }


        /// <summary>
        /// Returns true if the action is executable in the current context.
        /// </summary>
        /// <value>Executability</value>
        public override bool IsExecutable
        {
            get
            {
                if (screenModel.IsMachineIdleOrWaiting() && controller != null)
                {
                    // the selected Machine Object must be mounted at an arm
                    IMachineObjectData tool = screenModel.MachineObject;
                    // Any arm with a mounted tool whose reference equals the screen object's
                    // reference qualifies; with no tool mounted anywhere the action stays
                    // non-executable.
                    if (controller.RobotArmModels.Any(robotArmModel => robotArmModel.IsToolMounted && robotArmModel.MountedTool.GetReference().Equals(tool?.GetReference())))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Execute the action. 
        /// </summary>
        public override void Execute()
        {
            // This smart-interface view supplies both the children searched below and the ObjectId
            // later passed to ModifyProductNumber.
            var toolWithSmartInterface = screenModel.MachineObject.ToModelObject<IToolWithSmartInterface>();
            EnterTextScreenModel editTextScreen = new EnterTextScreenModel();
            editTextScreen.OverrideStatusText(TerminalResources.StatusText_EnterNewName);
            editTextScreen.DescriptionText = string.Format(TerminalResources.DescriptionText_RenameSyringeType, SMART_INTERFACE_FIELD_MAX_CHARS);
            editTextScreen.Prompt = TerminalResources.Prompt_RenameModule;
            editTextScreen.TextLength = SMART_INTERFACE_FIELD_MAX_CHARS;

            try
            {
                // Only the first child whose description name is SmartSyringeDescription is used;
                // when there is none, the entry text is left as the new screen model has it.
                var smartSyringeChild =
                    toolWithSmartInterface.Children.FirstOrDefault(
                        child => child.DescriptionName.Equals("SmartSyringeDescription"));
                if (smartSyringeChild != null)
                {
                    var smartSyringe =
                        controller.MachineServices.DataService.GetMachineObject(smartSyringeChild)
                            .ToModelObject<SmartSyringe>();
                     // A product number with no value becomes an empty string, which keeps the
                     // Rename action non-executable until the user types one.
                     editTextScreen.Text = smartSyringe.ProductNumber.ValueOrDefault ?? string.Empty;
                }
            }
            catch (PalException e)
            {
                logger.ErrorException("Accessing smart object failed!", e);
                // On a PalException while loading the smart syringe, the field starts empty
                // instead of the dialog being abandoned.
                editTextScreen.Text = string.Empty;
            }

            // The lambda reads editTextScreen.Text when the action runs, so the value passed is
            // what the user entered, not the pre-filled one.
            GenericUserAction actionRename = new GenericUserAction
            {
                Name = "Rename",
                Text = TerminalResources.MenuItem_Rename,
                ActionMethod = () => RenameSyringeType(toolWithSmartInterface, editTextScreen.Text),
                IsAvailableMethod = () => true,
                IsExecutableMethod = () => { return !editTextScreen.IsInEditMode && !string.IsNullOrEmpty(editTextScreen.Text); }
            };
            actionRename.MenuPath = new string[0];

            editTextScreen.OverrideDefaultAction(actionRename);

            controller.ActivateDialogScreen(new EnterTextScreenView(), editTextScreen);
        }

        /// <summary>
        /// Needs maintenance mode; if it cannot be started, a robot-busy notice is shown and the
        /// entry dialog is not left.
        /// </summary>
        private void RenameSyringeType(IMachineObjectData toolWithSmartInterface, string newSyringeType)
        {
            if (controller != null)
            {
                // to keep invariance in firmware, the maintenance mode must be executed with the global lock
                if (controller.StartMaintenanceMode())
                {
                    try
                    {
                        // A false result from the service is turned into an exception, so a
                        // refused change is treated as an error rather than passing silently.
                        if (!controller.MachineServices.MaintenanceService.ModifyProductNumber(toolWithSmartInterface.ObjectId, newSyringeType))
                        {
                            throw new PalOperationFailedException("Couldn't modify syringe type!");
                        }
                    }
                    catch (PalException e)
                    {
                        logger.ErrorException("Couldn't modify syringe type", e);
                        ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_RenameSyringeType, ModelTranslations.FormatMessage(MessagesKeys.MessageRenameSyringeTypeFailed));
                    }
                    finally
                    {
                        // Ends maintenance mode and leaves the entry dialog whether the write
                        // succeeded or failed.
                        controller.EndMaintenanceMode();
                        controller.ActivatePreviousScreen();
                    }
                }
                else
                {
                    ScreenHelper.ShowInfoDialog(controller.TerminalShell, TerminalResources.DialogTitle_RenameSyringeType, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                }
            }
        }

        #endregion
    }
}
