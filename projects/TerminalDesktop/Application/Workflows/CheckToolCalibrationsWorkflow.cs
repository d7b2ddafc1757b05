/*
 * Walks the user through checking the calibration of several tools, one page per tool followed by
 * a closing instruction page. On dual-head robots, a tool held by the other arm is handled first:
 * an RTC arm gets an extra park page, while for other arms the tool is dropped from the list.
 * NavigateNext intercepts each move onto a calibration page and opens dialog screens that bring
 * the right tool onto this arm before the page is shown. Starting locks this arm but opens
 * executor sessions on every arm, and closing ends all of them before releasing the lock and
 * maintenance mode.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;

using UIAd = Telbezo.Palplus.LocalTerminal.UIFramework;
using TAD = Telbezo.Palplus.LocalTerminal.Application.Main;
using TAM = Telbezo.Palplus.LocalTerminal.Application.Main;
using TAU = Telbezo.Palplus.LocalTerminal.Application.Utilities;
using TAWS = Telbezo.Palplus.LocalTerminal.Application.Screens;
using PPO = Telbezo.Palplus.PalPlusObjects;
using PPA = Telbezo.Palplus.PalPlusApi;
using PPB = Telbezo.Palplus.Base;

using PPR = Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
	/// <summary>
    /// A workflow class to guide the user through checking the calibration of tools.
    /// </summary>
    public class CheckToolCalibrationsWorkflow : TAM.ApplicationWorkflowBase, TAM.IAssignRobotResource
    {

        #region fields

        /// <summary>
        /// Taken from the controller in the constructor and handed to the mount/unmount page
        /// factories.
        /// </summary>
        private readonly TAU.ParkStationModel parkStationModel;
        /// <summary>
        /// Not readonly, because the dual-head path can replace it with a filtered copy.
        /// </summary>
        private IEnumerable<PPA.IMachineObjectData> tools;

        // Reference to the robot arm model of the robot used for the workflow.
        private TAU.IRobotArmModel robotArmModel;

        /// <summary>
        /// Shared by UpdatePages and both helpers. It starts at tools + 1 and the dual-head path
        /// may adjust it by one.
        /// </summary>
        private int totalPageCount;

        /// <summary>
        /// set and get culture
        /// all the string convert used this culture
        /// </summary>
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;

        #endregion


        #region c'tor

        /// <summary>
        /// C'tor.
        /// </summary>
        public CheckToolCalibrationsWorkflow(TAD.TerminalController controller, IEnumerable<PPA.IMachineObjectData> tools)
            : base(controller)
        {
            // Both arguments are required; the controller is read right away for its park station
            // model.
            if (controller == null)
                throw new ArgumentNullException("controller");
            if (tools == null)
                throw new ArgumentNullException("tools");

            this.parkStationModel = controller.ParkStationModel;
            this.tools = tools;
        }

        #endregion


        /// <summary>
        /// Sets the robot arm model reference.
        /// </summary>
        public TAU.IRobotArmModel RobotArmModel
        {
            set { robotArmModel = value; }
        }

        /// <summary>
        /// Adds pages for the workflow. Provided pages are the screens
        /// to guide the user through the workflow in a certain order.
        /// </summary>
        protected override void UpdatePages()
        {
            var controller = Controller;
            if (controller != null)
            {
                // One check page per tool plus the final instruction page. For example, 3 tools
                // give 4.
                totalPageCount = this.tools.Count() + 1;
                // Only dual-head robots need the extra handling for a tool mounted on the other
                // arm.
                if (controller.RobotResources.IsDualHeadRobot)
                {
                    this.updatePagesDualHead();
                }
                else
                {
                    this.updatePages();
                }
            }
        }

        /// <summary>
        /// Titles use PageCount + 1, so numbering continues after any park page already added by
        /// the dual-head path.
        /// </summary>
        private void updatePages()
        {
            foreach (var tool in this.tools)
            {
                var view = new TAWS.CheckTeachingScreenViewBase();
                var model = new TAWS.CheckToolCalibrationScreenModel(this)
                {
                    MachineObject = tool,
                    RobotArmModel = this.robotArmModel,
                    ParkstationModel = this.parkStationModel,
                    Title = string.Format(culture, PPR.TerminalResources.Title_WorkflowPage, PageCount + 1, totalPageCount)
                };
                AddPage(view, model);
            }

            // The closing instruction page, always added last.
            var instructionView = new TAWS.InstructionScreenViewBase();
            var instructionModel = new TAWS.InstructionScreenModelBase(
				this,
                PPR.TerminalResources.TitleDescription_CheckCalibrationFinished,
                PPR.TerminalResources.StatusText_CheckToolCalibration)
            {
                Title = string.Format(culture, PPR.TerminalResources.Title_WorkflowPage, PageCount + 1, totalPageCount),
                RobotArmModel = this.robotArmModel
            };
            AddPage(instructionView, instructionModel);
        }

        /// <summary>
        /// The other arm is the first model whose IsLeftArm differs from this workflow's arm.
        /// </summary>
        private void updatePagesDualHead()
        {
            var controller = Controller;
            var secondRobot = controller.RobotArmModels.FirstOrDefault(item => item.IsLeftArm != this.robotArmModel.IsLeftArm);

            // Applies only when the other arm holds one of the tools to check, matched by
            // reference.
            if (secondRobot.IsToolMounted &&
                this.tools.Any(item => item.GetReference().Equals(secondRobot.MountedTool.GetReference())))
            {
                if (secondRobot is TAU.RobotArmRtcModel)
                {
                    // For example, with 3 tools and one held by an RTC arm, the total becomes 5
                    // and the park page is page 1 of 5. Its RobotArmModel is the other arm, not
                    // this one.
                    totalPageCount++;
                    var instructionView = new TAWS.InstructionScreenViewBase();
                    var instructionModel = new TAWS.ParkToolScreenModel(
                            this,
                            PPR.TerminalResources.TitleDescription_ParkTool,
                            PPR.TerminalResources.StatusText_CalibrateTools,
                            string.Format(culture, PPR.TerminalResources.InfoText_ParkTool, secondRobot.GetRobotArm().Name))
                    {
                        Title = string.Format(culture, PPR.TerminalResources.Title_WorkflowPage, PageCount + 1, totalPageCount),
                        RobotArmModel = secondRobot
                    };
                    AddPage(instructionView, instructionModel);
                }
                else
                {
                    // Otherwise the total drops by one and the tool list becomes a fresh list
                    // copy without the tool held by the other arm.
                    totalPageCount--;
                    // For example, with 3 tools and one held, the total becomes 3: two check pages
                    // plus the final page.
                    this.tools = new List<PPA.IMachineObjectData>(this.tools.Where(item => !item.GetReference().Equals(secondRobot.MountedTool.GetReference())));
                }
            }

            // Built after any adjustment, so the filtered tool list and the shifted numbering
            // apply.
            this.updatePages();
        }

        /// <summary>
        /// Hook that is called when trained positions are about to be measured. If tool has 
        /// not been mounted yet then it will be after this method is called.
        /// </summary>
        public override UIAd.NavigateAction NavigateNext()
        {
            var controller = Controller;
            // Looks at the page about to be shown. Only calibration pages are intercepted; all
            // others advance normally.
            var model = GetPage(ActivePageIndex + 1) as TAWS.CheckToolCalibrationScreenModel;
            if (model != null)
            {
                var tool = model.MachineObject;
                UIAd.IScreenView view = null;
                TAU.MountUnmountTeachToolAdapterPageFactory screenPageFactory = null;
                // A tool change is needed when the arm is empty or holds a different tool,
                // compared by ObjectId.
                if (!this.robotArmModel.IsToolMounted || this.robotArmModel.MountedTool.ObjectId != tool.ObjectId)
                {
                    // The teach-tool adapter factory may supply a screen to show before the
                    // change. If it does, that screen is shown first and navigation stops.
                    screenPageFactory = new TAU.MountUnmountTeachToolAdapterPageFactory(this, this.robotArmModel, tool);
                    view = screenPageFactory.CreatePreToolChangeView();
                    if (view != null)
                    {
                        UIAd.IScreenModel newModel = screenPageFactory.CreatePreToolChangeModel();
                        controller.ActivateDialogScreen(view, newModel);
                        return UIAd.NavigateAction.NoAction;
                    }

                    // On non-RTC arms, an empty arm gets a mount dialog for the page's tool.
                    // Otherwise the current tool is unmounted first, and no Tool is given. A later
                    // NavigateNext with the arm empty then takes the mount branch.
                    if (!(this.robotArmModel is TAU.RobotArmRtcModel))
                    {
                        if (!this.robotArmModel.IsToolMounted)
                        {
                            var factory = new TAU.MountUnmountToolPageFactory(this, this.robotArmModel, this.parkStationModel)
                            {
                                Title = model.Title,
                                Activity = TAU.MountUnmountTool.Mount,
                                StatusText = model.StatusText,
                                Tool = model.MachineObject
                            };
                            controller.ActivateDialogScreen(factory.CreateView(), factory.CreateModel());
                        }
                        else
                        {
                            var factory = new TAU.MountUnmountToolPageFactory(this, this.robotArmModel, this.parkStationModel)
							{
								Title = model.Title,
                                Activity = TAU.MountUnmountTool.Unmount,
                                StatusText = model.StatusText
                            };
                            controller.ActivateDialogScreen(factory.CreateView(), factory.CreateModel());
                        }
                    }
                    else
                    {
                        // RTC arms use one change-tool screen. Its instruction says to change when
                        // a tool is mounted and to pick one otherwise.
                        controller.ActivateDialogScreen(new TAWS.ChangeToolScreenView(),
                            new TAWS.ChangeToolScreenModel(PPR.TerminalResources.StatusText_CheckToolCalibration)
                            {
                                Title = model.Title,
                                TitleDescription = string.Format(PPR.TerminalResources.TitleDescription_CheckToolCalibration, model.MachineObject.Name),
                                InstructionText = this.robotArmModel.IsToolMounted ? PPR.TerminalResources.InfoText_ChangeTool : PPR.TerminalResources.InfoText_PickTool,
                                Tool = model.MachineObject,
                                RobotArmModel = this.robotArmModel,
                                NextNavigation = TAWS.ChangeToolScreenModel.WorkflowNavigation.Next,
                                Workflow = this
                            });
                    }
                    // Every change path ends here without advancing, so the calibration page
                    // appears only after a later NavigateNext.
                    return UIAd.NavigateAction.NoAction;
                }
                else if (this.robotArmModel.IsToolMounted)
                {
                    // The right tool is already mounted. The adapter factory may supply a
                    // post-change screen, which is shown before the calibration page.
                    screenPageFactory = new TAU.MountUnmountTeachToolAdapterPageFactory(this, this.robotArmModel, this.robotArmModel.MountedTool);
                    view = screenPageFactory.CreatePostToolChangeView();
                    if (view != null)
                    {
                        UIAd.IScreenModel newModel = screenPageFactory.CreatePostToolChangeModel();
                        controller.ActivateDialogScreen(view, newModel);
                        return UIAd.NavigateAction.NoAction;
                    }
                }
            }
            // No change or adapter screen applies, so the base class advances to the next page.
            return base.NavigateNext();
        }

        /// <summary>
        /// Readable name of the workflow for log entries, for instance.
        /// </summary>
        public override string Name
        {
            // Also used as the session name for every arm's executor.
            get { return "Check Tool Calibration(s) Workflow"; }
        }

        /// <summary>
        /// Template method. Is called when the user starts the workflow.
        /// By returning false opening the workflow can be avoided.
        /// </summary>
        protected override bool StartWorkflowInternal()
        {
            var controller = Controller;
            if (controller == null)
                return false;

            if (!controller.StartMaintenanceMode())
            {
                UIAd.ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, 
                    PPB.ModelTranslations.FormatMessage(PPR.MessagesKeys.MessageRobotBusy, new object[0]));
                return false;
            }

            // Only this workflow's arm is locked, although sessions open on all arms below.
            if (!controller.LockRoboterResources(new [] { robotArmModel }))
            {
                controller.EndMaintenanceMode();
                UIAd.ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, 
                    PPB.ModelTranslations.FormatMessage(PPR.MessagesKeys.MessageRobotBusy, new object[0]));
                return false;
            }

            // A session is opened on every arm's executor, not only the locked one, since the
            // dual-head path can put a page for the other arm into this workflow.
            foreach (var item in controller.RobotArmModels)
            {
                var executor = controller.GetAppropriateExecutor(item);
                executor.StartSession(Name);
            }

            return true;
        }

        /// <summary>
        /// Template method. Is called when the workflow is about to be closed.
        /// </summary>
        protected override void CloseWorkflowInternal()
        {
            // Unlike the other workflows' close, this returns early without a controller, leaving
            // nothing to release.
            var controller = Controller;
            if (controller == null)
                return;

            // Ends the sessions opened on every arm in StartWorkflowInternal, then unlocks and
            // ends maintenance mode, the reverse of the start order.
            foreach (var item in controller.RobotArmModels)
            {
                var executor = controller.GetAppropriateExecutor(item);
                executor.EndSession();
            }
            controller.UnlockRoboterResources();
            controller.EndMaintenanceMode();
        }
    }
}
