/*
 * Runs a one-page teaching workflow for the standby position of a robot arm, which is assigned
 * beforehand through the write-only RobotArmModel property. With an arm it shows the standby teach
 * screen; without one it shows a finish page. Starting enters maintenance mode, locks the arm and
 * opens an executor session under the workflow name. Closing ends the session, unlocks the arm and
 * leaves maintenance mode.
 */
using System.Globalization;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
    public class TeachStandbyPositionWorkflow : TeachingWorkflowBase, IAssignRobotResource
    {
        private IRobotArmModel robotArmModel;
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;

        public TeachStandbyPositionWorkflow(TerminalController controller) : base(controller)
        {
            LoweredToMinRetrHeight = false;
        }

        public IRobotArmModel RobotArmModel
        {
            set { robotArmModel = value; }
        }

        protected override void UpdatePages()
        {
            // With no arm assigned, only the finish page is added. The early return means the
            // teach page and the finish page never appear together.
            if (robotArmModel != null)
            {
                var teachView = new TeachStandbyPositionScreenView();
                var teachModel = new TeachStandbyPositionScreenModel(this, robotArmModel)
                {
                    Title = string.Format(culture, TerminalResources.Title_WorkflowPage, 1, 1)
                };
                AddPage(teachView, teachModel);
                return;
            }
            // Set terminal to ok status.
            var exchangeCompletedView = new InstructionScreenViewBase();
            var exchangeCompletedModel = new InstructionScreenModelBase(this, TerminalResources.TitleDescription_TeachWorkflowFinish, TerminalResources.StatusText_TeachModules)
            {
                Title = string.Format(culture, TerminalResources.Title_WorkflowPage, 1, 1),
                RobotArmModel = null
            };
            AddPage(exchangeCompletedView, exchangeCompletedModel);
        }

        public override string Name
        {
            get { return "Teach Standby Position Workflow"; }
        }

        protected override bool StartWorkflowInternal()
        {
            TerminalController controller = Controller;
            if (controller == null)
            {
                return false;
            }

            if (!controller.StartMaintenanceMode())
            {
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }
            // On a failed lock, maintenance mode is ended again before the busy message, which
            // undoes the earlier step.
            if (!controller.LockRoboterResources(new[] { robotArmModel }))
            {
                controller.EndMaintenanceMode();
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            // The session is named after the workflow and opened on the executor chosen for this
            // arm. CloseWorkflowInternal ends it on the executor looked up for the same arm.
            var exec = controller.GetAppropriateExecutor(robotArmModel);
            exec.StartSession(Name);
            return true;
        }

        protected override void CloseWorkflowInternal()
        {
            TerminalController controller = Controller;
            // The steps run in reverse order of the start. There is no try/finally here, so an
            // exception in one step skips the later ones.
            controller.GetAppropriateExecutor(robotArmModel).EndSession();
            controller.UnlockRoboterResources();
            controller.EndMaintenanceMode();
        }
    }
}
