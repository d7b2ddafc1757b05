using System.Globalization;
using System.Linq;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
    /// <summary>
    /// Class for the 'Change tool' workflow. 
    /// </summary>
    public class ChangeToolManuallyWorkflow : ApplicationWorkflowBase, IAssignRobotResource
    {
        /// <summary>
        /// The first page plus the optional tool parameter page; the title says "/2" even when only
        /// one page exists.
        /// </summary>
        private const int totalPageCount = 2;
        private IRobotArmModel robotArmModel;
        private bool isCommissioningTask;
        readonly CultureInfo culture = CultureInfo.CurrentCulture;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeToolManuallyWorkflow"/> class.
        /// </summary>
        public ChangeToolManuallyWorkflow(TerminalController controller)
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
        /// Flag telling whether the workflow is called as part of commissioning or not 
        /// </summary>
        public bool IsCommissioningTask
        {
            get { return isCommissioningTask; }
            set { this.isCommissioningTask = value; }
        }

        /// <summary>
        /// Holds the arm's X-axis limit setting from before the workflow so it can be restored on
        /// close; it is only written when limits are switched off.
        /// </summary>
        private bool checkXAxisLimits = true;

        /// <summary>
        /// Updates the pages for the workflow.
        /// </summary>
        protected override void UpdatePages()
        {
            // #1: Create screen showing a start position (MountTool or ChangeTool dialog)
            ChangeToolOrSyringeScreenView changeToolView = new ChangeToolOrSyringeScreenView();
            // Text depends on whether a tool is already mounted (change) or not (mount), read when
            // the pages are built.
            ChangeToolOrSyringeScreenModel changeToolModel = new ChangeToolOrSyringeScreenModel(this, TerminalResources.StatusText_ChangeTool, (robotArmModel.IsToolMounted)?TerminalResources.TitleDescription_ChangeTool:TerminalResources.TitleDescription_MountTool);
            changeToolModel.Title = string.Format(
                culture,
                TerminalResources.Title_WorkflowPage,
                PageCount + 1, totalPageCount);
            changeToolModel.RobotArmModel = robotArmModel;
            AddPage(changeToolView, changeToolModel);
        }

        /// <summary>
        /// Name of the workflow.
        /// </summary>
        public override string Name
        {
            get { return "Change Tool Manually Workflow"; }
        }

        /// <summary>
        /// Creates the following pages based on the users selection.
        /// </summary>
        public override NavigateAction NavigateNext()
        {
            // The parameter page is rebuilt when leaving the first page, because the mounted tool
            // may have changed there.
            if (ActivePageIndex == 0 && robotArmModel is RobotArmRsiModel) // Only for RSI
            {
                CreateFollowingPages();
            }
            return base.NavigateNext();
        }

        /// <summary>
        /// Starts the workflow.
        /// </summary>
        /// <returns/>
        protected override bool StartWorkflowInternal()
        {
            TerminalController controller = Controller;
            // Only RSI arms can run this workflow; any other arm, or an unassigned one, makes the
            // start fail without a message.
            if (controller != null && robotArmModel != null && (robotArmModel is RobotArmRsiModel))
            {
                if (!controller.StartMaintenanceMode())
                {
                    ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                    return false;
                }

                if (!controller.LockRoboterResources(new[] { robotArmModel }))
                {
                    controller.EndMaintenanceMode();
                    ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                    return false;
                }

                // During commissioning collision avoidance is overruled; it is always reset to
                // false on close.
                controller.CollisionAvoidanceOverruled = isCommissioningTask;
                if (isCommissioningTask && robotArmModel.IsRightArm)
                {
                    // Remember the current setting before turning X-axis limit checks off for the
                    // right arm.
                    checkXAxisLimits = robotArmModel.CheckXAxisLimits;
                    robotArmModel.CheckXAxisLimits = false;
                }

                controller.GetAppropriateExecutor(robotArmModel).StartSession(this.Name);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Executes the workflow end actions.
        /// </summary>
        protected override void CloseWorkflowInternal()
        {
            TerminalController controller = Controller;
            // The finally block restores the X-axis limits and collision avoidance even if ending
            // the session or the plausibility checks throw.
            try
            {
                controller.GetAppropriateExecutor(robotArmModel).EndSession();
                controller.UnlockRoboterResources();
                controller.EndMaintenanceMode();
                // Runs after maintenance mode ends, so the checks see the tool state left by the
                // change.
                controller.MachineServices.ExecutionService.ExecutePlausibilityChecks();
            }
            finally
            {
                // Same condition as at start, so only a value that was actually saved is written
                // back.
                if (robotArmModel.IsRightArm && isCommissioningTask)  // restore limits if checking them was deactivated
                {
                    robotArmModel.CheckXAxisLimits = checkXAxisLimits;
                }

                controller.CollisionAvoidanceOverruled = false;
            }
        }

        /// <summary>
        /// Creates the following pages based on the users selection.
        /// </summary>
        private void CreateFollowingPages()
        {
            SetToolParameterScreenModel model = GetPages().FirstOrDefault(p => p is SetToolParameterScreenModel) 
                as SetToolParameterScreenModel;
            if (model != null)
            {
                //Tool has still to be set before robot starts to mount the new tool.
                if (robotArmModel.IsToolMounted)
                {
                    // Refresh the existing page with the tool now mounted.
                    model.Tool = robotArmModel.MountedTool;
                }
                else
                {
                    // No tool is mounted any more, so the parameter page at index 1 is dropped.
                    RemovePage(1);
                }
                
            }
            else
            {
                //Add page to set the tool parameters.
                if (robotArmModel.IsToolMounted)
                {
                    SetToolParameterScreenView setToolParameterView = new SetToolParameterScreenView();
                    SetToolParameterScreenModel addedModel = new SetToolParameterScreenModel(
                        this,
                        TerminalResources.StatusText_ChangeTool,
                        robotArmModel.MountedTool,
                        true)
                    {
                        Title = string.Format(culture,
                            TerminalResources.Title_WorkflowPage,
                            PageCount + 1, totalPageCount),
                        RobotArmModel = robotArmModel,
                    };
                    AddPage(setToolParameterView, addedModel);
                }
            }
        }
    }
}
