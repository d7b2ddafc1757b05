/*
 * Teaches an eject position by starting a TeachEjectPositionWorkflow, after every arm model has
 * been reloaded and found both calibrated and homed. On a dual-head robot with more than one left,
 * right or dual arm model, the workflow is handed to a selector screen listing the left and right
 * arm resources instead of being started here. Otherwise the arm is set directly and the workflow
 * starts. On dual-head robots, execution also requires taught references on both arms. Missing
 * arms or drives that are not ready are reported through an error dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Telbezo.Palplus.Base;

using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;

using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    internal class TeachEjectPositionUserAction : AbstractUserAction
    {
        public TeachEjectPositionUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_TeachExchangePosition, menuPath)
        {
            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }

            this.screenModel = screenModel;
        }

        public override bool HasPermission(AccessLevels role)
        {
            // Bitwise test: a role passes if it carries the technician bit or the expert bit.
            return ((role & AccessLevels.TechnicianUser) | (role & AccessLevels.ExpertUser)) > 0;
        }

        public override bool IsAvailable
        {
            get
            {
                var controller = this.screenModel.Controller;

                if (controller == null)
                {
                    return false;
                }

                return this.HasPermission(controller.UserRole);
            }
        }

        public override bool IsExecutable
        {
            get
            {
                var controller = this.screenModel.Controller;

                if (controller != null)
                {
                    bool executable = true;
                    // On a dual-head robot the gate starts closed and opens only if both a left
                    // and a right model exist. For example, a left reference X of 0 keeps it
                    // closed even when the right-arm reference is set.
                    if (controller.RobotResources.IsDualHeadRobot)
                    {
                        executable = false;
                        IRobotArmModel left = controller.RobotArmModels.FirstOrDefault(model => model.IsLeftArm);
                        IRobotArmModel right = controller.RobotArmModels.FirstOrDefault(model => model.IsRightArm);

                        if (left != null && right != null)
                        {
                            // The left reference counts only when its SI X value is strictly
                            // positive.
                            executable = left.TeachingReference.QuantityX.ValueSI > 0 && right.IsTeachingReferenceRightArmSet;
                        }
                    }

                    // Single-head robots skip the reference checks, but every robot still needs a
                    // left arm, an idle machine and no edit mode in progress.
                    return this.screenModel.IsMachineIdle() && controller.RobotResources.HasLeftRobotArm && !this.screenModel.IsInEditMode
                           && executable;
                }
                else
                {
                    return false;
                }
            }
        }

        public override void Execute()
        {
            TerminalController controller = this.screenModel.Controller;
            if (controller == null)
            {
                return;
            }
            if (controller.RobotResources.HasLeftRobotArm || controller.RobotResources.HasRightRobotArm)
            {
                // Each model is reloaded and its calibration and homing flags retrieved before the
                // All check below reads those flags.
                foreach (IRobotArmModel model in controller.RobotArmModels)
                {
                    model.Reload();
                    model.RetrieveCalibrationAndHomingFlags();
                }

                // All is true for an empty sequence, so with no arm models the workflow path is
                // taken.
                if (controller.RobotArmModels.All(item => item.IsRobotArmCalibrated && item.IsRobotArmHomed))
                {
                    var workflow = new TeachEjectPositionWorkflow(controller);
                    if (controller.RobotResources.IsDualHeadRobot)
                    {
                        // Only right, left and dual arm model types are kept. ToArray evaluates
                        // the filter once for the count and the lookup.
                        var armModels = (controller.RobotArmModels.Where(item => item is RobotArmRsiModel || item is RobotArmLsiModel || item is RobotArmDsiModel)).ToArray();

                        // With more than one match, the user picks the arm; DefaultSelection 0
                        // preselects the left arm, and the workflow goes to the selector view
                        // model.
                        if (armModels.Count() > 1)
                        {
                            controller.ActivateNextScreen(new RobotResourcesSelectorView(),
                                                            new RobotResourcesSelectorViewModel(workflow) { SelectorItems = new[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm }, DefaultSelection = 0 });
                        }
                        else
                        {
                            // With exactly one match that arm is used; with none, FirstOrDefault
                            // gives null and the workflow starts with a null arm.
                            workflow.RobotArmModel = armModels.FirstOrDefault();
                            controller.StartWorkflow(workflow);
                        }
                    }
                    else
                    {
                        // A single-head robot uses the controller's default arm model without
                        // asking.
                        workflow.RobotArmModel = controller.DefaultRobotArmModel;
                        controller.StartWorkflow(workflow);
                    }
                }
                else
                {
                    // If every arm is calibrated, the failure can only be homing, so the not-homed
                    // message is shown. Otherwise the not-calibrated message is shown, even if
                    // homing is also missing.
                    string message = controller.RobotArmModels.All(item => item.IsRobotArmCalibrated)
                                         ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed)
                                         : ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                    ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, message);
                }
            }
            else
            {
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
            }
        }
    }
}
