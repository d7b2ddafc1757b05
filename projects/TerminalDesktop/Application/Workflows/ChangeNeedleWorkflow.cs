/*
 * Walks the operator through a needle change on one robot arm as a sequence of wizard pages, and
 * keeps the arm reserved while this happens. UpdatePages picks the page list by the arm model's
 * type and numbers each page against a precomputed total. StartWorkflowInternal enters maintenance
 * mode, locks the arm and opens an executor session. CloseWorkflowInternal releases these in
 * reverse. The arm must be assigned through RobotArmModel before pages are built or the workflow
 * starts, since both steps read it.
 */
using System;
using System.Globalization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
    /// <summary>
    /// Provides a specific workflow for Needle Change
    /// </summary>
    public class ChangeNeedleWorkflow : ApplicationWorkflowBase, IAssignRobotResource
    {
        #region Fields

        /// <summary>
        /// Tool whose needle is changed; the constructor requires it to be non-null. It is compared
        /// with the arm's mounted tool and handed to the remount and needle-type pages.
        /// </summary>
        private readonly IMachineObjectData tool;
        /// <summary>
        /// Culture for page titles and instruction text, captured once when the workflow is
        /// created.
        /// </summary>
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;

        /// <summary>
        /// Write-only through RobotArmModel and null until assigned. Its runtime type chooses the
        /// page branch, and it is the resource that gets locked and the key used to pick the
        /// executor.
        /// </summary>
        private IRobotArmModel robotArmModel;
        /// <summary>
        /// Total shown in every page title; set once per branch in UpdatePages before the first
        /// title is formatted.
        /// </summary>
        private int totalPageCount;

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the ChangeNeedleWorkflow class
        /// </summary>
        /// <param name="controller">Provides all required application objects</param>
        /// <param name="tool">Contains information about the mounted tool</param>
        public ChangeNeedleWorkflow(TerminalController controller, IMachineObjectData tool)
            : base(controller)
        {
            // The base constructor has already run with this controller by the time this check
            // throws ArgumentNullException.
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }

            if (tool == null)
            {
                throw new ArgumentNullException("tool");
            }

            // Only the tool is kept here; the controller is reached through the inherited
            // Controller property.
            this.tool = tool;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Sets the robot arm.
        /// </summary>
        /// <value>The robot arm.</value>
        public IRobotArmModel RobotArmModel
        {
            // There is no getter, so callers cannot read the arm back; assign it before
            // UpdatePages or StartWorkflowInternal run.
            set { robotArmModel = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the pages in order with AddPage, one per step. An RTC arm gets 5 or 6 pages and
        /// an RSI arm gets 6. Any other arm type, or a null arm, matches neither branch, so no page
        /// is added and totalPageCount keeps its old value. Each title is formatted from PageCount
        /// + 1 before its AddPage call, so totalPageCount must equal the number of AddPage calls in
        /// the branch taken.
        /// </summary>
        protected override void UpdatePages()
        {
            TerminalController controller = this.Controller;
            IllustratedInstructionScreenModel model;

            if (robotArmModel is RobotArmRtcModel)
            {
                // An unmount page is needed only when this very tool is on the arm. The references
                // are compared with Equals, so a different mounted tool, or no tool, skips it.
                if ((robotArmModel.IsToolMounted == true) && 
                    (robotArmModel.MountedTool.GetReference().Equals(tool.GetReference())))
                {
                    // Six AddPage calls follow in this case: unmount, remove needle, fix needle,
                    // remount, needle type and finish.
                    totalPageCount = 6;

                    var unmountToolScreen = new ChangeToolScreenView();
                    ChangeToolScreenModel unmountToolModel = new ChangeToolScreenModel(TerminalResources.StatusText_ChangeNeedle);
                    unmountToolModel.Title = string.Format(this.culture, TerminalResources.Title_WorkflowPage, (PageCount + 1), totalPageCount);
                    unmountToolModel.TitleDescription = TerminalResources.TitleDescription_UnmountTool;
                    // The park instruction includes the arm's own name through InfoText_ParkTool.
                    unmountToolModel.InstructionText = string.Format(this.culture, TerminalResources.InfoText_ParkTool, robotArmModel.GetRobotArm().Name);
                    // A null Tool marks this page as removing the tool, in contrast to the remount
                    // page below, which passes the workflow's tool.
                    unmountToolModel.Tool = null;
                    unmountToolModel.RobotArmModel = robotArmModel;
                    unmountToolModel.NextNavigation = ChangeToolScreenModel.WorkflowNavigation.Next;
                    unmountToolModel.Workflow = this;
                    this.AddPage(unmountToolScreen, unmountToolModel);
                }
                else
                {
                    // Without the unmount page, five pages remain; the remove-needle page then
                    // carries page number 1 of 5.
                    totalPageCount = 5;
                }

                var ilScreen = new IllustratedInstructionScreenView();
                model = new IllustratedInstructionScreenModel(
                    this, 
                    TerminalResources.StatusText_ChangeNeedle, 
                    TerminalResources.TitleDescription_ReplaceNeedle);

                model.RobotArmModel = robotArmModel;
                // Page number PageCount + 1 is read before AddPage. For example, with the unmount
                // page already added, this title reads as page 2 of 6.
                model.Title = string.Format(this.culture, TerminalResources.Title_WorkflowPage, (PageCount + 1), totalPageCount);
                model.InfoText = TerminalResources.InfoText_RemoveNeedle;
                // The illustration is looked up by name through the controller's ImageLocator.
                model.Illustration = controller.ImageLocator.GetImageByName("RemoveNeedle");
                this.AddPage(ilScreen, model);

                var ilScreen2 = new IllustratedInstructionScreenView();
                model = new IllustratedInstructionScreenModel(
                    this, 
                    TerminalResources.StatusText_ChangeNeedle,
                    TerminalResources.TitleDescription_ReplaceNeedle);

                model.RobotArmModel = robotArmModel;
                model.Title = string.Format(this.culture, TerminalResources.Title_WorkflowPage, (PageCount + 1), totalPageCount);
                model.InfoText = TerminalResources.InfoText_FixNeedle;
                model.Illustration = controller.ImageLocator.GetImageByName("ReplaceNeedle");
                this.AddPage(ilScreen2, model);

                // The remount page receives the workflow's tool, so the arm picks up the same tool
                // that was handled above.
                var unmountToolScreen3 = new ChangeToolScreenView();
                ChangeToolScreenModel mountToolModel = new ChangeToolScreenModel(TerminalResources.StatusText_ChangeNeedle);
                mountToolModel.Title = string.Format(this.culture, TerminalResources.Title_WorkflowPage, (PageCount + 1), totalPageCount);
                mountToolModel.TitleDescription = TerminalResources.TitleDescription_MountTool;
                mountToolModel.InstructionText = TerminalResources.InfoText_ReMountTool;
                mountToolModel.Tool = tool;
                mountToolModel.RobotArmModel = robotArmModel;
                mountToolModel.NextNavigation = ChangeToolScreenModel.WorkflowNavigation.Next;
                mountToolModel.Workflow = this;
                this.AddPage(unmountToolScreen3, mountToolModel);

                // Needle-type page. It gets the tool and the arm so the new needle type can be
                // applied to this tool.
                var ScreenView = new SetNeedleTypeScreenView();
                var screenModel = new SetNeedleTypeScreenModel(this, TerminalResources.StatusText_ChangeNeedle);
                screenModel.RobotArmModel = this.robotArmModel;
                screenModel.Tool = this.tool;
                screenModel.Title = string.Format(this.culture, TerminalResources.Title_WorkflowPage, (this.PageCount + 1), this.totalPageCount);
                this.AddPage(ScreenView, screenModel);
                
                // The plain finish page closes the sequence; its number equals totalPageCount.
                var lastScreen = new InstructionScreenViewBase();
                var lastModel = new InstructionScreenModelBase(this, 
                                            TerminalResources.TitleDescription_WorkflowFinish, 
                                            TerminalResources.StatusText_ChangeNeedle);

                lastModel.Title = string.Format(this.culture, TerminalResources.Title_WorkflowPage, (PageCount + 1), totalPageCount);
                lastModel.RobotArmModel = this.robotArmModel;
                this.AddPage(lastScreen, lastModel);
            }
            else if (robotArmModel is RobotArmRsiModel)
            {
                // An RSI arm always starts with an unmount page, whatever tool is mounted, so its
                // count is fixed at six.
                totalPageCount = 6;

                var toolScreen1 = new MountUnmountToolRsiScreenView();
                // The unmount and mount steps use the RSI-specific screen, which takes its
                // direction from the MountUnmountTool value rather than from a Tool property.
                var screenModel = new MountUnmountToolRsiScreenModel(this, MountUnmountTool.Unmount);
                screenModel.Title = string.Format(this.culture, TerminalResources.Title_WorkflowPage, (PageCount + 1), totalPageCount);
                screenModel.RobotArmModel = this.robotArmModel;
                this.AddPage(toolScreen1, screenModel);

                var ilScreen = new IllustratedInstructionScreenView();
                model = new IllustratedInstructionScreenModel(
                    this, 
                    TerminalResources.StatusText_ChangeNeedle, 
                    TerminalResources.TitleDescription_ReplaceNeedle);

                model.RobotArmModel = robotArmModel;
                model.Title = string.Format(this.culture, TerminalResources.Title_WorkflowPage, (PageCount + 1), totalPageCount);
                model.InfoText = TerminalResources.InfoText_RemoveNeedle;
                model.Illustration = controller.ImageLocator.GetImageByName("RemoveNeedle");
                this.AddPage(ilScreen, model);

                var ilScreen2 = new IllustratedInstructionScreenView();
                model = new IllustratedInstructionScreenModel(
                    this, 
                    TerminalResources.StatusText_ChangeNeedle,
                    TerminalResources.TitleDescription_ReplaceNeedle);

                model.RobotArmModel = robotArmModel;
                model.Title = string.Format(this.culture, TerminalResources.Title_WorkflowPage, (PageCount + 1), totalPageCount);
                model.InfoText = TerminalResources.InfoText_FixNeedle;
                model.Illustration = controller.ImageLocator.GetImageByName("ReplaceNeedle");
                this.AddPage(ilScreen2, model);

                var toolScreen2 = new MountUnmountToolRsiScreenView();
                // screenModel is reused for the mount page; the unmount page already holds its own
                // instance.
                screenModel = new MountUnmountToolRsiScreenModel(this, MountUnmountTool.Mount);
                screenModel.Title = string.Format(this.culture, TerminalResources.Title_WorkflowPage, (PageCount + 1), totalPageCount);
                screenModel.RobotArmModel = this.robotArmModel;
                this.AddPage(toolScreen2, screenModel);

                // As in the RTC branch, the needle-type and finish pages follow the remount step.
                var ScreenView = new SetNeedleTypeScreenView();
                var screenModel2 = new SetNeedleTypeScreenModel(this, TerminalResources.StatusText_ChangeNeedle);
                screenModel2.RobotArmModel = this.robotArmModel;
                screenModel2.Tool = this.tool;
                screenModel2.Title = string.Format(this.culture, TerminalResources.Title_WorkflowPage, (this.PageCount + 1), this.totalPageCount);
                this.AddPage(ScreenView, screenModel2);
                
                var lastScreen = new InstructionScreenViewBase();
                var lastModel = new InstructionScreenModelBase(this, 
                                            TerminalResources.TitleDescription_WorkflowFinish, 
                                            TerminalResources.StatusText_ChangeNeedle);
                
                lastModel.Title = string.Format(this.culture, TerminalResources.Title_WorkflowPage, (PageCount + 1), totalPageCount);
                lastModel.RobotArmModel = this.robotArmModel;
                this.AddPage(lastScreen, lastModel);
            }
        }

        /// <summary>
        /// Passes straight to the base class; no needle-specific navigation rule is added here.
        /// </summary>
        public override NavigateAction NavigateNext()
        {
            return base.NavigateNext();
        }

        /// <summary>
        /// Passes straight to the base class.
        /// </summary>
        public override NavigateAction NavigatePrevious()
        {
            return base.NavigatePrevious();
        }

        /// <summary>
        /// Gets the name of the workflow
        /// </summary>
        /// <value>The name of the workflow</value>
        public override string Name
        {
            // Also serves as the session name passed to the executor in StartWorkflowInternal.
            get { return "Change Needle Workflow"; }
        }

        /// <summary>
        /// Starts the Needle Change Workflow
        /// </summary>
        /// <returns>True if the needle change workflow has started successfully, otherwise false</returns>
        protected override bool StartWorkflowInternal()
        {
            // Returns false at the first failed step and undoes only what already succeeded, so
            // nothing stays held on failure.
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return false;
            }

            // If maintenance mode cannot be entered, the operator sees the robot-busy message and
            // nothing needs to be undone.
            if (!controller.StartMaintenanceMode())
            {
                ScreenHelper.ShowInfoDialog(
                    controller.TerminalShell, 
                    controller.DefaultDialogTitle, 
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy, new object[0]));
                return false;
            }

            // Locks only this workflow's arm, so robotArmModel must already be assigned.
            if (!controller.LockRoboterResources(new IRobotArmModel[] { this.robotArmModel }))
            {
                // Maintenance mode is left again before the busy message, so a failed lock does
                // not leave the terminal in maintenance mode.
                controller.EndMaintenanceMode();
                ScreenHelper.ShowInfoDialog(
                    controller.TerminalShell,
                    controller.DefaultDialogTitle,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy, new object[0]));
                return false;
            }
            // The executor is chosen for this arm. The session opens only after both maintenance
            // mode and the lock succeed.
            var executor = controller.GetAppropriateExecutor(this.robotArmModel);
            executor.StartSession(Name);
            return true;
        }

        /// <summary>
        /// Closes the Needle Change workflow.
        /// </summary>
        protected override void CloseWorkflowInternal()
        {
            // Tear-down runs in the reverse order of the start: the session ends, then the lock is
            // released, then maintenance mode ends. It uses the same arm to get the matching
            // executor.
            var executor = this.Controller.GetAppropriateExecutor(this.robotArmModel);
            executor.EndSession();
            
            this.Controller.UnlockRoboterResources();
            this.Controller.EndMaintenanceMode();
        }
        #endregion
    }
}
