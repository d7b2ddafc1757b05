/*
 * Runs a two-page maintenance workflow in which the robot arm checks vial positions on a sorted
 * set of machine objects and then shows a finish instruction. The constructor sorts the
 * candidates. UpdatePages builds the check page and the finish page from those candidates and from
 * the arm assigned through the RobotArmModel setter. When moving onto the check page, NavigateNext
 * opens a change-tool dialog instead if no tool is mounted. StartWorkflowInternal enters
 * maintenance mode, locks the arm and opens an executor session, and CloseWorkflowInternal
 * releases these in reverse order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using System.Globalization;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
    /// <summary>
    /// Workflow for check the positions of vials in a transporter.
    /// </summary>
    public class CheckVialPositionsWorkflow : ApplicationWorkflowBase, IAssignRobotResource
    {
        #region Fields

        /// <summary>
        /// Taken from the controller; its first tool is the one offered for pickup when the arm
        /// holds no tool before the check page.
        /// </summary>
        private readonly ParkStationModel parkStationModel;
        private readonly IEnumerable<IMachineObjectData> candidates;
        /// <summary>
        /// Set only through the RobotArmModel setter; pages, navigation, locking and the executor
        /// session all read it, so it must be assigned before the workflow starts.
        /// </summary>
        private IRobotArmModel robotArmModel;

        /// <summary>
        /// Captured once at construction and used for every page title.
        /// </summary>
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;

        #endregion


        /// <summary>
        /// Initializes a new instance of the <see cref="CheckVialPositionsWorkflow"/> class.
        /// </summary>
        /// <param name="controller"> The terminal controller. </param>
        /// <param name="candidates">The machine objects whose vial positions are checked.</param>
        /// <exception cref="System.ArgumentNullException">If <paramref name="controller" /> or <paramref name="candidates" /> is null.</exception>
        public CheckVialPositionsWorkflow(TerminalController controller, IEnumerable<IMachineObjectData> candidates)
            : base(controller)
        {
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }

            if (candidates == null)
            {
                throw new ArgumentNullException("");
            }

            parkStationModel  = controller.ParkStationModel;
            // ToList copies the caller's items here, so later changes to the caller's collection
            // are not seen; OrderBy and ThenBy stay deferred, so each enumeration sorts that copy
            // again, grouping items by category in the Category type's default order and by name
            // within a category.
            this.candidates = candidates.ToList().OrderBy(m => m.MachineObjectDescription.Category).ThenBy( m => m.Name);
        }

        #region Overrides

        /// <summary>
        /// UpdatePages is called within StartWorkflow.
        /// Create and manage your pages here.Show later one page here.This allows the user to perform a configuration Workflow.
        /// </summary>
        protected override void UpdatePages()
        {
            // Must match the number of AddPage calls below; it is the total shown in each page
            // title.
            const int WORKFLOW_PAGECOUNT = 2;

            // First page; configuration with wizard.
            var checkvialPositionsScreenView = new CheckVialPositionsScreenView();
            // PageCount + 1 is read before each AddPage, so if no pages exist yet the titles read
            // page 1 of 2 here and page 2 of 2 on the finish page.
            var checkvialPositionsScreenModel = new CheckVialPositionsScreenModel(this)
                                       {
                                           Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, WORKFLOW_PAGECOUNT),
                                           RobotArmModel = robotArmModel,
                                           Targets = candidates.ToList()    
                                       };

            AddPage(checkvialPositionsScreenView, checkvialPositionsScreenModel);

            // Last page; show instruction screen
            var finishscreenView = new InstructionScreenViewBase();
            // The finish page reuses the same robot arm so it can show arm status alongside the
            // finished-check text.
            var finishScreenModel = new InstructionScreenModelBase(this, TerminalResources.TitleDescription_CheckVialsWorkflowFinished, TerminalResources.StatusText_CheckVialPositions)
                                    {
                                        Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, WORKFLOW_PAGECOUNT),
                                        RobotArmModel = robotArmModel
                                    };
            AddPage(finishscreenView, finishScreenModel);
        }

        /// <summary>
        /// Override of NavigateNext().
        /// Since the workflow has configuration pages, NavigateNext has to navigate to the correct page or close the workflow.
        /// </summary>
        /// <returns>The Action of Navigation.</returns>
        public override NavigateAction NavigateNext()
        {
            // The cast succeeds only when the next page is the check page, so the tool check runs
            // only on moving onto it and not onto the finish page.
            var page = GetPage(ActivePageIndex + 1) as CheckVialPositionsScreenModel;
            // Only whether some tool is mounted matters here, not which one.
            if (page != null && !robotArmModel.IsToolMounted)
            {
                var screenView = new ChangeToolScreenView();
                var screenModel = new ChangeToolScreenModel(TerminalResources.StatusText_CheckVialPositions)
                                  {
                                      Title = page.Title,
                                      TitleDescription = TerminalResources.TitleDescription_CheckVialPositions,
                                      InstructionText = TerminalResources.InfoText_PickTool,
                                      Tool = parkStationModel.GetTools().FirstOrDefault(),
                                      RobotArmModel = robotArmModel,
                                      NextNavigation = ChangeToolScreenModel.WorkflowNavigation.Next,
                                      Workflow = this
                                  };

                // The dialog is given this workflow and Next as its follow-up navigation, so it
                // can continue once a tool is picked.
                Controller.ActivateDialogScreen(screenView, screenModel);

                // NoAction keeps the current page active while the dialog is open.
                return NavigateAction.NoAction;
            }

            return base.NavigateNext();
        }

        public override string Name
        {
            // Also used as the executor session name in StartWorkflowInternal.
            get { return "Check Vial Positions Workflow"; }
        }

        protected override bool StartWorkflowInternal()
        {
            var controller = Controller;
            if (controller == null)
            {
                return false;
            }

            // Maintenance mode is required before the arm can be locked; if it is refused, the
            // user sees a robot-busy message and the workflow does not start.
            if (!controller.StartMaintenanceMode())
            {
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            if (!controller.LockRoboterResources(new[] {robotArmModel}))
            {
                // Undoes the maintenance mode entered above so a failed lock does not leave the
                // terminal in maintenance.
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
            // Write-only, as required by IAssignRobotResource; the value is read only inside this
            // class.
            set { robotArmModel = value; }
        }


        #endregion
    }
}
