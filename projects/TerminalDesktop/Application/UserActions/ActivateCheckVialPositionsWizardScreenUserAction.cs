/*
 * Menu action that launches the check-vial-positions workflow once the robot hardware is ready.
 * IsExecutable enables the menu entry only on an idle machine with a left arm, and returns false
 * when the machine state cannot be read. Execute reloads every robot arm model and refreshes its
 * calibration and homing flags. It shows an error dialog and stops unless all arms are both
 * calibrated and homed and a tool is mounted or parked. It then collects the teach-target objects
 * visible to the current user role and starts the workflow directly on single-arm machines, or
 * hands it to an arm selector screen on dual-head ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    internal class ActivateCheckVialPositionsWizardScreenUserAction : AbstractUserAction
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(ActivateCheckVialPositionsWizardScreenUserAction).FullName);

        /// <summary>
        /// Supplies machine state, robot resources, machine services and screen navigation. The
        /// constructor rejects null, so the field is always set.
        /// </summary>
        private readonly TerminalController controller;

        public ActivateCheckVialPositionsWizardScreenUserAction(TerminalController controller, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_CheckVialPositions, menuPath)
        {
            if (controller == null) { throw new ArgumentNullException("controller"); }

            this.controller = controller;
        }

        public override bool IsExecutable
        {
            get
            {
                StateDescription machineState;
                // Reading MachineState can throw when the machine is unreachable. The catch turns
                // that into a disabled entry, so the exception never leaves the property getter.
                try
                {
                    machineState = controller.MachineState;
                }
                catch (PalOperationFailedException ex)
                {
                    logger.ErrorException("Can not read state description", ex);
                    // machine is down; do not execute 
                    return false;
                }

                // Both conditions must hold: the machine is idle and a left arm is present. Any
                // other state yields false.
                if (machineState.IsMachineIdle)
                {
                    return controller.RobotResources.HasLeftRobotArm;
                }
                return false;
            }
        }

        public override void Execute()
        {
            if (controller != null)
            {
                // Here either arm is enough, while IsExecutable requires the left one. With
                // neither arm, only the no-robot-arm dialog is shown.
                if (controller.RobotResources.HasLeftRobotArm || controller.RobotResources.HasRightRobotArm)
                { 
                    // Each arm is reloaded and its flags are refreshed before the checks below, so
                    // those checks see the current calibration and homing state.
                    foreach (var robotArmModel in controller.RobotArmModels)
                    {
                        robotArmModel.Reload();
                        robotArmModel.RetrieveCalibrationAndHomingFlags();
                    }

                    // Any arm lacking either flag aborts Execute. The message reports the more
                    // basic problem: when every arm is calibrated the failure must be homing,
                    // otherwise calibration is reported. For example, with two arms that are both
                    // calibrated and one not homed, the drives-not-homed message is shown.
                    if (!controller.RobotArmModels.All(item => item.IsRobotArmCalibrated && item.IsRobotArmHomed))
                    {
                        string message = controller.RobotArmModels.All(item => item.IsRobotArmCalibrated) ?
                            ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
                            ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                        ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, message);
                        return;
                    }

                    var parkStationModel = controller.ParkStationModel;
                    // A tool must be available, either mounted on some arm or as the first tool
                    // from the park station. Otherwise the no-tool dialog is shown instead of the
                    // workflow.
                    if (controller.RobotArmModels.Any(item => item.IsToolMounted) || parkStationModel.GetTools().FirstOrDefault() != null)
                    {
                        List<IMachineObjectData> positions = new List<IMachineObjectData>();
                        // A PalException while querying descriptions or objects is logged and ends
                        // Execute without a dialog. Because positions is local, a partly filled
                        // list is never passed on.
                        try
                        {
                            // Get list of visible modules with capability ITeachTarget.
                            // It's not possible to filter by module visibility directly, so have to check this afterwards.
                            foreach (var description in controller.MachineServices.DataService.GetMachineObjectDescriptionsByCapability("ITeachTarget").Where(item => (item.AccessLevel & controller.UserRole) > 0))
                            {
                                // A description is kept when its access level shares at least one
                                // bit with the current user role. Each kept description
                                // contributes all of its machine objects as targets.
                                positions.AddRange(controller.MachineServices.DataService.GetMachineObjects(MachineObjectReference.FromDescription(description.Name)));
                            }
                        }
                        catch (PalException ex)
                        {
                            logger.Error(System.Globalization.CultureInfo.InvariantCulture, "Collecting potential targets failed with message: " + ex.Message);
                            return;
                        }

                        // The workflow receives the collected targets. Its robot arm is set either
                        // below or through the selector screen.
                        var wizard = new CheckVialPositionsWorkflow(controller, positions);

                        if (controller.RobotResources.IsDualHeadRobot)
                        {
                            // On a dual-head robot the left and right arms are offered, with the
                            // left one (index 0) preselected. The selector model is handed the
                            // workflow.
                            controller.ActivateNextScreen(new RobotResourcesSelectorView(), new RobotResourcesSelectorViewModel(wizard) { SelectorItems = new[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm }, DefaultSelection = 0 });
                        }
                        else
                        {
                            // Single-arm machines skip the selection step. The default arm model
                            // is assigned before StartWorkflow is called.
                            wizard.RobotArmModel = controller.DefaultRobotArmModel;
                            controller.StartWorkflow(wizard);
                        }
                    }
                    else
                    {
                        ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolAvailableForCheckTeaching));
                    }
                }
                else
                {
                    ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
                }
            }
        }
    }
}
