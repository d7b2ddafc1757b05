using System;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using System.Globalization;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
    /// <summary>
    /// Implements the Calibrate Tools workflow for RSI tools.<br/>
    /// Main procedural steps of the workflow (with appropriate pages):
    /// <ol>
    /// <li>
    /// Check if a tool is mounted and ensure that all other tools are unmounted.
    /// <ol type="a">
    /// <li>
    /// If no tool is mounted, show instructions ‘Change Tool Manually’ until a tool is mounted.
    /// After a tool is mounted, proceed to the next step.
    /// </li>
    /// <li>
    /// If the other roboter arm has a tool mounted and the current arm has a tool, show page
    /// ‘Park Tool’ and park the other roboter arm.
    /// </li>
    /// </ol>
    /// </li>
    /// <li>
    /// Calibrate tool until it is VALID. For SPME Tools first configure the fiber adapter.
    /// <ol type="a">
    /// <li>
    /// Show ‘Set Tool Parameters’ for sanity checking tool parameters (DIW SSP not editable).
    /// This step is skipped entirely when the current tool parameters match the selected
    /// predefined tool in the ‘Mount Tool Manually’ page.<br/>
    /// See input parameter 'skipToolMounting' in <see cref="SetToolParameterScreenModel"/>.
    /// </li>
    /// <li>
    /// For SPME Tools, configure the SPME tool with <see cref="ConfigureSpmeToolScreenModel"/>,
    /// after the tool parameters are set.
    /// </li>
    /// <li>
    /// Show ‘Calibrate Tool’ screen for touch measurements of the sphere tip.
    /// Measurement data is automatically stored after each measurement.
    /// </li>
    /// <li>
    /// Show final page with options ‘Run again’ and ‘Quit’. ‘Quit’ concludes the session.
    /// </li>
    /// <li>
    /// For non valid measurements, repeat 2. Measurement data is not allowed to be overridden.
    /// </li>
    /// </ol>
    /// </ol><br/>
    /// Valid/Invalid criterion:
    /// <ul>
    /// <li>
    /// A calibration measurement is VALID, if for each direction up/down/left/front/right
    /// at least 3 measurements have a positive and 3 have a negative normal variation checked
    /// with either correction (if valid) or inverted correction (if valid).
    /// </li>
    /// <li>
    /// Measurements with at least one normal variation larger than 200 µm are invalid.
    /// </li>
    /// </ul>
    /// </summary>
    public class CalibrateToolsRsiWorkflow : TeachingWorkflowBase
    {
        #region Fields

        private readonly IRobotArmModel robotArmModel;
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrateToolsRsiWorkflow"/> class.
        /// </summary>
        /// <param name="controller">Terminal controller.</param>
        /// <param name="robotArmModel">The robot arm model on which tools are calibrated on.</param>
        /// <exception cref="ArgumentNullException">
        /// robotArmModel
        /// </exception>
        public CalibrateToolsRsiWorkflow(TerminalController controller, IRobotArmModel robotArmModel)
            : base(controller)
        {
            if (robotArmModel == null) throw new ArgumentNullException("robotArmModel");
            this.robotArmModel = robotArmModel;

            // This starts false so the first page does not assume the arm has already been lowered
            // to the minimum retract height.
            LoweredToMinRetrHeight = false;
        }

        #endregion Constructors

        #region WorkflowBase implementation

        /// <inheritdoc />
        public override NavigateAction NavigateNext()
        {
            TerminalController controller = Controller;

            // On the mount/change page, the arm is reloaded to see whether the user actually
            // mounted a tool. When one is present, the page list is rebuilt into the calibration
            // pages.
            if (IsMountingOrChangingTool)
            {
                robotArmModel.Reload();
                // give way to changing pages after tool is mounted
                if (robotArmModel.IsToolMounted)
                {
                    // The change-tool page is removed and replaced instead of appended to, so the
                    // page list holds only the calibration sequence for the mounted tool.
                    ClearPages();
                    CreateCalibrateToolWorkflowPages();
                }
                else
                {
                    ScreenHelper.ShowInfoDialog(Controller.TerminalShell, Controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation));
                    // Without a mounted tool the calibration pages cannot be built, so the
                    // workflow is left after the message.
                    return NavigateAction.LeaveWorkflow;
                }
            }

            if (robotArmModel.IsToolMounted)
            {
                // After a tool change, a follow-up dialog for the mounted tool may be required.
                // When the factory returns a view, it is shown as a dialog and navigation stays on
                // the current page.
                MountUnmountTeachToolAdapterPageFactory previousPageFactory = new MountUnmountTeachToolAdapterPageFactory(this, robotArmModel, robotArmModel.MountedTool);
                IScreenView view = previousPageFactory.CreatePostToolChangeView();
                if (view != null)
                {
                    IScreenModel model = previousPageFactory.CreatePostToolChangeModel();
                    controller.ActivateDialogScreen(view, model);
                    return NavigateAction.NoAction;
                }
            }

            return base.NavigateNext();
        }

        /// <inheritdoc />
        public override NavigateAction NavigatePrevious()
        {
            // Back navigation is allowed only inside the calibration pages. From park, eject or
            // mount pages it leaves the workflow.
            IScreenModel model = ActivePage;

            if (IsCalibratingTool)
            {
                return base.NavigatePrevious();
            }
            return NavigateAction.LeaveWorkflow;
        }
        #endregion

        #region WorkflowBase Members

        /// <inheritdoc />
        protected override void UpdatePages()
        {
            // check other arm
            IRobotArmModel otherArm = Controller.RobotArmModels.FirstOrDefault(item => item.IsLeftArm != robotArmModel.IsLeftArm);
            if (otherArm != null)
            {
                // A tool on the other arm is parked first, but only when that arm is an RTC arm.
                // An RSI arm gets no park page.
                if (otherArm.IsToolMounted)
                {
                    if (otherArm is RobotArmRtcModel) // no parking for RSI
                    {
                        InstructionScreenViewBase parkPage = new InstructionScreenViewBase();
                        ParkToolScreenModel parkModel = new ParkToolScreenModel(this,
                            TerminalResources.TitleDescription_ParkTool,
                            TerminalResources.StatusText_CalibrateTools,
                            string.Format(culture, TerminalResources.InfoText_ParkTool, otherArm.GetRobotArm().Name))
                        {
                            Title = string.Format(culture, TerminalResources.Title_PrepareCalibration),
                            RobotArmModel = otherArm
                        };
                        AddPage(parkPage, parkModel);
                    }
                }
            }

            // check ourself
            if (!robotArmModel.IsToolMounted)
            {
                CreateChangeToolManuallyWorkflowPage();
            }
            else
            {
                CreateCalibrateToolWorkflowPages();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the user is ejecting a tool.
        /// </summary>
        /// <value><c>true</c> if ejecting tool; otherwise, <c>false</c>.</value>
        protected bool IsEjectingTool
        {
            get
            {
                IScreenModel model = ActivePage;
                // Parking, or a change page that targets the other arm, counts as ejecting,
                // because that tool is being removed from the other arm.
                return ((model is ParkToolScreenModel || model is ChangeToolOrSyringeScreenModel && ((ChangeToolOrSyringeScreenModel)model).RobotArmModel.IsLeftArm != robotArmModel.IsLeftArm) ? true : false);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the user is changing a tool or is performing the initial mounting of the new tool.
        /// </summary>
        /// <value><c>true</c> if this instance is mounting or changing a tool; otherwise, <c>false</c>.</value>
        protected bool IsMountingOrChangingTool
        {
            get
            {
                IScreenModel model = ActivePage;
                // Only a change page for this workflow's own arm counts as mounting or changing.
                return ((model is ChangeToolOrSyringeScreenModel && !IsEjectingTool) ? true : false);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the user is in calibration mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is calibrating tool; otherwise, <c>false</c>.
        /// </value>
        protected bool IsCalibratingTool
        {
            // Calibration is any page that is neither ejecting nor mounting, so the parameter,
            // SPME and forkable pages all count as calibrating.
            get { return (!IsEjectingTool && !IsMountingOrChangingTool); }
        }

        #endregion WorkflowBase Members

        #region WorkflowBase Members

        /// <inheritdoc />
        public override string Name
        {
            get { return ("Calibrate Tool(s) Rsi-Workflow"); }
        }

        /// <inheritdoc />
        protected override bool StartWorkflowInternal()
        {
            TerminalController controller = Controller;
            if (controller == null) return (false);

            // Maintenance mode is entered first. If locking the arm then fails, maintenance mode
            // is ended again, so neither is held when the start is refused.
            if (!controller.StartMaintenanceMode())
            {
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return (false);
            }

            if (!controller.LockRoboterResources(new[] { robotArmModel }))
            {
                controller.EndMaintenanceMode();
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return (false);
            }

            // A session is opened on the executor of every arm, not just the calibrated one,
            // because the park page may move the other arm. Close ends them all.
            foreach (IRobotArmModel item in controller.RobotArmModels)
            {
                controller.GetAppropriateExecutor(item).StartSession(Name);
            }
            return (true);
        }

        /// <inheritdoc />
        protected override void CloseWorkflowInternal()
        {
            // Teardown runs in reverse order of start: sessions are ended, then the arms are
            // unlocked, then maintenance mode is left.
            foreach (IRobotArmModel item in Controller.RobotArmModels)
            {
                Controller.GetAppropriateExecutor(item).EndSession();
            }
            Controller.UnlockRoboterResources();
            Controller.EndMaintenanceMode();
        }

        #endregion WorkflowBase Members

        #region Helper methods

        /// <summary>
        /// This is called by the forkable page. Index 0 restarts with a fresh tool-change page.
        /// Other selections fall through to normal navigation.
        /// </summary>
        void handleSelection(int selectedItem)
        {
            switch (selectedItem)
            {
                case 0:
                    ClearPages();
                    CreateChangeToolManuallyWorkflowPage();
                    // The pages were just replaced, so the next screen is activated explicitly to
                    // show the new change-tool page.
                    Controller.ActivateNextScreen();
                    break;
            }
        }

        /// <summary>
        /// Clears all pages without closing the workflow.
        /// </summary>
        void ClearPages()
        {
            int count = PageCount - 1;
            var row = ActivePageIndex;
            {
                // Pages are removed from the last index down so the remaining indices do not shift
                // during removal. Setting the index to -1 marks that no page is active.
                for (int i = count; i >= 0; i--)
                {
                    RemovePage(i);
                }
                ActivePageIndex = -1;
            }
        }

        /// <summary>
        /// Creates workflow page for manually changing a tool.
        /// </summary>
        void CreateChangeToolManuallyWorkflowPage()
        {
            // The mode follows the current arm state. With a tool mounted, the page is shown as a
            // change; otherwise it is shown as a first mount.
            bool isChangeMode = robotArmModel.IsToolMounted;

            ChangeToolOrSyringeScreenView page = new ChangeToolOrSyringeScreenView();
            ChangeToolOrSyringeScreenModel model = new ChangeToolOrSyringeScreenModel(this, TerminalResources.StatusText_ChangeTool, (isChangeMode) ? TerminalResources.TitleDescription_ChangeTool : TerminalResources.TitleDescription_MountTool)
            {
                MoveToHome = false,
                Activity = (isChangeMode) ? MountUnmountTool.Change : MountUnmountTool.Mount,
                Title = string.Format(culture, TerminalResources.Title_PrepareCalibration),
                RobotArmModel = robotArmModel,
            };
            AddPage(page, model);
            LoweredToMinRetrHeight = false;
        }

        /// <summary>
        /// Creates the tool parameter and calibration workflow pages, the SPME adapter configuration page if the tool needs
        /// fiber alignment, and the final run again / quit page.
        /// </summary>
        void CreateCalibrateToolWorkflowPages()
        {
            // get tool type
            IMachineObjectData mountedTool = robotArmModel.MountedTool;
            IToolFiber toolData = mountedTool.ToModelObject<IToolFiber>();
            // A tool that cannot be read as a fiber tool, or whose flag is not true, gets no SPME
            // page.
            bool nedFiberAlignment = ((toolData != null) && (toolData.NeedsFiberAlignment.Value == true));

            // get pages count
            int pages = (nedFiberAlignment) ? 4 : 3;
            int page = 1;

            // qualitity control of tool parameters
            SetToolParameterScreenView setToolParameterView = new SetToolParameterScreenView();
            SetToolParameterScreenModel setToolParameterModel = new SetToolParameterScreenModel(this, TerminalResources.StatusText_CalibrateTools, mountedTool, false)
            {
                RobotArmModel = robotArmModel,
                Title = string.Format(culture, TerminalResources.Title_WorkflowPage, page, pages)
            };
            AddPage(setToolParameterView, setToolParameterModel);
            page++;

            // spme tool page
            if (nedFiberAlignment)
            {
                ConfigureSpmeToolScreenView spmeView = new ConfigureSpmeToolScreenView();
                ConfigureSpmeToolScreenModel spmeModel = new ConfigureSpmeToolScreenModel(this, mountedTool, TerminalResources.StatusText_CalibrateTools)
                {
                    RobotArmModel = robotArmModel,
                    Title = string.Format(culture, TerminalResources.Title_WorkflowPage, page, pages)
                };
                AddPage(spmeView, spmeModel);
                page++;
            }

            // calibration page
            CalibrateToolScreenView calibrationView = new CalibrateToolScreenView();
            CalibrateToolScreenModel calibrationModel = new CalibrateToolScreenModel(this, mountedTool)
            {
                RobotArmModel = robotArmModel,
                Title = string.Format(culture, TerminalResources.Title_WorkflowPage, page, pages)
            };
            AddPage(calibrationView, calibrationModel);

            // forkable page: run again / quit
            page++;
            ForkableScreenView forkableView = new ForkableScreenView();
            ForkableScreenViewModel forkableModel = new ForkableScreenViewModel(this,
                TerminalResources.TitleDescription_ForkableWorkflowRsi,
                TerminalResources.StatusText_ForkableWorkflowRsi,
                TerminalResources.InfoText_ForkableWorkflowRsi)
            {
                RobotArmModel = robotArmModel,
                Title = string.Format(culture, TerminalResources.Title_WorkflowPage, page, pages),
                SelectorItems = TerminalResources.SelectorItems_ForkableWorkflowRsi.Split(','),
                DefaultSelection = 1
            };
            forkableModel.OnItemSelected += handleSelection;
            AddPage(forkableView, forkableModel);
        }

        #endregion Helper methods
    }
}
