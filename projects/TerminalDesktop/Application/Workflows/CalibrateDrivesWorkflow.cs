/*
 * Builds the drive calibration wizard. The pages it creates depend on the concrete robot arm type
 * and, for RTC arms, on whether a tool was mounted when the workflow was constructed. While the
 * wizard runs, maintenance mode is active, the arm is locked, collision avoidance is overruled,
 * and on a right arm X-axis limit checking is turned off. Closing restores these settings. If the
 * user leaves from a middle page, the calibration flags are cleared. For RSI arms, NavigateNext
 * steps in between the two plunger pages to open a mount or unmount dialog instead of a page.
 */
using System;
using System.Globalization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

using NLog;


namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
    using Resources = Telbezo.Palplus.Resources.TerminalResources;

    /// <summary>
    /// This class serves the calibration wizard for all drives.
    /// </summary>
    public class CalibrateDrivesWorkflow : ApplicationWorkflowBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrateDrivesWorkflow" /> class.
        /// </summary>
        /// <param name="controller">The terminal controller.</param>
        /// <param name="robotArmModel">The RobotArm model.</param>
        /// <param name="parkStationModel">The ParkstationModel model.</param>
        public CalibrateDrivesWorkflow(TerminalController controller, IRobotArmModel robotArmModel, ParkStationModel parkStationModel)
            : base(controller)
        {
            if (robotArmModel == null)
            {
                throw new ArgumentNullException("robotArmModel");
            }

            if (parkStationModel == null)
            {
                throw new ArgumentNullException("parkStationModel");
            }

            this.parkStationModel = parkStationModel;

            this.robotArmModel = robotArmModel;
            // The tool state is captured once, at construction. It selects the RTC page set and
            // serves as the reference in NavigateNext for checking whether the user has already
            // swapped the tool.
            this.isToolMounted = robotArmModel.IsToolMounted;
        }

        /// <summary>
        /// Gets a value indicating whether this workflow was started as part of a commissioning task.
        /// </summary>
        public bool IsCommissioningTask
        {
            // This always returns true, whatever way the workflow was created.
            get { return true; }
        }

        protected override void UpdatePages()
        {
            // Each total matches the number of pages the chosen builder adds, so every title reads
            // from 1 to that total. RTC with a tool gives 8 pages (axes, coupling, plunger,
            // unmount, coupling, plunger, mount, finish). RTC without a tool gives 7 pages. RSI
            // gives 4 and LSI/DSI gives 2. Any other arm type adds no pages and leaves
            // totalPageCount at 0.
            if (this.robotArmModel is IRobotArmRtcModel)
            {
                this.totalPageCount = this.isToolMounted ? 8 : 7;

                if (this.isToolMounted)
                {
                    this.totalPageCount = 8;
                    this.CreatePagesRobotArmRtcWithTool();
                }
                else
                {
                    this.totalPageCount = 7;
                    this.CreatePagesRobotArmRtcWithoutTool();
                }
            }
            else if (this.robotArmModel is RobotArmRsiModel)
            {
                this.totalPageCount = 4;
                this.CreatePagesRobotArmRsi();
            }
            else if (this.robotArmModel is RobotArmLsiModel || this.robotArmModel is RobotArmDsiModel)
            {
                this.totalPageCount = 2;
                this.CreatePagesRobotArmLsiOrDsi();
            }
        }

        /// <summary>
        /// The user can only move forward through the wizard, so each calibration step is done
        /// once, in the order of the pages.
        /// </summary>
        public override bool CanActivatePreviousPage
        {
            get { return false; } // Movement to other pages will cause the dirty flag to write the new calibration flags!!!
        }

        /// <summary>
        /// Activates the next page.
        /// </summary>
        /// <returns>the workflow navigation action</returns>
        public override NavigateAction NavigateNext()
        {
            // RTC robot arm handles calibration pages for mounting and de-mounting tools in different
            // screen controllers. In case of RSI robot arms, the controller knows this action too.
            // Therefore we handle in the workflow base class the hook for screen navigation...
            if (this.robotArmModel is RobotArmRsiModel)
            {
                // This applies only when both the current page and the next page are RSI plunger
                // pages, which happens between page 2 and page 3 of the RSI set. Every other move
                // goes to the base navigation.
                var curPage = ActivePageIndex;

                var currentScreen = ActivePage as CalibratePlungerRsiScreenModel;
                var nextScreenModel = GetPage(curPage + 1) as CalibratePlungerRsiScreenModel;

                if (currentScreen != null && nextScreenModel != null)
                {
                    // need to find out if it's mount or de-mount operation...
                    var isToolMountedNow = this.robotArmModel.IsToolMounted;

                    // If the tool state still matches the state at construction, the tool has not
                    // been swapped yet, so a dialog asks for it. Example: a tool was mounted at
                    // construction and is still mounted, so Next opens the unmount dialog and
                    // stays on the page. Once the tool is off, IsToolMounted no longer matches,
                    // and the next Next falls through to base.NavigateNext.
                    if (isToolMountedNow == this.isToolMounted)
                    {
                        //ok... now we need to activate a dialog page where the customer can find out which tool he has
                        //to un-/mount...
                        if (isToolMountedNow)
                        {
                            var dialogScreenView = new MountUnmountToolRsiScreenView();
                            var dialogScreenModel = new MountUnmountToolRsiScreenModel(this, MountUnmountTool.Unmount);
                            dialogScreenModel.RobotArmModel = this.robotArmModel;

                            // show the dialog - the screen gets the focus now - the workflow becomes inactive
                            // until dialog was closed...then the workflow gets the focus back...
                            // everything else is handled by the calibration screen controller...
                            Controller.ActivateDialogScreen(dialogScreenView, dialogScreenModel);
                        }
                        else
                        {
                            var dialogScreenView = new MountUnmountToolRsiScreenView();
                            var dialogScreenModel = new MountUnmountToolRsiScreenModel(this, MountUnmountTool.Mount);
                            dialogScreenModel.RobotArmModel = this.robotArmModel;

                            // show the dialog - the screen gets the focus now - the workflow becomes inactive
                            // until dialog was closed...then the workflow gets the focus back...
                            // everything else is handled by the calibration screen controller...
                            Controller.ActivateDialogScreen(dialogScreenView, dialogScreenModel);
                        }

                        // do not navigate at this point...the de-/mountwizard will do this...
                        return NavigateAction.NoAction;
                    }
                }
            }

            // This line is reached for non-RSI arms, for page moves other than plunger to plunger,
            // and after the tool has been swapped.
            return base.NavigateNext();
        }

        public override string Name { get { return "Calibrate Drives Workflow"; } }

        /// <summary>
        /// Called when [start].
        /// </summary>
        /// <returns>True if successful, false otherwise.</returns>
        protected override bool StartWorkflowInternal()
        {
            // Unlike the deCapper workflow, this start does not require a mounted tool.
            // Maintenance mode comes first. If the lock then fails, maintenance mode is ended
            // before returning false. Collision avoidance and the X-axis check are changed only
            // after both steps succeed, so a refused start changes neither.
            var controller = Controller;
            if (controller == null)
            {
                return false;
            }

            if (!controller.StartMaintenanceMode())
            {
                ScreenHelper.ShowInfoDialog(
                    controller.TerminalShell,
                    controller.DefaultDialogTitle,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            // Lock the resources needed, reject call and display message if lock failed.
            if (!controller.LockRoboterResources(new[] { this.robotArmModel }))
            {
                controller.EndMaintenanceMode();
                ScreenHelper.ShowInfoDialog(
                    controller.TerminalShell,
                    controller.DefaultDialogTitle,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            // Collision avoidance stays overruled for the whole wizard. CloseWorkflowInternal sets
            // it back to false in its finally block.
            controller.CollisionAvoidanceOverruled = true;

            if (this.robotArmModel.IsRightArm)
            {
                // The current setting is saved before it is turned off, so CloseWorkflowInternal
                // can restore it. The field starts as true, which is also what the close step
                // restores if this branch never ran.
                this.checkXAxisLimitsRightHead = this.robotArmModel.CheckXAxisLimits;
                this.robotArmModel.CheckXAxisLimits = false;
            }

            controller.GetAppropriateExecutor(this.robotArmModel).StartSession(Name);

            return true;
        }

        protected override void CloseWorkflowInternal()
        {
            // This runs first, while ActivePageIndex still shows the page the user left from, and
            // before the session and lock are released.
            this.ClearCalibrationFlagsIfNecessary();

            var controller = Controller;

            // The finally block restores the X-axis setting and collision avoidance even if ending
            // the session, unlocking or leaving maintenance mode throws.
            try
            {
                controller.GetAppropriateExecutor(this.robotArmModel).EndSession();
                controller.UnlockRoboterResources();
                controller.EndMaintenanceMode();
            }
            finally
            {
                if (this.robotArmModel.IsRightArm)
                {
                    this.robotArmModel.CheckXAxisLimits = this.checkXAxisLimitsRightHead;
                }

                controller.CollisionAvoidanceOverruled = false;
            }
        }

        private void ClearCalibrationFlagsIfNecessary()
        {
            // The method returns early when the user is on the first page (index 0) or the last
            // page (index PageCount - 1). Example: with 7 RTC pages, leaving at index 0 or index 6
            // keeps the flags, and leaving at any index from 1 to 5 clears them.
            var notStartPage = ActivePageIndex >= PageCount - 1;
            var notFinishPage = ActivePageIndex <= 0;

            // if on first or last page, used does not want to clear if by exiting...
            if (notStartPage || notFinishPage)
            {
                return;
            }

            // A PalException is only logged, so the close step still releases the session, the
            // lock and the restored settings. Any other exception type propagates into
            // CloseWorkflowInternal.
            try
            {
                this.robotArmModel.ClearCalibrationFlags();
            }
            catch (PalException exception)
            {
                logger.ErrorException("Couldn't clear Calibration Flags while closing wizard.", exception);
            }
        }

        #region Page creation stuff

        /// <summary>
        /// Seven pages: axes, coupling and plunger without a tool, then a mount-tool page that also
        /// receives the park station, then coupling and plunger again, then the completion page.
        /// Each title uses PageCount + 1, read before its own AddPage.
        /// </summary>
        private void CreatePagesRobotArmRtcWithoutTool()
        {
            CalibrationScreenViewBase screenAxes = new CalibrationScreenViewBase();
            CalibrateAxesScreenModel modelAxes = new CalibrateAxesScreenModel(this);
            modelAxes.Title = string.Format(this.culture, Resources.Title_WorkflowPage, PageCount + 1, this.totalPageCount);
            modelAxes.RobotArmModel = this.robotArmModel;
            AddPage(screenAxes, modelAxes);

            // page 2: calibrate coupling
            CalibrationScreenViewBase screenCou = new CalibrationScreenViewBase();
            CalibrateCouplingScreenModel modelCou = new CalibrateCouplingScreenModel(this);
            modelCou.Title = string.Format(this.culture, Resources.Title_WorkflowPage, PageCount + 1, this.totalPageCount);
            modelCou.RobotArmModel = this.robotArmModel;
            AddPage(screenCou, modelCou);

            // page 3: calibrate plunger
            CalibrationScreenViewBase screenPlu = new CalibrationScreenViewBase();
            CalibratePlungerScreenModel modelPlu = new CalibratePlungerScreenModel(this);
            modelPlu.Title = string.Format(this.culture, Resources.Title_WorkflowPage, PageCount + 1, this.totalPageCount);
            modelPlu.RobotArmModel = this.robotArmModel;
            AddPage(screenPlu, modelPlu);

            // page 4: mount tool
            MountUnmountToolScreenView screenMounttool = new MountUnmountToolScreenView();
            MountUnmountToolScreenModel modelMounttool = new MountUnmountToolScreenModel(
                this,
                Resources.StatusText_CalibrateDrives,
                Resources.TitleDescription_MountTool);

            modelMounttool.RobotArmModel = this.robotArmModel;
            modelMounttool.ParkstationModel = this.parkStationModel;
            modelMounttool.Title = string.Format(this.culture, Resources.Title_WorkflowPage, PageCount + 1, this.totalPageCount);
            AddPage(screenMounttool, modelMounttool);

            // page 5: calibrate coupling
            CalibrationScreenViewBase screen = new CalibrationScreenViewBase();
            modelCou = new CalibrateCouplingScreenModel(this);
            modelCou.Title = string.Format(this.culture, Resources.Title_WorkflowPage, PageCount + 1, this.totalPageCount);
            modelCou.RobotArmModel = this.robotArmModel;
            AddPage(screen, modelCou);

            // page 6: calibrate plunger
            CalibrationScreenViewBase screenPlu1 = new CalibrationScreenViewBase();
            modelPlu = new CalibratePlungerScreenModel(this);
            modelPlu.Title = string.Format(this.culture, Resources.Title_WorkflowPage, PageCount + 1, this.totalPageCount);
            modelPlu.RobotArmModel = this.robotArmModel;
            // Only this second plunger page writes the calibration flag. The first plunger page
            // leaves that property unset.
            modelPlu.WriteCalibrationFlag = true;

            AddPage(screenPlu1, modelPlu);

            // page: completion page
            InstructionScreenViewBase finishCalibration = new InstructionScreenViewBase();
            {
                var model = new InstructionScreenModelBase(
                    this,
                    Resources.TitleDescription_CalibrationFinished,
                    Resources.StatusText_CalibrateDrives);

                model.Title = string.Format(
                    this.culture,
                    Resources.Title_WorkflowPage,
                    PageCount + 1,
                    this.totalPageCount);

                model.RobotArmModel = this.robotArmModel;
                AddPage(finishCalibration, model);
            }
        }

        /// <summary>
        /// Eight pages: axes, coupling and plunger with the current tool, then an unmount page,
        /// coupling and plunger again, then a mount page and the completion page. The tool is put
        /// back on at the end, so the arm finishes in the state it started in.
        /// </summary>
        private void CreatePagesRobotArmRtcWithTool()
        {
            CalibrationScreenViewBase screenAxes = new CalibrationScreenViewBase();
            CalibrateAxesScreenModel modelAxes = new CalibrateAxesScreenModel(this);
            modelAxes.Title = string.Format(this.culture, Resources.Title_WorkflowPage, PageCount + 1, this.totalPageCount);
            modelAxes.RobotArmModel = this.robotArmModel;
            AddPage(screenAxes, modelAxes);

            // page 2: calibrate coupling
            CalibrationScreenViewBase screenCou = new CalibrationScreenViewBase();
            CalibrateCouplingScreenModel modelCou = new CalibrateCouplingScreenModel(this);
            modelCou.Title = string.Format(this.culture, Resources.Title_WorkflowPage, PageCount + 1, this.totalPageCount);
            modelCou.RobotArmModel = this.robotArmModel;
            AddPage(screenCou, modelCou);

            // page 3: calibrate plunger
            CalibrationScreenViewBase screenPlu = new CalibrationScreenViewBase();
            CalibratePlungerScreenModel modelPlu = new CalibratePlungerScreenModel(this);
            modelPlu.Title = string.Format(this.culture, Resources.Title_WorkflowPage, PageCount + 1, this.totalPageCount);
            modelPlu.RobotArmModel = this.robotArmModel;
            // MountedTool is read when UpdatePages builds the pages, not when this page is shown.
            modelPlu.CalibrationTool = this.robotArmModel.MountedTool;
            AddPage(screenPlu, modelPlu);

            // page 4: mount tool
            MountUnmountToolScreenView screenMounttool = new MountUnmountToolScreenView();
            MountUnmountToolScreenModel modelMounttool = new MountUnmountToolScreenModel(
                this,
                Resources.StatusText_CalibrateDrives,
                Resources.TitleDescription_UnmountTool);

            modelMounttool.Title = string.Format(this.culture, Resources.Title_WorkflowPage, PageCount + 1, this.totalPageCount);
            modelMounttool.RobotArmModel = this.robotArmModel;
            modelMounttool.ParkstationModel = this.parkStationModel;
            AddPage(screenMounttool, modelMounttool);

            // page 5: calibrate coupling
            CalibrationScreenViewBase screen = new CalibrationScreenViewBase();
            modelCou = new CalibrateCouplingScreenModel(this);
            modelCou.Title = string.Format(this.culture, Resources.Title_WorkflowPage, PageCount + 1, this.totalPageCount);
            modelCou.RobotArmModel = this.robotArmModel;
            AddPage(screen, modelCou);

            // page 6: calibrate plunger
            CalibrationScreenViewBase screenPlu1 = new CalibrationScreenViewBase();
            modelPlu = new CalibratePlungerScreenModel(this);
            modelPlu.Title = string.Format(this.culture, Resources.Title_WorkflowPage, PageCount + 1, this.totalPageCount);
            modelPlu.RobotArmModel = this.robotArmModel;
            modelPlu.CalibrationTool = this.robotArmModel.MountedTool;
            modelPlu.WriteCalibrationFlag = true;

            AddPage(screenPlu1, modelPlu);

            // page 7: mount tool
            MountUnmountToolScreenView screenMounttool1 = new MountUnmountToolScreenView();
            MountUnmountToolScreenModel modelMounttoolModel1 = new MountUnmountToolScreenModel(
                this,
                Resources.StatusText_CalibrateDrives,
                Resources.TitleDescription_MountTool);

            modelMounttoolModel1.Title = string.Format(this.culture, Resources.Title_WorkflowPage, PageCount + 1, this.totalPageCount);
            modelMounttoolModel1.RobotArmModel = this.robotArmModel;
            modelMounttoolModel1.ParkstationModel = this.parkStationModel;
            AddPage(screenMounttool1, modelMounttoolModel1);

            // page: completion page
            InstructionScreenViewBase finishCalibration = new InstructionScreenViewBase();
            var finishCalibrationModel = new InstructionScreenModelBase(
                this,
                Resources.TitleDescription_CalibrationFinished,
                Resources.StatusText_CalibrateDrives);

            finishCalibrationModel.Title = string.Format(
                this.culture,
                Resources.Title_WorkflowPage,
                PageCount + 1,
                this.totalPageCount);

            finishCalibrationModel.RobotArmModel = this.robotArmModel;
            AddPage(finishCalibration, finishCalibrationModel);
        }

        /// <summary>
        /// Four pages: axes, two RSI plunger pages and the completion page. There is no mount or
        /// unmount page here. The tool swap between the two plunger pages is done by the dialog
        /// opened in NavigateNext.
        /// </summary>
        private void CreatePagesRobotArmRsi()
        {
            CalibrationScreenViewBase screenAxes = new CalibrationScreenViewBase();
            CalibrateAxesScreenModel modelAxes = new CalibrateAxesScreenModel(this);
            modelAxes.Title = string.Format(this.culture, Resources.Title_WorkflowPage, PageCount + 1, this.totalPageCount);
            modelAxes.RobotArmModel = this.robotArmModel;
            AddPage(screenAxes, modelAxes);

            // page 2: calibrate plunger
            CalibrationScreenViewBase screenPlu1 = new CalibrationScreenViewBase();
            CalibratePlungerRsiScreenModel modelPlu = new CalibratePlungerRsiScreenModel(this);
            modelPlu.Title = string.Format(this.culture, Resources.Title_WorkflowPage, PageCount + 1, this.totalPageCount);
            modelPlu.RobotArmModel = this.robotArmModel;
            // Both RSI plunger pages write the calibration flag, one for each tool state.
            modelPlu.WriteCalibrationFlag = true;
            AddPage(screenPlu1, modelPlu);

            // page 3: calibrate plunger
            CalibrationScreenViewBase screenPlu = new CalibrationScreenViewBase();
            modelPlu = new CalibratePlungerRsiScreenModel(this);
            modelPlu.Title = string.Format(this.culture, Resources.Title_WorkflowPage, PageCount + 1, this.totalPageCount);
            modelPlu.RobotArmModel = this.robotArmModel;
            modelPlu.WriteCalibrationFlag = true;
            AddPage(screenPlu, modelPlu);

            // page: completion page
            InstructionScreenViewBase finishCalibration = new InstructionScreenViewBase();
            {
                var model = new InstructionScreenModelBase(
                    this,
                    Resources.TitleDescription_CalibrationFinished,
                    Resources.StatusText_CalibrateDrives);

                model.Title = string.Format(
                    this.culture,
                    Resources.Title_WorkflowPage,
                    PageCount + 1,
                    this.totalPageCount);

                model.RobotArmModel = this.robotArmModel;
                AddPage(finishCalibration, model);
            }
        }

        /// <summary>
        /// Two pages: axis calibration and the completion page. These arm types have no coupling,
        /// plunger or tool steps.
        /// </summary>
        private void CreatePagesRobotArmLsiOrDsi()
        {
            CalibrationScreenViewBase screenAxes = new CalibrationScreenViewBase();
            CalibrateAxesScreenModel modelAxes = new CalibrateAxesScreenModel(this);
            modelAxes.Title = string.Format(this.culture, Resources.Title_WorkflowPage, PageCount + 1, this.totalPageCount);
            modelAxes.RobotArmModel = this.robotArmModel;
            AddPage(screenAxes, modelAxes);

            // page: completion page
            InstructionScreenViewBase finishCalibration = new InstructionScreenViewBase();
            {
                var model = new InstructionScreenModelBase(
                    this,
                    Resources.TitleDescription_CalibrationFinished,
                    Resources.StatusText_CalibrateDrives);

                model.Title = string.Format(
                    this.culture,
                    Resources.Title_WorkflowPage,
                    PageCount + 1,
                    this.totalPageCount);

                model.RobotArmModel = this.robotArmModel;
                AddPage(finishCalibration, model);
            }
        }

        #endregion Page creation stuff

        #region Private data

        /// <summary>
        /// One logger is shared by all instances and is used only to report failures when clearing
        /// the calibration flags.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(CalibrateDrivesWorkflow).FullName);
        private readonly ParkStationModel parkStationModel;
        private readonly IRobotArmModel robotArmModel;
        private int totalPageCount;
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;
        /// <summary>
        /// This holds the right arm's X-axis check setting from before the workflow started. The
        /// default of true is what gets restored if start never saved a value.
        /// </summary>
        private bool checkXAxisLimitsRightHead = true;
        private bool isToolMounted = false;

        #endregion Private data
    }
}
