/*
 * Builds a commissioning workflow that teaches a robot arm's shutdown position, with a tool page
 * placed in front when the arm needs one. UpdatePages inspects the arm. If no tool is mounted it
 * adds a mount page; if a mounted tool is uncalibrated it adds a change page; either case sets
 * includeChangeTool. The teach page always follows, and without an arm only a finish instruction
 * page is added. NavigateNext uses includeChangeTool to hold the operator on the tool page until
 * the arm reports a mounted, calibrated tool. Start and close take and release maintenance mode, a
 * resource lock and an executor session in opposite order.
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
    /// Represents a workflow for a commissioning task which helps the service technician to teach a robot shutdown position.
    /// </summary>
    public class TeachShutdownPositionWorkflow : TeachingWorkflowBase, IAssignRobotResource
    {
        #region Fields (3)
        /// <summary>
        /// The robot arm model. 
        /// </summary>
        private IRobotArmModel robotArmModel = null;

        /// <summary>
        /// A flag which is used to determine whether to include the 
        /// change tool workflow steps.
        /// </summary>
        private bool includeChangeTool = false;
        /// <summary>
        /// Culture captured at construction and used to format the page titles.
        /// </summary>
        readonly CultureInfo culture = CultureInfo.CurrentCulture;
                                              
        #endregion Fields
                                                          
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="TeachShutdownPositionWorkflow"/> class.
        /// </summary>
        /// <param name="controller">Main controller instance of the terminal.</param>
        public TeachShutdownPositionWorkflow(TerminalController controller)
            : base(controller)
        {
            // LoweredToMinRetrHeight starts out false here, and UpdatePages clears it again
            // whenever it inserts a tool page.
            LoweredToMinRetrHeight = false;
        }

        #endregion Constructors
                              
        /// <summary>
        /// Sets the robot arm model.
        /// </summary>
        public IRobotArmModel RobotArmModel
        {
            set { this.robotArmModel = value; }
        }

        #region Methods (8)
                                                    
        /// <summary>
        /// Updates the pages for the workflow.
        /// </summary>
        protected override void UpdatePages()
        {
            // Reset on each rebuild so that a tool page from an earlier build cannot make
            // NavigateNext treat page 0 as a tool page.
            this.includeChangeTool = false;

            if (robotArmModel != null)
            {
                // Worked cases: no tool mounted gives pages [mount, teach]; a mounted but
                // uncalibrated tool gives [change, teach]; a calibrated tool gives [teach] only.
                if (robotArmModel.IsToolMounted == false)
                {
                    this.includeChangeTool = true;
                    
                    ChangeToolOrSyringeScreenView mountGripperView = new ChangeToolOrSyringeScreenView();
                    ChangeToolOrSyringeScreenModel mountGripperModel = new ChangeToolOrSyringeScreenModel(this, TerminalResources.StatusText_ChangeTool, TerminalResources.TitleDescription_MountTool);
                    // The mount page uses MoveToHome off and activity Mount; the change page below
                    // differs only in activity Change and its description text.
                    mountGripperModel.MoveToHome = false;
                    mountGripperModel.Activity = MountUnmountTool.Mount;
                    // The title is the teach-shutdown description passed as a format string with
                    // no arguments, not the page-count title used on the teach page.
                    mountGripperModel.Title = string.Format(
                        culture,
                        TerminalResources.TitleDescription_TeachShutdownPosition);
                    mountGripperModel.RobotArmModel = robotArmModel;
                    AddPage(mountGripperView, mountGripperModel);

                    LoweredToMinRetrHeight = false;
                }
                else if (!robotArmModel.IsMountedToolCalibrated)
                {
                    this.includeChangeTool = true;

                    ChangeToolOrSyringeScreenView changeToolView = new ChangeToolOrSyringeScreenView();
                    ChangeToolOrSyringeScreenModel changeToolModel = new ChangeToolOrSyringeScreenModel(this, TerminalResources.StatusText_ChangeTool, TerminalResources.TitleDescription_ChangeTool);
                    changeToolModel.MoveToHome = false;
                    changeToolModel.Activity = MountUnmountTool.Change;
                    changeToolModel.Title = string.Format(
                        culture,
                        TerminalResources.TitleDescription_TeachShutdownPosition);
                    changeToolModel.RobotArmModel = robotArmModel;
                    AddPage(changeToolView, changeToolModel);

                    // Both tool-page branches clear this flag after adding their page.
                    LoweredToMinRetrHeight = false;
                }

                // #1: Create screen showing a start position
                TeachRobotPositionScreenView teachView = new TeachRobotPositionScreenView();
                // The teach page is added last, so it follows any tool page; its title still says
                // page 1 of 1 even when a tool page precedes it.
                TeachRobotPositionScreenModel teachModel = new TeachRobotPositionScreenModel(this,
                    this.robotArmModel, TeachRobotPositionScreenModel.TeachPositions.ShutdownPosition);
                teachModel.Title = string.Format(
                    culture,
                    TerminalResources.Title_WorkflowPage,
                    1, 1);
                teachModel.TitleDescription = TerminalResources.TitleDescription_TeachShutdownPosition;
                AddPage(teachView, teachModel);
            }
            else
            {
                // #1: Create final view
                InstructionScreenViewBase finalView = new InstructionScreenViewBase();
                // With no arm set, the workflow consists only of this finish page, which carries
                // no arm.
                InstructionScreenModelBase finalModel = new InstructionScreenModelBase(
                        this,
                        TerminalResources.TitleDescription_TeachWorkflowFinish,
                        TerminalResources.StatusText_TeachModules
                        );
                finalModel.Title = string.Format(
                    culture,
                    TerminalResources.Title_WorkflowPage,
                    1, 1);
                finalModel.RobotArmModel = null;
                AddPage(finalView, finalModel);
            }
        }

        /// <summary>
        /// Activates the next page in the dialog flow.
        /// </summary>
        /// <returns>Returns NavigateAction structure.</returns>
        public override NavigateAction NavigateNext()
        {
            // When no further page can be activated, the workflow is left instead of advancing.
            if (this.CanActivateNextPage)
            {
                // On the tool page, the index advances only once the arm reports a tool that is
                // both mounted and calibrated. Example: after mounting an uncalibrated tool, the
                // index stays 0 and the same page is returned again.
                if (this.includeChangeTool && ActivePageIndex == 0)
                {
                    if ((robotArmModel.IsToolMounted == true) && (robotArmModel.IsMountedToolCalibrated == true))
                    {
                        ActivePageIndex++;
                    }
                }
                else
                {
                    // With no tool page, or beyond page 0, navigation simply moves one page
                    // forward.
                    ActivePageIndex++;
                }
                // Navigates to whatever page is now active, which may be the unchanged tool page.
                return NavigateAction.NavigateTo(ActivePage, ActiveView);
            }
            else
            {
                return NavigateAction.LeaveWorkflow;
            }
        }

        /// <summary>
        /// Name of the workflow.
        /// </summary>
        public override string Name
        {
            get { return "Teach Shutdown Position Workflow"; }
        }
                
        /// <summary>
        /// Performes all the actions needed to start the workflow needed
        /// to teach shutdown position of the robot arm.
        /// </summary>
        protected override bool StartWorkflowInternal()
        {
            TerminalController controller = Controller;
            if (controller == null)
            {
                return false;
            }

            // If maintenance mode is refused, the start fails before any lock is taken.
            if (!controller.StartMaintenanceMode())
            {
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            // A failed lock ends maintenance mode again before the busy message is shown, so a
            // refused start does not remain in maintenance mode.
            if (!controller.LockRoboterResources(new[] { robotArmModel }))
            {
                controller.EndMaintenanceMode();
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            // The session is opened only after maintenance mode and the lock are both in place.
            controller.GetAppropriateExecutor(robotArmModel).StartSession(this.Name);
            return true;
        }

        /// <summary>
        /// Performes all the actions needed to end the workflow needed
        /// to teach shutdown position of the robot arm.
        /// </summary>
        protected override void CloseWorkflowInternal()
        {
            // Close releases everything in the reverse of the start order: session, locks, then
            // maintenance mode.
            Controller.GetAppropriateExecutor(robotArmModel).EndSession();
            Controller.UnlockRoboterResources();
            Controller.EndMaintenanceMode();
        }

        #endregion Methods
    }
}
