/*
 * Decides when a syringe can be changed on the mounted tool and starts a ChangeSyringeWorkflow for
 * it. IsAvailable shows the entry only for a permitted role and a resolved arm of one of three
 * model types that carries a tool with a fluid, gas or fiber capability. IsExecutable adds machine
 * state and, on a dual-head robot, a teaching check on both arms. Execute repeats the arm,
 * calibration and homing checks of the sibling actions, but its workflow receives only the
 * controller, not the module's machine object.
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
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    /// <summary>
    /// The change syringe action setup a change syringe workflow.
    /// </summary>
    internal class ChangeSyringeUserAction : AbstractUserAction
    {
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Create a new instance of the change syringe user action.
        /// </summary>
        /// <param name="screenModel">Model of the screen, where the menu will be placed.</param>
        /// <param name="menuPath">Path of the action inside the user menu.</param>
        public ChangeSyringeUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_ChangeSyringe, menuPath)
        {
            // Only a null screen model is refused; the workflow built in Execute takes no machine
            // object.
            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }

            this.screenModel = screenModel;
        }


        //-----------------------------------------------------------------------------
        /// <summary>
        /// This action requires at least the access level <see cref="AccessLevels.Operator"/>!
        /// </summary>
        public override bool HasPermission(AccessLevels role)
        {
            // For example a role value of 1 gives 1 & 7 = 1 and passes, a value of 0 fails.
            return ((int)role & 7) > 0;
        }


        //-----------------------------------------------------------------------------
        public override bool IsAvailable
        {
            get
            {
                var controller = this.screenModel.Controller;
                if (controller != null)
                {
                    IRobotArmModel robotArmModel;
                    // The boolean result is ignored; only whether an arm came back decides
                    // availability.
                    TryGetRobotArmModel(out robotArmModel);
                    if (robotArmModel == null)
                    {
                        return false;
                    }

                    // Any other robot-arm model type hides the action, even with a tool mounted.
                    if (!(robotArmModel is RobotArmRsiModel) && !(robotArmModel is RobotArmLsiModel) && !(robotArmModel is RobotArmDsiModel))
                    {
                        return false;
                    }

                    if (!robotArmModel.IsToolMounted)
                    {
                        return false;
                    }

                    // MountedTool is read only after IsToolMounted was confirmed; a tool having
                    // any one of the three capabilities qualifies.
                    IMachineObjectDescriptionData mountedToolDescription = robotArmModel.MountedTool.MachineObjectDescription;
                    if (!(mountedToolDescription.HasCapability("IToolFluid") || mountedToolDescription.HasCapability("IToolGas") || mountedToolDescription.HasCapability("IToolFiber")))
                    {
                        return false;
                    }

                    // Permission is checked last, after every hardware condition holds.
                    return this.HasPermission(controller.UserRole);
                }

                return false;
            }
        }


        //-----------------------------------------------------------------------------
        public override bool IsExecutable
        {
            get
            {
                var controller = this.screenModel.Controller;
                if (controller != null)
                {
                    // Check if robot has both robot arms, if so check pick up teaching
                    var isTooPickedUp = true;

                    // A single-head robot keeps isTooPickedUp true and skips the teaching check.
                    if (controller.RobotResources.IsDualHeadRobot)
                    {
                        isTooPickedUp = false;
                        var leftRobotArm = controller.RobotArmModels.FirstOrDefault(model => model.IsLeftArm);
                        var rightRobotArm = controller.RobotArmModels.FirstOrDefault(model => model.IsRightArm);

                        // If either arm model is missing, isTooPickedUp stays false and the action
                        // is disabled.
                        if (leftRobotArm != null && rightRobotArm != null)
                        {
                            // Example: a left-arm teaching X of 0 disables the action whatever the
                            // right arm reports; an X of 12.5 with the right-arm reference set
                            // enables it.
                            isTooPickedUp = leftRobotArm.TeachingReference.QuantityX.ValueSI > 0
                                            && rightRobotArm.IsTeachingReferenceRightArmSet;
                        }
                    }

                    // A running utility activity is not part of this test, unlike in the needle
                    // and plunger actions.
                    return this.screenModel.IsMachineIdle()
                           && controller.RobotResources.HasLeftRobotArm
                           && !this.screenModel.IsInEditMode
                           && isTooPickedUp;
                }
                return false;
            }
        }


        //-----------------------------------------------------------------------------
        public override void Execute()
        {
            var controller = this.screenModel.Controller;
            if (controller != null)
            {
                // Every path that does not start a workflow shows a dialog, logs an exception, or,
                // for a missing controller, does nothing.
                if (controller.RobotResources.HasLeftRobotArm || controller.RobotResources.HasRightRobotArm)
                {
                    IRobotArmModel robotArmModel;
                    if (!TryGetRobotArmModel(out robotArmModel))
                    {
                        logger.Info(string.Format(CultureInfo.InvariantCulture, "Class '{0}': Couldn't resolve robot-arm!",
                                                       GetType().Name));
                    }

                    foreach (var robotArm in controller.RobotArmModels)
                    {
                        robotArm.Reload();
                        robotArm.RetrieveCalibrationAndHomingFlags();
                    }

                    // An empty arm list passes this test, since All is true on an empty sequence.
                    if (controller.RobotArmModels.All(item => item.IsRobotArmCalibrated && item.IsRobotArmHomed))
                    {
                        // A PalException from building the workflow, opening the selector or
                        // starting the workflow is logged and swallowed; the user sees no dialog.
                        try
                        {
                            if (robotArmModel == null)
                            {
                                var view = new RobotResourcesSelectorView();
                                // The workflow starts without an arm; the selector offers left and
                                // right with index 0, the left arm, preselected.
                                var screenModel = new RobotResourcesSelectorViewModel(new ChangeSyringeWorkflow(controller))
                                {
                                    SelectorItems = new[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
                                    DefaultSelection = 0
                                };

                                controller.ActivateNextScreen(view, screenModel);
                            }
                            else
                            {
                                var workflow = new ChangeSyringeWorkflow(controller) { RobotArmModel = robotArmModel };
                                controller.StartWorkflow(workflow);
                            }
                        }
                        catch (PalException e)
                        {
                            logger.ErrorException("Operation failed: ", e);
                        }
                    }
                    else
                    {
                        // Not-calibrated wins over not-homed whenever at least one arm is
                        // uncalibrated.
                        var message = controller.RobotArmModels.All(item => item.IsRobotArmCalibrated) ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed)
                                                                                                        : ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                        ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, message);
                    }
                }
                else
                {
                    ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                                   ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
                }
            }
        }
        // Members

        private static readonly Logger logger = LogManager.GetLogger(typeof(ChangeSyringeUserAction).FullName);
    }
}
