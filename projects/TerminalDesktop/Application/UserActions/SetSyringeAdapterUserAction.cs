/*
 * Starts a SetSyringeAdapterWorkflow for each robot arm model that is an Lsi or Dsi arm model. It
 * uses the first arm model, and on a dual-head robot also the last one. Expert users may always
 * run it; technicians may also run it when the module is an adapter control description with no
 * child objects. Execution requires an idle machine, a left arm and no edit mode in progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.UIFramework;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    internal class SetSyringeAdapterUserAction : AbstractUserAction
    {
        public SetSyringeAdapterUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_SetSyringeAdapter, menuPath)
        {
            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }
            this.screenModel = screenModel;
        }

        public override bool IsAvailable
        {
            get
            {
                TerminalController controller = this.screenModel.Controller;
                if (controller == null)
                {
                    return false;
                }

                // adapter control may be set by the user
                if (this.screenModel.MachineObject.DescriptionName.Equals("AdapterControlDescription") && !this.screenModel.MachineObjectChildren.Any())
                {
                    // Bitwise test: any role carrying the technician bit or the expert bit passes.
                    return ((controller.UserRole & (AccessLevels.TechnicianUser | AccessLevels.ExpertUser)) > 0);
                }

                return ((controller.UserRole & AccessLevels.ExpertUser) > 0);
            }
        }

        public override bool IsExecutable
        {
            get
            {
                TerminalController controller = this.screenModel.Controller;
                if (controller == null)
                {
                    return false;
                }
                // Checks only the left arm, although Execute proceeds when either arm exists.
                return (this.screenModel.IsMachineIdle() && controller.RobotResources.HasLeftRobotArm && !this.screenModel.IsInEditMode);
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
                // The first model in RobotArmModels is treated as the left arm; First throws if
                // the sequence is empty.
                IRobotArmModel leftModel = controller.RobotArmModels.First();
                // Arm models of any other type are skipped without a message, so no workflow
                // starts for that arm.
                if (leftModel is RobotArmLsiModel || leftModel is RobotArmDsiModel)
                {
                    SetSyringeAdapterWorkflow leftWorkflow = new SetSyringeAdapterWorkflow(controller) { RobotArmModel = leftModel };
                    controller.StartWorkflow(leftWorkflow);
                }

                if (controller.RobotResources.IsDualHeadRobot)
                {
                    // On a dual-head robot the last model is taken as the right arm, and its
                    // workflow is started right after the left one.
                    IRobotArmModel rightModel = controller.RobotArmModels.Last();
                    if (rightModel is RobotArmLsiModel || rightModel is RobotArmDsiModel)
                    {
                        SetSyringeAdapterWorkflow rightWorkflow = new SetSyringeAdapterWorkflow(controller) { RobotArmModel = rightModel };
                        controller.StartWorkflow(rightWorkflow);
                    }
                }
            }
            else
            {
                // should never reach this cause of IsExecutable
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
            }
        }
    }
}
