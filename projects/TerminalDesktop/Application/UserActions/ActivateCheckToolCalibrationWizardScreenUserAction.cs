/*
 * Offers a menu action that checks the calibration of the tools the robot can reach. IsAvailable
 * and IsExecutable decide whether the menu entry is shown and enabled, based on the arm model
 * types, an idle machine and a left arm. Execute first refreshes every arm model. It stops with an
 * error dialog when an arm is uncalibrated, unhomed or has no reference point, and otherwise
 * collects the mounted and park-station tools. The tools the user's role may access go to a
 * CheckToolCalibrationsWorkflow, which starts directly on a single-head robot or behind an
 * arm-selector screen on a dual-head robot.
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
    internal class ActivateCheckToolCalibrationWizardScreenUserAction : AbstractUserAction
    {
        /// <summary>
        /// Checked for null in the constructor, so the properties below dereference it without
        /// their own check.
        /// </summary>
        private readonly TerminalController controller;
        private static readonly Logger logger = LogManager.GetLogger(typeof(ActivateCheckToolCalibrationWizardScreenUserAction).FullName);

        public ActivateCheckToolCalibrationWizardScreenUserAction(TerminalController controller, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_CheckToolCalibrations, menuPath)
        {
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }
            this.controller = controller;
        }

        public override bool IsAvailable
        {
            get
            {
                // All on an empty RobotArmModels returns true, so with no arm models the action is
                // hidden as well; one model of any other type is enough to show it.
                if (controller.RobotArmModels.All(item => (item is RobotArmLsiModel) || (item is RobotArmDsiModel)))
                {
                    return false;
                }
                return true;
            }
        }


        public override bool IsExecutable
        {
            get
            {
                StateDescription stateDescription;
                try
                {
                    // Reading MachineState can throw PalOperationFailedException; the failure is
                    // logged and the getter returns false instead of letting the exception
                    // propagate.
                    stateDescription = controller.MachineState;
                }
                catch (PalOperationFailedException ex)
                {
                    logger.ErrorException("Can not read state description", ex);
                    return false;
                }

                if (stateDescription.IsMachineIdle)
                {
                    // Only the left arm is required here, although Execute itself also proceeds on
                    // a machine that has just a right arm.
                    return controller.RobotResources.HasLeftRobotArm;
                }
                return false;
            }
        }

        public override void Execute()
        {
            if (controller == null)
            {
                return;
            }

            if (controller.RobotResources.HasLeftRobotArm || controller.RobotResources.HasRightRobotArm)
            {
                // Reload and RetrieveCalibrationAndHomingFlags run before the checks below, so
                // calibration, homing and reference-point values are read after the refresh.
                foreach (IRobotArmModel item in controller.RobotArmModels)
                {
                    item.Reload();
                    item.RetrieveCalibrationAndHomingFlags();
                }

                if (!controller.RobotArmModels.All(item => item.IsRobotArmCalibrated && item.IsRobotArmHomed))
                {
                    // Any uncalibrated arm selects the not-calibrated message; the not-homed
                    // message appears only when every arm is calibrated but one is unhomed, e.g.
                    // arm A calibrated and homed, arm B calibrated but not homed.
                    string errorMessage = controller.RobotArmModels.All(item => item.IsRobotArmCalibrated)
                                              ?
                                                  Base.ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed)
                                              :
                                                  Base.ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);

                    ScreenHelper.ShowErrorDialog(
                        controller.TerminalShell, controller.DefaultDialogTitle, errorMessage);
                    return;
                }

                // A ReferencePointId of 0 on any single arm is enough to refuse the check.
                if (controller.RobotArmModels.Any(item => item.ReferencePointId == 0))
                {
                    ScreenHelper.ShowErrorDialog(
                        controller.TerminalShell,
                        controller.DefaultDialogTitle,
                        Base.ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined));
                    return;
                }

                // Collected inside the try, so a PalException from any model access here abandons
                // the whole action.
                var mountedTools = new List<IMachineObjectData>();
                try
                {
                    // Tools that might be checked include the tools mounted to the robot at moment
                    // or the ones that are available at the park-station
                    foreach (IRobotArmModel item in controller.RobotArmModels)
                    {
                        if (item.IsToolMounted)
                        {
                            mountedTools.Add(item.MountedTool);
                        }
                    }

                    var parkStationModel = controller.ParkStationModel;

                    // The park station is reloaded before GetTools is read, so its tool list
                    // reflects the refresh.
                    parkStationModel.Reload();

                    if (parkStationModel.GetTools().Any())
                    {
                        mountedTools.AddRange(parkStationModel.GetTools());
                        // Distinct uses the default equality of IMachineObjectData, and it runs
                        // only when park-station tools were added.
                        mountedTools = mountedTools.Distinct().ToList();
                    }
                }
                catch (PalException e)
                {
                    // The action ends with only a log entry; no dialog is shown to the user.
                    logger.Error(CultureInfo.InvariantCulture, "Unable to define tachable PALtools: " + e.Message);
                    return;
                }
                // A tool is kept when its AccessLevel shares at least one flag with the user role,
                // e.g. Operator|Maintenance AND Maintenance is nonzero. Where is deferred, so the
                // filter runs when the workflow enumerates it.
                var validatePalTools = mountedTools.Where(item => (item.MachineObjectDescription.AccessLevel & controller.UserRole) > 0);

                var workflow = new CheckToolCalibrationsWorkflow(controller, validatePalTools);
                if (controller.RobotResources.IsDualHeadRobot)
                {
                    // On a dual-head robot the workflow is handed to the selector view model with
                    // both arms offered, index 0 (left) preselected, instead of being started
                    // here.
                    var activateCheckToolCalibrationScreen = new RobotResourcesSelectorViewModel(workflow)
                    {
                        SelectorItems = new[]
                                        {
                                            controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm
                                        },
                        DefaultSelection = 0
                    };

                    controller.ActivateNextScreen(new RobotResourcesSelectorView(), activateCheckToolCalibrationScreen);
                }
                else
                {
                    // With a single head no choice is needed, so the default arm model is assigned
                    // before the workflow starts.
                    workflow.RobotArmModel = controller.DefaultRobotArmModel;
                    controller.StartWorkflow(workflow);
                }
                return;
            }

            // Reached only when the machine has neither a left nor a right arm.
            ScreenHelper.ShowErrorDialog(
                controller.TerminalShell, controller.DefaultDialogTitle, Base.ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
        }
    }
}
