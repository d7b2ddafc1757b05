/*
 * Builds and runs a paged check-teaching workflow that walks one robot arm through each taught
 * point of a set of modules. The constructor sorts the modules by category and name. UpdatePages
 * expands them with their children and creates one check page per taught point, then adds a
 * finished page. NavigateNext makes sure a tool is mounted, or runs the factory's post-change
 * dialog, before a check page is entered. StartWorkflowInternal refuses to start unless some
 * module is taught for the arm's side, then locks only that arm and opens a session on it;
 * CloseWorkflowInternal releases these in reverse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
    /// <summary>
    /// The 'check modules' workflow guides the user through the process to check that the machines modules are taught correctly.
    /// </summary>
    public class CheckModulesWorkflow : ApplicationWorkflowBase, IAssignRobotResource
    {
        #region Fields

        private readonly ParkStationModel parkStationModel;
        private readonly IEnumerable<IMachineObjectData> modules;
        private IRobotArmModel robotArmModel;

        #region screenView models

        private readonly CultureInfo culture = CultureInfo.CurrentCulture;

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a new CheckModulesWorkflow.
        /// </summary>
        /// <param name="controller">The terminal controller</param>
        /// <param name="modules">The modules to check</param>
        public CheckModulesWorkflow(TerminalController controller, IEnumerable<IMachineObjectData> modules)
          : base(controller)
        {
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }

            if (modules == null)
            {
                throw new ArgumentNullException("modules");
            }

            parkStationModel = controller.ParkStationModel;
            // ToList snapshots the input, but OrderBy/ThenBy are deferred, so the sort is redone
            // each time modules is enumerated.
            this.modules = modules.ToList().OrderBy(m => m.MachineObjectDescription.Category).ThenBy(m => m.Name);
        }

        #endregion

        #region Properties

        /// <summary>   Sets a robot arm model. </summary>
        ///
        /// <value> A robot arm model. </value>
        public IRobotArmModel RobotArmModel
        {
            // Write-only; UpdatePages, navigation and start all read the field, so it must be set
            // first.
            set
            {
                robotArmModel = value;
            }
        }

        #endregion

        #region Public Methods

        protected override void UpdatePages()
        {
            int childPageCount;
            // The helper also reports childPageCount through its out parameter, which feeds the
            // page total shown in titles.
            var completeModules = GetModulesIncludingChildrenWithOwnPosition(modules, robotArmModel.IsLeftArm, out childPageCount).ToList();
            var parentPageCount = 1;

            // With childPageCount 4 the total is 5, so titles read "page n of 5".
            int totalPageCount = parentPageCount + childPageCount;

            foreach (var module in completeModules)
            {
                // Left arms use side A and others side B; each teach point is paired with its
                // index, points with Length up to 0.001 are dropped as untaught, and the indices
                // remain, e.g. lengths [0, 12.5, 0, 3.1] give [1, 3] and two check pages.
                var teachPoints = module.GetTeachPoints(robotArmModel.IsLeftArm ? RobotResources.A : RobotResources.B).Select((v, index) => new { v, index }).Where(p => p.v.Length > 0.001).Select(p => p.index).ToList();

                for (int i = 0; i < teachPoints.Count(); i++)
                {
                    CheckTeachingScreenViewBase checkTeachView = new CheckTeachingScreenViewBase();
                    CheckModuleScreenModel checkModuleModel = new CheckModuleScreenModel(this);
                    checkModuleModel.MachineObject = module;
                    checkModuleModel.RobotArmModel = robotArmModel;
                    checkModuleModel.Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalPageCount);
                    // The taught point's position among all of the module's teach points is
                    // cast to TeachPoints.
                    checkModuleModel.SelectedTeachPoint = (TeachPoints)teachPoints[i];
                    AddPage(checkTeachView, checkModuleModel);
                }
            }

            InstructionScreenViewBase finishedView = new InstructionScreenViewBase();
            InstructionScreenModelBase finishedModel = new InstructionScreenModelBase(this, TerminalResources.TitleDescription_CheckTeachingWorkflowFinished, TerminalResources.StatusText_CheckTeaching);
            finishedModel.Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalPageCount);
            finishedModel.RobotArmModel = robotArmModel;
            AddPage(finishedView, finishedModel);
        }

        public override NavigateAction NavigateNext()
        {
            TerminalController controller = Controller;

            // Acts only when the page about to become active is a check page.
            CheckModuleScreenModel checkModuleScreenModel = GetPage(ActivePageIndex + 1) as CheckModuleScreenModel;
            if (checkModuleScreenModel != null)
            {
                // Without a mounted tool, the change-tool dialog proposes the park station's first
                // tool.
                if (!robotArmModel.IsToolMounted)
                {
                    controller.ActivateDialogScreen(new ChangeToolScreenView(),
                         new ChangeToolScreenModel(TerminalResources.StatusText_CheckTeaching)
                         {
                             Title = checkModuleScreenModel.Title,
                             TitleDescription = String.Format(TerminalResources.TitleDescription_CheckTeaching, checkModuleScreenModel.MachineObject.Name),
                             InstructionText = TerminalResources.InfoText_PickTool,
                             Tool = parkStationModel.GetTools().FirstOrDefault(),
                             RobotArmModel = robotArmModel,
                             NextNavigation = ChangeToolScreenModel.WorkflowNavigation.Next,
                             Workflow = this
                         });
                    return NavigateAction.NoAction;
                }
                else
                {
                    if (robotArmModel.IsToolMounted)
                    {
                        // With a tool mounted, the factory may offer a post-change dialog for it;
                        // if it offers none, navigation proceeds normally.
                        var factory = new MountUnmountTeachToolAdapterPageFactory(this, robotArmModel, robotArmModel.MountedTool);
                        IScreenView mountView = factory.CreatePostToolChangeView();
                        if (mountView != null)
                        {
                            IScreenModel mountModel = factory.CreatePostToolChangeModel();
                            controller.ActivateDialogScreen(mountView, mountModel);
                            return NavigateAction.NoAction;
                        }
                    }
                }
            }

            return base.NavigateNext();
        }

        #endregion

        #region Protected Methods

        public override string Name
        {
            get { return "Check Modules Workflow"; }
        }

        /// <summary>
        /// Starts this workflow.
        /// </summary>
        /// <returns>Returns <code>true</code> if and only if the workflow could be started.</returns>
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

            // A module counts as taught when any of its teach points for the arm's side is longer
            // than 0.001, the same threshold UpdatePages uses; the error names the first module
            // and maintenance mode is ended before the dialog.
            if (!modules.Any(module => module.GetTeachPoints(robotArmModel.IsLeftArm ? RobotResources.A : RobotResources.B).Any(v => v.Length > 0.001)))
            {
                var message = ModelTranslations.FormatMessage(MessagesKeys.RobotArm_ObjectNotTaught, new object[] { modules.FirstOrDefault()?.Name });
                var messageToShow = string.Format(TerminalResources.ErrorMessage_Layout, 1089, message);
                controller.EndMaintenanceMode();
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, messageToShow);
                return false;
            }

            // Only this arm is locked; on failure maintenance mode is ended so start leaves no
            // state behind.
            if (!controller.LockRoboterResources(new IRobotArmModel[] { robotArmModel }))
            {
                controller.EndMaintenanceMode();
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy, new object[0]));
                return false;
            }
            // A session is opened on this arm only, matching the single EndSession in
            // CloseWorkflowInternal.
            controller.GetAppropriateExecutor(robotArmModel).StartSession(Name);

            return true;
        }

        /// <summary>
        /// Ends the session before unlocking and leaving maintenance mode, reversing the start
        /// order.
        /// </summary>
        protected override void CloseWorkflowInternal()
        {
            TerminalController controller = Controller;
            controller.GetAppropriateExecutor(robotArmModel).EndSession();
            controller.UnlockRoboterResources();
            controller.EndMaintenanceMode();
        }

        #endregion
    }
}
