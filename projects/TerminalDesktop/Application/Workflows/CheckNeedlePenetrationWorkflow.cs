using System;
using System.Linq;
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
using MachineObjects = Telbezo.Palplus.PalPlusObjects.MachineObjects;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
    /// <summary>
    /// A workflow class to guide the user to adjust the needle penetration depth.
    /// </summary>
    public class CheckNeedlePenetrationWorkflow : TAM.ApplicationWorkflowBase, TAM.IAssignRobotResource
    {
        /// <summary>
        /// Taken from the controller at construction; supplies the tool offered when none is
        /// mounted.
        /// </summary>
        private readonly TAU.ParkStationModel parkStationModel;
        private readonly MachineObjects.Rack rack;

        // Reference to the robot arm model of the robot used for the workflow.
        private TAU.IRobotArmModel robotArmModel;

        /// <summary>
        /// set and get culture
        /// all the string convert used this culture
        /// </summary>
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;

        /// <summary>
        /// C'tor.
        /// </summary>
        public CheckNeedlePenetrationWorkflow(TAM.TerminalController controller, PPO.MachineObjects.Rack rack)
            : base(controller)
        {
            // Both arguments are checked here because the park station model and the rack are read
            // in the constructor and in the pages without further null checks.
            if (controller == null)
                throw new ArgumentNullException("controller");
            if (rack == null)
                throw new ArgumentNullException("rack");
            this.parkStationModel = controller.ParkStationModel;
            this.rack = rack;
        }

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
            // Fixed at two pages: the depth check and the closing instruction. The tool pick
            // dialog from NavigateNext is a dialog and is not counted.
            const int totalPageCount = 2;

            // First page
            var view1 = new TAWS.CheckNeedlePenetrationScreenView();
            var model1 = new TAWS.CheckNeedlePenetrationScreenModel(this, rack)
            {
                Title = string.Format(culture, PPR.TerminalResources.Title_WorkflowPage, 1, totalPageCount),
                RobotArmModel = robotArmModel
            };
            AddPage(view1, model1);

            // Second page
            var view2 = new TAWS.InstructionScreenViewBase();
            var model2 = new TAWS.CheckNeedlePenetrationInstructionScreenModel(
                this,
                PPR.TerminalResources.StatusText_CheckPenetrationDepthScreen,
                PPR.TerminalResources.TitleDescription_WorkflowFinish,
                rack)
            {
                Title = string.Format(culture, PPR.TerminalResources.Title_WorkflowPage, 2, totalPageCount),
                RobotArmModel = robotArmModel
            };
            AddPage(view2, model2);

        }

        /// <summary>
        /// Hook that is called when trained positions are about to be measured. If tool has 
        /// not been mounted yet then it will be after this method is called.
        /// </summary>
        public override UIAd.NavigateAction NavigateNext()
        {
            // Looks at the page about to become active; a tool must be mounted before the
            // penetration check page opens.
            var model = GetPage(ActivePageIndex + 1) as TAWS.CheckNeedlePenetrationScreenModel;
            if (model != null && !robotArmModel.IsToolMounted)
            {
                var controller = Controller;
                var view = new TAWS.ChangeToolScreenView();
                var newModel = new TAWS.ChangeToolScreenModel(PPR.TerminalResources.StatusText_CheckPenetrationDepthScreen)
                {
                    Title = model.Title,
                    TitleDescription = string.Format(PPR.TerminalResources.TitleDescription_CheckNeedlePenetration),
                    InstructionText = PPR.TerminalResources.InfoText_PickTool,
                    Tool = parkStationModel.GetTools().FirstOrDefault(),
                    RobotArmModel = robotArmModel,
                    NextNavigation = TAWS.ChangeToolScreenModel.WorkflowNavigation.Next,
                    Workflow = this
                };
                controller.ActivateDialogScreen(view, newModel);
                // NoAction keeps the workflow on its current page; the dialog itself continues
                // with Next once the tool is picked.
                return UIAd.NavigateAction.NoAction;
            }
            return base.NavigateNext();
        }

        /// <summary>
        /// Readable name of the workflow for log entries, for instance.
        /// </summary>
        public override string Name
        {
            get { return "Adjust Needle Penetration Depth Workflow"; }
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

            // The depth check needs both rack type and vial type; the start is refused before any
            // session opens and maintenance mode is ended again.
            if (rack.RackType.Value == null || rack.RackItemType.Value == null)
            {
                controller.EndMaintenanceMode();
                UIAd.ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                    PPB.ModelTranslations.FormatMessage(PPR.MessagesKeys.MessageRackOrVialTypeNotSet, new object[0]));
                return false;
            }

            // Unlike the other workflows, no robot resource is locked at start, yet
            // CloseWorkflowInternal still calls UnlockRoboterResources.
            var executor = controller.GetAppropriateExecutor(robotArmModel);
            executor.StartSession(Name);
            return true;
        }

        /// <summary>
        /// Template method. Is called when the workflow is about to be closed.
        /// </summary>
        protected override void CloseWorkflowInternal()
        {
            Controller.GetAppropriateExecutor(robotArmModel).EndSession();
            Controller.UnlockRoboterResources();
            Controller.EndMaintenanceMode();
        }
    }
}
