/*
 * Builds and runs a paged tool-calibration workflow for one robot arm. UpdatePages lays out pages
 * for each tool: a parameter page, a calibration page, and an alignment page for fiber tools that
 * need one. A finished page comes last. On a dual-head robot whose other arm holds one of these
 * tools, a park or unmount page for that arm comes first. NavigateNext and NavigatePrevious step
 * in before a tool page is entered and open tool-change dialogs when the arm does not carry that
 * page's tool; requestedTool carries the chosen tool from the parameter page to the calibration
 * page. StartWorkflowInternal enters maintenance mode, locks the arm and opens executor sessions,
 * and CloseWorkflowInternal undoes these in reverse order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Base;
using NLog;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.PalPlusObjects;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
    public class CalibrateToolsWorkflow : TeachingWorkflowBase, IAssignRobotResource
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(CalibrateToolsWorkflow).FullName);

        private readonly ParkStationModel parkStationModel;
        /// <summary>
        /// Enumerated several times (page count, page building, eject check), so each pass sees the
        /// sequence as it is at that moment.
        /// </summary>
        private readonly IEnumerable<IMachineObjectData> tools;
        /// <summary>
        /// Read by the dual-head layout, HasToEjectTool, navigation and start, so it has to be
        /// assigned before those run.
        /// </summary>
        private IRobotArmModel robotArmModel;
        /// <summary>
        /// Computed in UpdatePages before any page is added, so every page title can show the final
        /// total.
        /// </summary>
        private int totalPageCount;
        /// <summary>
        /// Set when navigation moves onto a parameter page and read when it moves onto the
        /// following calibration page.
        /// </summary>
        private IMachineObjectData requestedTool;
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;

        public CalibrateToolsWorkflow(TerminalController controller, IEnumerable<IMachineObjectData> tools)
          : base(controller)
        {
            if (tools == null)
            {
                throw new ArgumentNullException("tools");
            }

            parkStationModel = controller.ParkStationModel;
            this.tools = tools;
            LoweredToMinRetrHeight = false;
        }

        public IRobotArmModel RobotArmModel
        {
            get { return robotArmModel; }
            set { robotArmModel = value; }
        }

        protected override void UpdatePages()
        {
            TerminalController controller = Controller;
            if (controller != null)
            {
                // Two pages per tool plus the finished page; for 3 tools that is 3*2+1 = 7, one
                // fiber tool needing alignment makes 8, and an eject page on a dual-head robot
                // makes 9.
                totalPageCount = tools.Count() * 2 + 1;
                totalPageCount += tools.Select(tool => tool.ToModelObject<IToolFiber>()).Where(fiberTool => fiberTool != null).Count(fiberTool => fiberTool.NeedsFiberAlignment.Value);
                if (controller.RobotResources.IsDualHeadRobot)
                {
                    // The eject page is counted before the dual-head layout adds it, so it becomes
                    // page 1 of the total.
                    if (HasToEjectTool)
                    {
                        totalPageCount++;
                    }
                    updatePagesDualHead();
                }
                else
                {
                    updatePages();
                }
            }
        }

        /// <summary>
        /// Pages are appended in order, and each title uses PageCount+1 at the moment of creation,
        /// so the numbering follows the AddPage sequence.
        /// </summary>
        private void updatePages()
        {
            foreach (IMachineObjectData tool in tools)
            {
                SetToolParameterScreenView toolParameterScreenView = new SetToolParameterScreenView();
                SetToolParameterScreenModel toolParamModel = new SetToolParameterScreenModel(this, TerminalResources.StatusText_CalibrateTools, tool, false);
                toolParamModel.RobotArmModel = robotArmModel;
                toolParamModel.Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalPageCount);
                AddPage(toolParameterScreenView, toolParamModel);

                CalibrateToolScreenView calibrateToolScreenView = new CalibrateToolScreenView();
                var calibrateToolScreenModel = new CalibrateToolScreenModel(this, tool);
                calibrateToolScreenModel.RobotArmModel = robotArmModel;
                calibrateToolScreenModel.ParkstationModel = parkStationModel;
                calibrateToolScreenModel.Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalPageCount);
                AddPage(calibrateToolScreenView, calibrateToolScreenModel);

                // An alignment page is added only when the tool's description lists the fiber
                // capability, it converts to IToolFiber, and its NeedsFiberAlignment value is
                // true.
                if (tool.MachineObjectDescription.HasCapability("IToolFiber"))
                {
                    var fiberTool = tool.ToModelObject<IToolFiber>();

                    if (fiberTool != null && fiberTool.NeedsFiberAlignment.Value)
                    {
                        ConfigureSpmeToolScreenView configureCalTool = new ConfigureSpmeToolScreenView();
                        ConfigureSpmeToolScreenModel configureSpmeToolScreenModel = new ConfigureSpmeToolScreenModel(this, tool, TerminalResources.StatusText_CalibrateTools);
                        configureSpmeToolScreenModel.Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalPageCount);
                        configureSpmeToolScreenModel.RobotArmModel = robotArmModel;
                        AddPage(configureCalTool, configureSpmeToolScreenModel);
                    }
                }
            }

            InstructionScreenViewBase finishedView = new InstructionScreenViewBase();
            InstructionScreenModelBase finishedModel = new InstructionScreenModelBase(this, TerminalResources.TitleDescription_CalibrationFinished, TerminalResources.StatusText_CalibrateTools);
            finishedModel.Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalPageCount);
            finishedModel.RobotArmModel = robotArmModel;
            AddPage(finishedView, finishedModel);
        }

        private void updatePagesDualHead()
        {
            // The other arm is the first arm whose IsLeftArm differs from this workflow's arm.
            var otherRobotArmModel = Controller.RobotArmModels.FirstOrDefault(item => item.IsLeftArm != robotArmModel.IsLeftArm);

            if (HasToEjectTool)
            {
                // An RTC arm gets a park-tool instruction naming that arm, and an RSI arm gets an
                // unmount page; both pages are bound to the other arm, not the calibrating one.
                if (otherRobotArmModel is RobotArmRtcModel)
                {
                    InstructionScreenViewBase instructionView = new InstructionScreenViewBase();
                    InstructionScreenModelBase instructionModel =
                        new ParkToolScreenModel(this, TerminalResources.TitleDescription_ParkTool, TerminalResources.StatusText_CalibrateTools,
                            string.Format(culture, TerminalResources.InfoText_ParkTool, otherRobotArmModel.GetRobotArm().Name));
                    instructionModel.Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalPageCount);
                    instructionModel.RobotArmModel = otherRobotArmModel;
                    AddPage(instructionView, instructionModel);
                }
                else if (otherRobotArmModel is RobotArmRsiModel)
                {
                    ChangeToolOrSyringeScreenView unmountView = new ChangeToolOrSyringeScreenView();
                    ChangeToolOrSyringeScreenModel unmountModel = new ChangeToolOrSyringeScreenModel(this, TerminalResources.StatusText_CalibrateTools, TerminalResources.TitleDescription_UnmountTool);
                    unmountModel.Activity = MountUnmountTool.Unmount;
                    unmountModel.Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalPageCount);
                    unmountModel.RobotArmModel = otherRobotArmModel;
                    AddPage(unmountView, unmountModel);
                }
            }

            updatePages();
        }

        /// <summary>
        /// Inspects the page about to become active (ActivePageIndex + 1); returning NoAction after
        /// opening a dialog leaves the workflow on its current page.
        /// </summary>
        public override NavigateAction NavigateNext()
        {
            TerminalController controller = Controller;

            SetToolParameterScreenModel toolParamModel = GetPage(ActivePageIndex + 1) as SetToolParameterScreenModel;
            if (toolParamModel != null && toolParamModel.Tool != null)
            {
                // Recorded even when the tool is already mounted, so the calibration-page step
                // below still knows which tool was chosen.
                requestedTool = toolParamModel.Tool;
                var factory = new MountUnmountTeachToolAdapterPageFactory(this, robotArmModel, requestedTool);

                IScreenView unmountView = null;

                // A tool counts as already present only if the arm has one mounted with the same
                // ObjectId.
                if (!robotArmModel.IsToolMounted || requestedTool.ObjectId != robotArmModel.MountedTool.ObjectId)
                {
                    // The adapter factory's pre-change dialog takes precedence; only when it
                    // yields no view does the generic change-tool dialog appear, worded as change
                    // or pick depending on whether any tool is mounted.
                    unmountView = factory.CreatePreToolChangeView();
                    if (unmountView != null)
                    {
                        IScreenModel unmountModel = factory.CreatePreToolChangeModel();
                        controller.ActivateDialogScreen(unmountView, unmountModel);
                        return NavigateAction.NoAction;
                    }
                    else
                    {
                        controller.ActivateDialogScreen(new ChangeToolScreenView(),
                             new ChangeToolScreenModel(TerminalResources.StatusText_CalibrateTools)
                             {
                                 Title = toolParamModel.Title,
                                 TitleDescription = String.Format(TerminalResources.TitleDescription_CalibrateTool, requestedTool.Name),
                                 InstructionText = robotArmModel.IsToolMounted ? TerminalResources.InfoText_ChangeTool : TerminalResources.InfoText_PickTool,
                                 Tool = requestedTool,
                                 RobotArmModel = robotArmModel,
                                 NextNavigation = ChangeToolScreenModel.WorkflowNavigation.Next,
                                 Workflow = this
                             });
                        return NavigateAction.NoAction;
                    }
                }
            }

            // On entering a calibration page, the factory may offer a post-change dialog; when it
            // offers none, navigation proceeds normally.
            CalibrateToolScreenModel calibrateToolScreenModel = GetPage(ActivePageIndex + 1) as CalibrateToolScreenModel;
            if (calibrateToolScreenModel != null)
            {
                if (requestedTool == null)
                {
                    // Only logs and falls through to normal navigation, so the calibration page is
                    // still entered.
                    logger.Warn("this.requestetTool is null but should be set during Screen CalibrateToolScreenModel.");
                }
                else
                {
                    var factory = new MountUnmountTeachToolAdapterPageFactory(this, robotArmModel, requestedTool);

                    IScreenView mountView = null;
                    mountView = factory.CreatePostToolChangeView();
                    if (mountView != null)
                    {
                        IScreenModel mountModel = factory.CreatePostToolChangeModel();
                        controller.ActivateDialogScreen(mountView, mountModel);
                        return NavigateAction.NoAction;
                    }
                }
            }

            return base.NavigateNext();
        }

        /// <summary>
        /// Moving back onto any page whose model derives from ConfigureToolParameterScreenModelBase
        /// opens the change-tool dialog when its tool is not mounted; unlike NavigateNext, no
        /// factory dialog is tried here.
        /// </summary>
        public override NavigateAction NavigatePrevious()
        {
            ConfigureToolParameterScreenModelBase toolParamModel = GetPage(ActivePageIndex - 1) as ConfigureToolParameterScreenModelBase;

            if (toolParamModel != null && toolParamModel.Tool != null)
            {
                if (!robotArmModel.IsToolMounted || toolParamModel.Tool.ObjectId != robotArmModel.MountedTool.ObjectId)
                {
                    Controller.ActivateDialogScreen(new ChangeToolScreenView(),
                         new ChangeToolScreenModel(TerminalResources.StatusText_CalibrateTools)
                         {
                             Title = toolParamModel.Title,
                             TitleDescription = String.Format(TerminalResources.TitleDescription_CalibrateTool, toolParamModel.Tool.Name),
                             Tool = toolParamModel.Tool,
                             RobotArmModel = robotArmModel,
                             NextNavigation = ChangeToolScreenModel.WorkflowNavigation.Previous,
                             Workflow = this
                         });
                    return NavigateAction.NoAction;
                }
            }

            return base.NavigatePrevious();
        }

        public override string Name
        {
            // Also passed to StartSession as the executor session name.
            get { return "Calibrate Tool(s) Workflow"; }
        }

        /// <summary>
        /// Enters maintenance mode first and locks only the assigned arm; if locking fails,
        /// maintenance mode is ended again before the busy message, so no state is left behind.
        /// </summary>
        protected override bool StartWorkflowInternal()
        {
            TerminalController controller = Controller;
            if (controller == null)
            {
                return false;
            }

            if (!controller.StartMaintenanceMode())
            {
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy, new object[0]));
                return false;
            }

            if (!controller.LockRoboterResources(new IRobotArmModel[] { robotArmModel }))
            {
                controller.EndMaintenanceMode();
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy, new object[0]));
                return false;
            }
            
            // The loop variable hides the field of the same name, so sessions are started on every
            // arm, not just the locked one.
            foreach (var robotArmModel in controller.RobotArmModels)
            {
                controller.GetAppropriateExecutor(robotArmModel).StartSession(Name);
            }

            return true;
        }

        /// <summary>
        /// Ends sessions on every arm, then unlocks and leaves maintenance mode, the reverse of the
        /// start order.
        /// </summary>
        protected override void CloseWorkflowInternal()
        {
            foreach (var robotArmModel in Controller.RobotArmModels)
            {
                Controller.GetAppropriateExecutor(robotArmModel).EndSession();
            }

            Controller.UnlockRoboterResources();
            Controller.EndMaintenanceMode();
        }

        /// <summary>
        /// True only on a dual-head robot whose other arm is not LSI or DSI, has a tool mounted,
        /// and that tool's reference equals the reference of one of the tools to calibrate.
        /// </summary>
        private bool HasToEjectTool
        {
            get
            {
                TerminalController controller = Controller;
                if (controller.RobotResources.IsDualHeadRobot)
                {
                    var otherRobotArmModel = controller.RobotArmModels.FirstOrDefault(item => item.IsLeftArm != robotArmModel.IsLeftArm);
                    if (otherRobotArmModel is RobotArmLsiModel || otherRobotArmModel is RobotArmDsiModel)
                    {
                        return false;
                    }

                    if (otherRobotArmModel.IsToolMounted && tools.Any(item => item.GetReference().Equals(otherRobotArmModel.MountedTool.GetReference())))
                    {
                        return true;
                    }
                }

                return false;
            }
        }
    }
}
