/*
 * Runs a check of the park-slot teaching for the module behind the screen model. Execute needs a
 * controller, a robot arm, and every arm calibrated and homed after a reload. It then reloads the
 * park-station model and requires at least one tool, either mounted on an arm or present in the
 * park station. A CheckParkSlotsWorkflow is then built from the park slots of the module's machine
 * object and started with the arm found by this class's own TryGetRobotArmModel, or handed to a
 * selector when no arm was found. That override uses the default arm on a single-head robot and a
 * matching RobotArmRtcModel on a dual-head one.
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
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    /// <summary>
    /// This action setup a check teaching of park slot.
    /// </summary>
    internal class CheckParkSlotTeachingUserAction : AbstractUserAction
    {
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Create a new instance of the check parkslot teaching action.
        /// </summary>
        /// <param name="screenModel">Model of the screen, where the menu will be placed.</param>
        /// <param name="menuPath">Path of the action inside the user menu.</param>
        public CheckParkSlotTeachingUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_CheckTeaching, menuPath)
        {
            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }

            // The machine object is used both to collect the park slots and, on a dual-head robot,
            // to match an arm in TryGetRobotArmModel.
            if (screenModel.MachineObject == null)
            {
                throw new ArgumentException(TARGET);
            }

            this.screenModel = screenModel;
        }

        /// <summary>
        /// Action is executable if the machine is idle and no utility activity or edit mode is active.
        /// </summary>
        public override bool IsExecutable
        {
            get
            {
                var controller = this.screenModel.Controller;
                if (controller == null)
                {
                    return false;
                }

                // Only the left arm is tested here, while Execute accepts either arm.
                return this.screenModel.IsMachineIdle() && controller.RobotResources.HasLeftRobotArm && !this.screenModel.IsUtilityActivityRunning && !this.screenModel.IsInEditMode;
            }
        }


        //-----------------------------------------------------------------------------
        public override void Execute()
        {
            var controller = this.screenModel.Controller;
            if (controller != null)
            {
                if (controller.RobotResources.HasLeftRobotArm || controller.RobotResources.HasRightRobotArm)
                {
                    IRobotArmModel robotArmModel;
                    // Calls the override below, which leaves robotArmModel null whenever it
                    // returns false, so a failed lookup leads to the selector.
                    if (!TryGetRobotArmModel(out robotArmModel))
                    {
                        logger.Info(string.Format(CultureInfo.InvariantCulture, "Class '{0}': Couldn't resolve robot-arm!",
                                                       GetType().Name));
                    }

                    // Flags are re-read on all arms so the test below sees current calibration and
                    // homing state.
                    foreach (var robotArm in controller.RobotArmModels)
                    {
                        robotArm.Reload();
                        robotArm.RetrieveCalibrationAndHomingFlags();
                    }

                    if (controller.RobotArmModels.All(item => item.IsRobotArmCalibrated && item.IsRobotArmHomed))
                    {
                        var model = controller.ParkStationModel;
                        // The slots are checked at their stored teach points, as the park-station teaching left them.
                        model.Reload();
                        // The check proceeds when any arm has a tool mounted or the reloaded park
                        // station holds at least one tool; otherwise the no-tool message is shown.
                        if (controller.RobotArmModels.Any(item => item.IsToolMounted) || model.GetTools().Any())
                        {
                            if (robotArmModel == null)
                            {
                                var view = new RobotResourcesSelectorView();
                                // GetParkSlots is evaluated here, after the reload, and the
                                // resulting slots go into the workflow the selector carries; the
                                // local screenModel hides the field, hence this.screenModel.
                                var screenModel = new RobotResourcesSelectorViewModel(new CheckParkSlotsWorkflow(controller, model.GetParkSlots(this.screenModel.MachineObject)))
                                {
                                    SelectorItems = new[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
                                    DefaultSelection = 0
                                };

                                controller.ActivateNextScreen(view, screenModel);
                            }
                            else
                            {
                                // In this branch screenModel is the field again.
                                var workflow = new CheckParkSlotsWorkflow(controller, model.GetParkSlots(screenModel.MachineObject)) { RobotArmModel = robotArmModel };
                                controller.StartWorkflow(workflow);
                            }
                        }
                        else
                        {
                            ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolAvailableForCheckTeaching));
                        }
                    }
                    else
                    {
                        // One uncalibrated arm is enough for the not-calibrated message; not-homed
                        // appears only when all arms are calibrated.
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

        // Protected members
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Find the robot arm for this module.
        /// </summary>
        /// <param name="robotArmModel">Robot arm that controls this axis, if it exists on the module.</param>
        protected override bool TryGetRobotArmModel(out IRobotArmModel robotArmModel)
        {
            // Cleared first so every false return leaves the out value null.
            robotArmModel = null;

            if (screenModel != null && screenModel.Controller != null)
            {
                var controller = screenModel.Controller;

                // On a single-head robot the module is not consulted: the default arm is returned
                // with true.
                if (!controller.RobotResources.IsDualHeadRobot)
                {
                    robotArmModel = controller.DefaultRobotArmModel;
                    return true;
                }

                // On a dual-head robot without a machine object nothing can be matched, and the
                // method returns false.
                if (screenModel.MachineObject != null)
                {
                    // Only arms of type RobotArmRtcModel take part; ToArray keeps the filtered
                    // list for both the count and the loop.
                    var availableRobotArm = controller.RobotArmModels
                        .Where(model => model is RobotArmRtcModel).ToArray();

                    // Exactly one such arm is chosen without looking at the module; with none, the
                    // loop below is empty and false is returned.
                    if (availableRobotArm.Count() == 1)
                    {
                        robotArmModel = availableRobotArm.First();
                        return true;
                    }

                    var referenceObject = screenModel.MachineObject.GetReference();

                    foreach (var item in availableRobotArm)
                    {
                        // An arm matches when its reference equals the module, it is part of the
                        // module, or its mounted tool is the module; the first match in
                        // RobotArmModels order wins. Example: with two RTC arms and the module
                        // mounted on the second, the first fails all three tests and the second
                        // matches through its mounted tool.
                        if (item.GetRobotArm().GetReference().Equals(referenceObject) ||
                            item.IsPartOf(referenceObject) || (item.IsToolMounted && item.MountedTool.GetReference().Equals(screenModel.MachineObject.GetReference())))
                        {
                            robotArmModel = item;
                            return true;
                        }
                    }
                }
            }

            return false;
        }


        // Members
        private static readonly Logger logger = LogManager.GetLogger(typeof(CheckParkSlotTeachingUserAction).FullName);
    }
}
