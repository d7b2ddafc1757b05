/*
 * Walks the operator through replacing a syringe plunger on one robot arm as a sequence of wizard
 * pages, with the arm reserved for the duration. UpdatePages chooses the pages by the arm model's
 * type and numbers them against a precomputed total. StartWorkflowInternal enters maintenance
 * mode, locks the arm, pushes smart-syringe data for the tool and opens an executor session.
 * CloseWorkflowInternal asks the maintenance service to record the plunger replacement only if the
 * last page is active, then releases everything. RobotArmModel must be assigned before pages are
 * built or the workflow starts.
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
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
    /// <summary>
    /// Provides a specific workflow for Plunger Change
    /// </summary>
    public class ChangePlungerWorkflow : ApplicationWorkflowBase, IAssignRobotResource
    {
        #region Fields

        /// <summary>
        /// Tool whose plunger is replaced; the constructor requires it to be non-null. Its ObjectId
        /// is sent to the maintenance service both at start and at close.
        /// </summary>
        private readonly IMachineObjectData tool;
        /// <summary>
        /// Culture for page titles and instruction text, captured when the workflow is created.
        /// </summary>
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;
        /// <summary>
        /// One NLog logger shared by all instances; it records a failed plunger replacement at
        /// close.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(ChangePlungerWorkflow).FullName);

        /// <summary>
        /// Write-only through RobotArmModel and null until assigned. Its runtime type selects the
        /// page branch, and it is locked and used to pick the executor.
        /// </summary>
        private IRobotArmModel robotArmModel;
        /// <summary>
        /// Page total for the titles. CloseWorkflowInternal also uses it to tell whether the last
        /// page is active, so it must match the number of pages added.
        /// </summary>
        private int totalPageCount;

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the ChangePlungerWorkflow class
        /// </summary>
        /// <param name="controller">Provides all required application objects</param>
        /// <param name="tool">Contains information about the mounted tool</param>
        public ChangePlungerWorkflow(TerminalController controller, IMachineObjectData tool)
            : base(controller)
        {
            // The base constructor has already received the controller when this throws
            // ArgumentNullException.
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }

            if (tool == null)
            {
                throw new ArgumentNullException("tool");
            }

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
            // Setter only; assign it before UpdatePages, StartWorkflowInternal or
            // CloseWorkflowInternal run.
            set { robotArmModel = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Builds the pages in order with AddPage. An RTC arm gets 4 or 5 pages and an RSI arm gets
        /// 5. Any other type, or a null arm, adds no pages and leaves totalPageCount unchanged.
        /// Titles are formatted from PageCount + 1 before each AddPage call, so totalPageCount must
        /// equal the branch's AddPage count; the last-page check at close depends on that.
        /// </summary>
        protected override void UpdatePages()
        {
            TerminalController controller = this.Controller;
            IllustratedInstructionScreenModel model;

            if (robotArmModel is RobotArmRtcModel)
            {
                // The unmount page is added only when the mounted tool is this workflow's tool,
                // matched by reference with Equals.
                if ((robotArmModel.IsToolMounted == true) && 
                    (robotArmModel.MountedTool.GetReference().Equals(tool.GetReference())))
                {
                    // Five pages follow: unmount, remove plunger, insert plunger, remount and
                    // finish.
                    totalPageCount = 5;

                    var changeToolScreen1 = new ChangeToolScreenView();
                    var changeToolModel = new ChangeToolScreenModel(TerminalResources.StatusText_ChangePlunger);
                    changeToolModel.Title = string.Format(this.culture, TerminalResources.Title_WorkflowPage, (PageCount + 1), totalPageCount);
                    changeToolModel.TitleDescription = TerminalResources.TitleDescription_UnmountTool;
                    changeToolModel.InstructionText = string.Format(this.culture, TerminalResources.InfoText_ParkTool, robotArmModel.GetRobotArm().Name);
                    // A null Tool makes this a remove-tool page; the remount page later passes the
                    // real tool.
                    changeToolModel.Tool = null;
                    changeToolModel.RobotArmModel = robotArmModel;
                    changeToolModel.NextNavigation = ChangeToolScreenModel.WorkflowNavigation.Next;
                    changeToolModel.Workflow = this;
                    this.AddPage(changeToolScreen1, changeToolModel);
                }
                else
                {
                    // Without the unmount page there are four pages, so the finish page has
                    // zero-based index 3, which is the index the close check compares against.
                    totalPageCount = 4;
                }

                var ilScreen = new IllustratedInstructionScreenView();
                model = new IllustratedInstructionScreenModel(
                    this, 
                    TerminalResources.StatusText_ChangePlunger, 
                    TerminalResources.TitleDescription_RemovePlunger);

                model.RobotArmModel = robotArmModel;
                // The title reads PageCount + 1 before AddPage; after the optional unmount page
                // this is page 2 of 5, otherwise page 1 of 4.
                model.Title = string.Format(this.culture, TerminalResources.Title_WorkflowPage, (PageCount + 1), totalPageCount);
                model.InfoText = TerminalResources.InfoText_RemovePlunger;
                model.Illustration = controller.ImageLocator.GetImageByName("RemovePlunger");
                this.AddPage(ilScreen, model);

                var ilScreen2 = new IllustratedInstructionScreenView();
                model = new IllustratedInstructionScreenModel(
                    this, 
                    TerminalResources.StatusText_ChangePlunger,
                    TerminalResources.TitleDescription_InsertPlunger);

                model.RobotArmModel = robotArmModel;
                model.Title = string.Format(this.culture, TerminalResources.Title_WorkflowPage, (PageCount + 1), totalPageCount);
                model.InfoText = TerminalResources.InfoText_InsertPlunger;
                model.Illustration = controller.ImageLocator.GetImageByName("InsertPlunger");
                this.AddPage(ilScreen2, model);

                var changeToolScreen2 = new ChangeToolScreenView();
                var changeToolModel2 = new ChangeToolScreenModel(TerminalResources.StatusText_ChangePlunger);
                changeToolModel2.Title = string.Format(this.culture, TerminalResources.Title_WorkflowPage, (PageCount + 1), totalPageCount);
                changeToolModel2.TitleDescription = TerminalResources.TitleDescription_MountTool;
                // Unlike the needle workflow, the remount text here is the pick-tool instruction,
                // and the page carries this tool so the arm picks it up again.
                changeToolModel2.InstructionText = TerminalResources.InfoText_PickTool;
                changeToolModel2.Tool = tool;
                changeToolModel2.RobotArmModel = robotArmModel;
                changeToolModel2.NextNavigation = ChangeToolScreenModel.WorkflowNavigation.Next;
                changeToolModel2.Workflow = this;
                this.AddPage(changeToolScreen2, changeToolModel2);

                var lastScreen = new InstructionScreenViewBase();
                // The finish page uses a plunger-specific model that also receives the tool,
                // unlike the plain finish model used for the other pages' layout.
                var finishModel = new FinishChangePlungerScreenModel(this, 
                                            TerminalResources.TitleDescription_WorkflowFinish, 
                                            TerminalResources.StatusText_ChangePlunger);
                
                finishModel.Title = string.Format(this.culture, TerminalResources.Title_WorkflowPage, (PageCount + 1), totalPageCount);
                finishModel.Tool = tool;
                finishModel.RobotArmModel = this.robotArmModel;
                this.AddPage(lastScreen, finishModel);
            }
            else if (robotArmModel is RobotArmRsiModel)
            {
                // An RSI arm always gets both unmount and mount pages, so the total is fixed at
                // five and the last index is 4.
                totalPageCount = 5;

                var toolScreen1 = new MountUnmountToolRsiScreenView();
                // The RSI screen takes the direction from MountUnmountTool; the same view type
                // serves unmount here and mount below.
                var screenModel = new MountUnmountToolRsiScreenModel(this, MountUnmountTool.Unmount);
                screenModel.Title = string.Format(this.culture, TerminalResources.Title_WorkflowPage, (PageCount + 1), totalPageCount);
                screenModel.RobotArmModel = this.robotArmModel;
                this.AddPage(toolScreen1, screenModel);

                var ilScreen = new IllustratedInstructionScreenView();
                model = new IllustratedInstructionScreenModel(
                    this, 
                    TerminalResources.StatusText_ChangePlunger, 
                    TerminalResources.TitleDescription_RemovePlunger);

                model.RobotArmModel = robotArmModel;
                model.Title = string.Format(this.culture, TerminalResources.Title_WorkflowPage, (PageCount + 1), totalPageCount);
                model.InfoText = TerminalResources.InfoText_RemovePlunger;
                model.Illustration = controller.ImageLocator.GetImageByName("RemovePlunger");
                this.AddPage(ilScreen, model);

                var ilScreen2 = new IllustratedInstructionScreenView();
                model = new IllustratedInstructionScreenModel(
                    this, 
                    TerminalResources.StatusText_ChangePlunger,
                    TerminalResources.TitleDescription_InsertPlunger);

                model.RobotArmModel = robotArmModel;
                model.Title = string.Format(this.culture, TerminalResources.Title_WorkflowPage, (PageCount + 1), totalPageCount);
                model.InfoText = TerminalResources.InfoText_InsertPlunger;
                model.Illustration = controller.ImageLocator.GetImageByName("InsertPlunger");
                this.AddPage(ilScreen2, model);

                var toolScreen2 = new MountUnmountToolRsiScreenView();
                // screenModel is reassigned for the mount page; the unmount page keeps its own
                // earlier instance.
                screenModel = new MountUnmountToolRsiScreenModel(this, MountUnmountTool.Mount);
                screenModel.Title = string.Format(this.culture, TerminalResources.Title_WorkflowPage, (PageCount + 1), totalPageCount);
                screenModel.RobotArmModel = this.robotArmModel;
                this.AddPage(toolScreen2, screenModel);

                var lastScreen = new InstructionScreenViewBase();
                var finishModel = new FinishChangePlungerScreenModel(this, 
                                            TerminalResources.TitleDescription_WorkflowFinish, 
                                            TerminalResources.StatusText_ChangePlunger);
                
                finishModel.Title = string.Format(this.culture, TerminalResources.Title_WorkflowPage, (PageCount + 1), totalPageCount);
                finishModel.Tool = tool;
                finishModel.RobotArmModel = this.robotArmModel;
                this.AddPage(lastScreen, finishModel);
            }
        }

        /// <summary>
        /// Delegates to the base class unchanged.
        /// </summary>
        public override NavigateAction NavigateNext()
        {
            return base.NavigateNext();
        }

        /// <summary>
        /// Delegates to the base class unchanged.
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
            // Also used as the executor session name at start.
            get { return "Change Plunger Workflow"; }
        }

        /// <summary>
        /// Starts the Plunger Change Workflow
        /// </summary>
        /// <returns>True if the plunger change workflow has started successfully, otherwise false</returns>
        protected override bool StartWorkflowInternal()
        {
            // Each failure returns false after undoing only what already succeeded.
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return false;
            }

            // If maintenance mode cannot start, the robot-busy dialog is shown and nothing is
            // held.
            if (!controller.StartMaintenanceMode())
            {
                ScreenHelper.ShowInfoDialog(
                    controller.TerminalShell, 
                    controller.DefaultDialogTitle, 
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy, new object[0]));
                return false;
            }

            // Locks only this arm, so robotArmModel must be assigned before the workflow starts.
            if (!controller.LockRoboterResources(new IRobotArmModel[] { this.robotArmModel }))
            {
                // Maintenance mode is ended before the busy dialog, so a failed lock does not
                // leave it active.
                controller.EndMaintenanceMode();
                ScreenHelper.ShowInfoDialog(
                    controller.TerminalShell,
                    controller.DefaultDialogTitle,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy, new object[0]));
                return false;
            }

            // Smart-syringe data for the tool is pushed only after maintenance mode and the lock
            // both succeed, and before the session opens. Its return value is not checked.
            controller.MachineServices.MaintenanceService.PushSmartSyringeData(tool.ObjectId);

            // The executor is chosen by arm, and the same choice is made again at close to end
            // this session.
            var executor = controller.GetAppropriateExecutor(this.robotArmModel);
            executor.StartSession(Name);

            return true;
        }

        /// <summary>
        /// Closes the Plunger Change workflow.
        /// </summary>
        protected override void CloseWorkflowInternal()
        {
            // With no controller, the method returns before any of the release steps below.
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // The replacement is reported only when the zero-based active index is the last page,
            // for example index 4 when totalPageCount is 5. Because && short-circuits, closing
            // from any earlier page never calls ReplacePlunger.
            if ((ActivePageIndex == (totalPageCount - 1)) && 
                (!controller.MachineServices.MaintenanceService.ReplacePlunger(tool.ObjectId)))
            {
                // A false result from ReplacePlunger is logged and shown as an error dialog.
                // Neither step throws, so the release steps below still run.
                var errorMessage = ModelTranslations.FormatMessage(MessagesKeys.ChangePlunger_Failed, new object[0]);
                logger.Error(errorMessage);
                ScreenHelper.ShowErrorDialog(
                    controller.TerminalShell, 
                    controller.DefaultDialogTitle, 
                    errorMessage);
            }

            // Releases in the reverse order of the start: session, then arm lock, then maintenance
            // mode.
            var executor = controller.GetAppropriateExecutor(this.robotArmModel);
            executor.EndSession();

            controller.UnlockRoboterResources();
            controller.EndMaintenanceMode();
        }
        #endregion
    }
}
