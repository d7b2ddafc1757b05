/*
 * Builds a one-page workflow for configuring a syringe adapter on a robot arm. UpdatePages chooses
 * the page by whether RobotArmModel has been set. With an arm, it adds an adapter configuration
 * screen bound to that arm. Without one, it adds only a finish instruction page that carries no
 * arm. Start enters maintenance mode, locks the arm and opens an executor session, leaving
 * maintenance mode again and showing the busy message if the lock fails. Close ends the session,
 * releases the locks and leaves maintenance mode.
 */
using System.Globalization;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
    /// <summary>
    /// Class for the 'Set Syringe Adapter' workflow.
    /// </summary>
    public class SetSyringeAdapterWorkflow : ApplicationWorkflowBase, IAssignRobotResource
    {
        /// <summary>
        /// Null until the setter is used; the setter has to run before UpdatePages for the
        /// configuration page to appear.
        /// </summary>
        private IRobotArmModel robotArmModel = null;
        readonly CultureInfo culture = CultureInfo.CurrentCulture;
        /// <summary>
        /// Initializes a new instance of the <see cref="SetSyringeAdapterWorkflow"/> class.
        /// </summary>
        public SetSyringeAdapterWorkflow(TerminalController controller)
            : base(controller)
        {
        }

        /// <summary>
        /// Value for the robot arm model.
        /// </summary>
        public IRobotArmModel RobotArmModel
        {
            set { this.robotArmModel = value; }
        }

        /// <summary>
        /// Updates the pages for the workflow.
        /// </summary>
        protected override void UpdatePages()
        {
            // Exactly one page is added in either branch, which is why both titles are filled with
            // 1 and 1.
            if (robotArmModel != null)
            {
                // #1: Create screen showing a start position
                ConfigureAdapterControlScreenView mountSyringeAdapterView = new ConfigureAdapterControlScreenView();
                ConfigureAdapterControlScreenModel mountSyringeAdapterModel = new ConfigureAdapterControlScreenModel(this);
                mountSyringeAdapterModel.Title = string.Format(
                    culture,
                    TerminalResources.Title_WorkflowPage,
                    1, 1);
                // The configuration page is bound to the same arm that StartWorkflowInternal
                // locks.
                mountSyringeAdapterModel.RobotArmModel = robotArmModel;
                AddPage(mountSyringeAdapterView, mountSyringeAdapterModel);
            }
            else
            {
                // #1: Create final view
                InstructionScreenViewBase finalView = new InstructionScreenViewBase();
                InstructionScreenModelBase finalModel = new InstructionScreenModelBase(
                        this,
                        TerminalResources.TitleDescription_WorkflowFinish,
                        TerminalResources.StatusText_SetSyringeAdapter
                        );
                finalModel.Title = string.Format(
                    culture,
                    TerminalResources.Title_WorkflowPage,
                    1, 1);
                // The finish page is given no arm, matching this branch where none has been set.
                finalModel.RobotArmModel = null;
                AddPage(finalView, finalModel);
            }
        }

        /// <summary>
        /// Name of the workflow.
        /// </summary>
        public override string Name
        {
            get { return ("Set Syringe Adapter Workflow"); }
        }

        /// <summary>
        /// Handles the start of the workflow.
        /// </summary>
        /// <returns/>
        protected override bool StartWorkflowInternal()
        {
            TerminalController controller = Controller;
            if (controller == null)
            {
                return false;
            }

            // If maintenance mode is refused, the start fails before any lock is attempted.
            if (!controller.StartMaintenanceMode())
            {
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            if (!controller.LockRoboterResources(new[] {robotArmModel}))
            {
                // Maintenance mode is ended again here, so a start that fails at the lock does not
                // remain in maintenance mode.
                controller.EndMaintenanceMode();
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            // The session is opened only after both earlier steps have succeeded.
            controller.GetAppropriateExecutor(robotArmModel).StartSession(this.Name);
            return true;
        }

        /// <summary>
        /// Executes the close actions of the workflow.
        /// </summary>
        protected override void CloseWorkflowInternal()
        {
            // The steps run in the reverse of the start order.
            Controller.GetAppropriateExecutor(robotArmModel).EndSession();
            Controller.UnlockRoboterResources();
            Controller.EndMaintenanceMode();
        }
    }
}
