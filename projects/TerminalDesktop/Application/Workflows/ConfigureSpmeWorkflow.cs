/*
 * Configures a set of SPME tools, with one wizard page per tool followed by a finish page, while
 * the robot arm is held in a maintenance session. UpdatePages builds the pages from the tools
 * passed to the constructor. Both navigation overrides check whether the tool of the page being
 * entered is the one mounted on the arm. If it is not, they open a change-tool dialog and return
 * NoAction instead of moving. StartWorkflowInternal takes maintenance mode, the arm lock and an
 * executor session in that order, and CloseWorkflowInternal releases them in reverse; the arm
 * comes from the RobotArmModel setter and must be assigned before starting.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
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
    /// Workflow for configure Spme Tool(s).
    /// </summary>
    public class ConfigureSpmeWorkflow : ApplicationWorkflowBase, IAssignRobotResource
    {
        #region Fields

        /// <summary>
        /// Kept as passed in, without a copy, so UpdatePages enumerates the caller's sequence
        /// twice: once for Count and once for the page loop.
        /// </summary>
        private readonly IEnumerable<IMachineObjectData> spmeTools;
        private IRobotArmModel robotArmModel;

       /// <summary>
       /// Captured at construction and used for the page titles built in UpdatePages.
       /// </summary>
       private readonly CultureInfo culture = CultureInfo.CurrentCulture;

        #endregion


        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigureSpmeWorkflow"/> class.
        /// </summary>
        /// <param name="controller"> The terminal controller. </param>
        /// <param name="tools">The Spme tools to configure.</param>
        /// <exception cref="System.ArgumentNullException">If <paramref name="controller" /> is null.</exception>
        public ConfigureSpmeWorkflow(TerminalController controller, IEnumerable<IMachineObjectData> tools)
            : base(controller)
        {
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }

            // Only the controller is validated here; the tools sequence is stored as given.
            spmeTools = tools;
        }
        #region Overrides

        /// <summary>
        /// UpdatePages is called within StartWorkflow.
        /// Create and manage your pages here.Show later one page here.This allows the user to perform a configuration Workflow.
        /// </summary>
        protected override void UpdatePages()
        {
            // For example, three tools give four pages, titled 1 of 4 to 3 of 4 for the tools and
            // 4 of 4 for the finish page if no pages existed yet; an empty sequence gives only the
            // finish page, titled 1 of 1.
            int workflowpageCount = spmeTools.Count() + 1; // Addtional page is the finish screen.

            // First pages; configuration with wizard.
            foreach (var mo in spmeTools)
            {
                var wizardstep1View = new ConfigureSpmeToolScreenView();
                // Each page is bound to its own tool, which the navigation checks later compare
                // against the mounted tool.
                var wizardstep1Model = new ConfigureSpmeToolScreenModel(this, mo, TerminalResources.StatusText_ConfigureSpmeTool)
                {
                    Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, workflowpageCount),
                    RobotArmModel = robotArmModel
                };

                // Adding each page inside the loop makes PageCount + 1 in the next title advance
                // by one per tool.
                AddPage(wizardstep1View, wizardstep1Model);
            }

            // Last page; show instruction screen
            var wizardfinishscreenView = new InstructionScreenViewBase();
            var wizardfinishScreenModel = new InstructionScreenModelBase(this, TerminalResources.TitleDescription_WorkflowFinish, TerminalResources.StatusText_ConfigureSpmeTool)
            {
                Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, workflowpageCount),
                RobotArmModel = robotArmModel
            };
            AddPage(wizardfinishscreenView, wizardfinishScreenModel);
        }

        /// <summary>
        /// Override of NavigateNext().
        /// Since the workflow has configuration pages, NavigateNext has to navigate to the correct page or close the workflow.
        /// </summary>
        /// <returns>The Action of Navigation.</returns>
        public override NavigateAction NavigateNext()
        {
            // The cast yields null for the finish page, so moving onto it skips the tool check and
            // goes straight to the base navigation.
            var page = GetPage(ActivePageIndex + 1) as ConfigureToolParameterScreenModelBase;
            // Short-circuit evaluation reads MountedTool only when a tool is mounted. For example,
            // if the arm holds tool A and the next page is for tool B, the dialog opens; if the
            // arm holds B, the base navigation runs.
            if (page != null
                && (!robotArmModel.IsToolMounted || page.Tool.ObjectId != robotArmModel.MountedTool.ObjectId))
            {
                var screenView = new ChangeToolScreenView();
                var screenModel = new ChangeToolScreenModel(TerminalResources.StatusText_ConfigureSpmeTool)
                                  {
                                      Title = page.Title,
                                      TitleDescription = string.Format(TerminalResources.TitleDescription_ConfigureSpmeTool, page.Tool.Name),
                                      InstructionText = robotArmModel.IsToolMounted ? TerminalResources.InfoText_ChangeTool : TerminalResources.InfoText_PickTool,
                                      Tool = page.Tool,
                                      RobotArmModel = robotArmModel,
                                      NextNavigation = ChangeToolScreenModel.WorkflowNavigation.Next,
                                      Workflow = this
                                  };

                // The dialog is given this workflow and Next, so it can carry on to the page once
                // the right tool is mounted.
                Controller.ActivateDialogScreen(screenView, screenModel);
                // NoAction keeps the current page active while the dialog is open.
                return NavigateAction.NoAction;
            }
            
            return base.NavigateNext();
        }

        /// <summary>
        /// Override of NavigatePrevious().
        /// Since the workflow has configuration pages, NavigatePrevious has to navigate to the correct page or close the workflow.
        /// </summary>
        /// <returns>The Action of Navigation.</returns>
        public override NavigateAction NavigatePrevious()
        {
            // Mirrors NavigateNext for backward moves, so returning to an earlier tool page also
            // requires that page's tool on the arm.
            var page = GetPage(ActivePageIndex - 1) as ConfigureSpmeToolScreenModel;
            if (page != null
                && (!robotArmModel.IsToolMounted || page.Tool.ObjectId != robotArmModel.MountedTool.ObjectId))
            {
                var screenView = new ChangeToolScreenView();
                var screenModel = new ChangeToolScreenModel(TerminalResources.StatusText_ConfigureSpmeTool)
                                  {
                                      Title = page.Title,
                                      TitleDescription = string.Format(TerminalResources.TitleDescription_ConfigureSpmeTool, page.Tool.Name),
                                      Tool = page.Tool,
                                      RobotArmModel = robotArmModel,
                                      NextNavigation = ChangeToolScreenModel.WorkflowNavigation.Previous,
                                      Workflow = this
                                  };

                Controller.ActivateDialogScreen(screenView, screenModel);
                return NavigateAction.NoAction;
            }

            return base.NavigatePrevious();
        }

        public override string Name
        {
            // Also used as the executor session name when the workflow starts.
            get { return "Configure Spme-Tool(s) Workflow"; }
        }
        protected override bool StartWorkflowInternal()
        {
            var controller = Controller;
            if (controller == null)
            {
                return false;
            }

            // If maintenance mode is refused, the user sees a robot-busy message and the workflow
            // does not start.
            if (!controller.StartMaintenanceMode())
            {
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            if (!controller.LockRoboterResources(new[] {robotArmModel}))
            {
                // Ends the maintenance mode entered above so a failed arm lock does not leave it
                // active.
                controller.EndMaintenanceMode();
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            controller.GetAppropriateExecutor(robotArmModel).StartSession(Name);
            return true;
        }

        protected override void CloseWorkflowInternal()
        {
            // Releases in the reverse of the start order: session, then arm lock, then maintenance
            // mode.
            Controller.GetAppropriateExecutor(robotArmModel).EndSession();
            Controller.UnlockRoboterResources();
            Controller.EndMaintenanceMode();
        }

        public IRobotArmModel RobotArmModel
        {
            // Write-only, as required by IAssignRobotResource; pages created in UpdatePages
            // capture the value held at that time.
            set { robotArmModel = value; }
        }


        #endregion
    }
}
