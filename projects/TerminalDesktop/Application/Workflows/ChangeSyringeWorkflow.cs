/*
 * Guides the user through changing the syringe on one robot arm. UpdatePages builds the screens
 * from the arm's model type and from whether its mounted tool already has the needle and syringe
 * data it needs. StartWorkflowInternal enters maintenance mode, locks the arm and opens an
 * executor session. CloseWorkflowInternal ends the session, unlocks and leaves maintenance mode.
 * RobotArmModel must be assigned before pages are built or the workflow starts, because the
 * non-RTC path and the start and close steps all use robotArmModel.
 */
using System;
using System.Linq;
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
    /// A workflow class to guide the user to change the syringe.
    /// </summary>
    public class ChangeSyringeWorkflow : TAM.ApplicationWorkflowBase, TAM.IAssignRobotResource
    {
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
        public ChangeSyringeWorkflow(TAM.TerminalController controller) : base(controller)
        {
        }

        /// <summary>
        /// Sets the robot arm model reference.
        /// </summary>
        public TAU.IRobotArmModel RobotArmModel
        {
            // Write-only property, so the assigned arm model is read only inside this class.
            set { robotArmModel = value; }
        }

        /// <summary>
        /// Adds pages for the workflow. Provided pages are the screens
        /// to guide the user through the workflow in a certain order.
        /// </summary>
        protected override void UpdatePages()
        {
            var controller = Controller;
            if (controller == null)
                return;

            // An RTC arm always gets one page (the park instruction). Other arms get one page when
            // the mounted tool is fully defined and two otherwise. For example, a mounted tool
            // with no NeedleGuideType gives 2. Because of short-circuiting, IsToolFullyDefined
            // runs only when a tool is mounted, so MountedTool is not read for an empty arm.
            var totalPageCount = robotArmModel is TAU.RobotArmRtcModel ? 1 :
                (robotArmModel.IsToolMounted && IsToolFullyDefined(robotArmModel.MountedTool)) ? 1 : 2;

            // RTC arms get only a park-tool instruction that names the arm, with the move to home
            // turned off.
            if (robotArmModel is TAU.RobotArmRtcModel)
            {
                var instructionView = new TAWS.InstructionScreenViewBase();
                var instructionModel = new TAWS.ParkToolScreenModel(
                       this,
                       PPR.TerminalResources.StatusText_ChangeSyringe,
                       PPR.TerminalResources.TitleDescription_ChangeSyringe,
                       string.Format(culture, PPR.TerminalResources.InfoText_ParkTool, robotArmModel.GetRobotArm().Name))
                {
                    // PageCount + 1 numbers this page after those already added, so the first page
                    // reads as page 1 of totalPageCount.
                    Title = string.Format(culture, PPR.TerminalResources.Title_WorkflowPage, PageCount + 1, totalPageCount),
                    OmitMoveToHome = true,
                    RobotArmModel = robotArmModel
                };
                AddPage(instructionView, instructionModel);
            }
            else
            {
                // Non-RTC arms start with the combined change screen, set to the ChangeSyringe
                // activity.
                var view = new TAWS.ChangeToolOrSyringeScreenView();
                var model = new TAWS.ChangeToolOrSyringeScreenModel(
                    this,
                    PPR.TerminalResources.StatusText_ChangeSyringe,
                    PPR.TerminalResources.TitleDescription_ChangeSyringe)
                {
                    Title = string.Format(culture, PPR.TerminalResources.Title_WorkflowPage, PageCount + 1, totalPageCount),
                    RobotArmModel = robotArmModel,
                    Activity = TAU.MountUnmountTool.ChangeSyringe
                };
                AddPage(view, model);

                // This is the condition that made totalPageCount 2 for a mounted tool. The
                // parameter screen is then added for the tool that lacks data.
                if (robotArmModel.IsToolMounted && !IsToolFullyDefined(robotArmModel.MountedTool))
                {
                    var calibrationView = new TAWS.SetToolParameterScreenView();
                    var calibrationModel = new TAWS.SetToolParameterScreenModel(
                        this,
                        PPR.TerminalResources.StatusText_ChangeSyringe,
                        robotArmModel.MountedTool,
                        true)
                    {
                        Title = string.Format(culture, PPR.TerminalResources.Title_WorkflowPage, PageCount + 1, totalPageCount),
                        RobotArmModel = robotArmModel
                    };
                    AddPage(calibrationView, calibrationModel);
                }
            }
        }

        /// <summary>
        /// Readable name of the workflow for log entries, for instance.
        /// </summary>
        public override string Name
        {
            // This name is also passed to the executor's StartSession as the session name.
            get { return "Change Syringe Workflow"; }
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

            // Maintenance mode is entered first. If it fails, a robot-busy dialog is shown and the
            // workflow does not open.
            if (!controller.StartMaintenanceMode())
            {
                UIAd.ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, 
                    PPB.ModelTranslations.FormatMessage(PPR.MessagesKeys.MessageRobotBusy, new object[0]));
                return false;
            }

            // If the lock fails, the maintenance mode entered just above is ended before
            // returning, so it is not left active.
            if (!controller.LockRoboterResources(new [] { robotArmModel }))
            {
                controller.EndMaintenanceMode();
                UIAd.ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, 
                    PPB.ModelTranslations.FormatMessage(PPR.MessagesKeys.MessageRobotBusy, new object[0]));
                return false;
            }

            // The executor session starts only after maintenance mode and the lock have both
            // succeeded.
            var executor = controller.GetAppropriateExecutor(robotArmModel);
            executor.StartSession(Name);

            return true;
        }

        /// <summary>
        /// Template method. Is called when the workflow is about to be closed.
        /// </summary>
        protected override void CloseWorkflowInternal()
        {
            // Releases in the reverse order of StartWorkflowInternal: session, lock, then
            // maintenance mode. Unlike the start path, Controller is not null-checked here.
            Controller.GetAppropriateExecutor(robotArmModel).EndSession();
            Controller.UnlockRoboterResources();
            Controller.EndMaintenanceMode();
        }

        /// <summary>
        /// When a controller exists, the tool is reloaded from the data service with parameter
        /// values before checking. The result is true only if NeedleGuideType is above 0 and
        /// SyringeType or NeedleType is non-null. For example, guide 2 with only NeedleType set
        /// gives true, while guide 0 gives false whatever else is set.
        /// </summary>
        private bool IsToolFullyDefined(PPA.IMachineObjectData tool)
        {
            var isNeedleGuideAvailable = false;
            var isSyringeinformationAvailbale = false;
            var isNeedleInformationAvailable = false;
            var controller = Controller;
            if (controller != null)
                tool = controller.MachineServices.DataService.GetMachineObject(tool.GetReference(), PPB.ParameterFramework.ParameterFragment.Values);

            // A parameter missing from the list leaves its flag false, so GetParameter is never
            // called for a name that is not present.
            if (tool.Parameters.Any(p => p.Name.Equals("NeedleGuideType")))
            {
                var needleGuideType = tool.GetParameter("NeedleGuideType").Value;
                // The cast unboxes the value, so a non-null value that is not a boxed int throws
                // InvalidCastException.
                isNeedleGuideAvailable = needleGuideType != null && (int)needleGuideType > 0;
            }
            if (tool.Parameters.Any(p => p.Name.Equals("SyringeType")))
            {
                isSyringeinformationAvailbale = tool.GetParameter("SyringeType").Value != null;
            }
            if (tool.Parameters.Any(p => p.Name.Equals("NeedleType")))
            {
                isNeedleInformationAvailable = tool.GetParameter("NeedleType").Value != null;
            }

            return isNeedleGuideAvailable && (isSyringeinformationAvailbale || isNeedleInformationAvailable);
        }
    }
}
