/*
 * Runs the same checks as the needle action, minus the syringe check. With a controller, at least
 * one robot arm, and every arm calibrated and homed after a reload, Execute starts a
 * ChangePlungerWorkflow for the module's machine object. It starts the workflow directly with the
 * resolved arm, or otherwise through a robot-arm selector. Failed checks end in an error dialog,
 * except a missing controller, which returns silently.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    /// <summary>
    /// The change plunger action setup a change plunger workflow.
    /// </summary>
    internal class ChangePlungerUserAction : AbstractUserAction
    {
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Create a new instance of the change plunger user action.
        /// </summary>
        /// <param name="screenModel">Model of the screen, where the menu will be placed.</param>
        /// <param name="menuPath">Path of the action inside the user menu.</param>
        public ChangePlungerUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_ChangePlunger, menuPath)
        {
            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }

            // Every ChangePlungerWorkflow created in Execute receives this machine object, so a
            // module without one is refused at construction.
            if (screenModel.MachineObject == null)
            {
                throw new ArgumentException(TARGET);
            }

            this.screenModel = screenModel;
        }


        //-----------------------------------------------------------------------------
        /// <summary>
        /// This action requires at least the access level <see cref="AccessLevels.Operator"/>!
        /// </summary>
        public override bool HasPermission(AccessLevels role)
        {
            // Passes when the role value has a bit in common with 7: a value of 2 passes, a value
            // of 16 does not.
            return ((int)role & 7) > 0;
        }


        //-----------------------------------------------------------------------------
        public override bool IsAvailable
        {
            get
            {
                var controller = this.screenModel.Controller;
                return controller != null && this.HasPermission(controller.UserRole);
            }
        }


        //-----------------------------------------------------------------------------
        public override bool IsExecutable
        {
            get
            {
                var controller = this.screenModel.Controller;
                // Only the left arm is tested here, while Execute accepts either arm.
                return controller != null
                        && this.screenModel.IsMachineIdle()
                        && controller.RobotResources.HasLeftRobotArm
                        && !screenModel.IsUtilityActivityRunning
                        && !this.screenModel.IsInEditMode;
            }
        }


        //-----------------------------------------------------------------------------
        public override void Execute()
        {
            var controller = this.screenModel.Controller;
            if (controller == null)
            {
                return;
            }

            // With neither arm configured, the no-robot-arm message is shown and no workflow is
            // created.
            if (!(controller.RobotResources.HasLeftRobotArm || controller.RobotResources.HasRightRobotArm))
            {
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                                   ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
                return;
            }

            IRobotArmModel robotArmModel;
            // A failed lookup is logged at info level and does not stop execution; the null check
            // below chooses between direct start and selector.
            if (!TryGetRobotArmModel(out robotArmModel))
            {
                logger.Info(string.Format(CultureInfo.InvariantCulture, "Class '{0}': Couldn't resolve robot-arm!",
                                               GetType().Name));
            }

            // Flags are refreshed on all arms, not just the resolved one, because the test below
            // requires all of them to be ready.
            foreach (var robotArm in controller.RobotArmModels)
            {
                robotArm.Reload();
                robotArm.RetrieveCalibrationAndHomingFlags();
            }

            // An empty RobotArmModels list satisfies All and goes on to the workflow.
            if (controller.RobotArmModels.All(item => item.IsRobotArmCalibrated && item.IsRobotArmHomed))
            {
                if (robotArmModel == null)
                {
                    var view = new RobotResourcesSelectorView();
                    // The local screenModel hides the field in this block, so the machine object
                    // is read through this.screenModel; the selector preselects index 0, the left
                    // arm.
                    var screenModel = new RobotResourcesSelectorViewModel(new ChangePlungerWorkflow(controller, this.screenModel.MachineObject))
                    {
                        SelectorItems = new[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
                        DefaultSelection = 0
                    };

                    controller.ActivateNextScreen(view, screenModel);
                }
                else
                {
                    // Here screenModel refers to the field again.
                    var workflow = new ChangePlungerWorkflow(controller, screenModel.MachineObject) { RobotArmModel = robotArmModel };
                    controller.StartWorkflow(workflow);
                }
            }
            else
            {
                // The not-homed message only appears when every arm is calibrated; one
                // uncalibrated arm yields the not-calibrated message.
                var message = controller.RobotArmModels.All(item => item.IsRobotArmCalibrated) ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed)
                                                                                                : ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, message);
            }
        }


        //-----------------------------------------------------------------------------
        // Members

        private static readonly Logger logger = LogManager.GetLogger(typeof(ChangePlungerUserAction).FullName);
    }
}
