using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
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
    /// Interaction logic for a workflow which checks the passed park slots
    /// </summary>
    public class CheckParkSlotsWorkflow : ApplicationWorkflowBase, IAssignRobotResource
    {
        #region Fields (4)

        /// <summary>
        /// The park station model.
        /// </summary>
        private readonly ParkStationModel parkStationModel;

        /// <summary>
        /// The list of modules containing the modules to check.
        /// </summary>
        private readonly IEnumerable<IMachineObjectData> modules;

        /// <summary>
        /// The robot arm model.
        /// </summary>
        private IRobotArmModel robotArmModel = null;
        /// <summary>
        /// Captured once at construction, so page titles keep the culture that was current when the
        /// workflow was created.
        /// </summary>
        readonly CultureInfo culture = CultureInfo.CurrentCulture;

        #endregion

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckParkSlotsWorkflow"/> class.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="checkParkSlots">The check park slots.</param>
        public CheckParkSlotsWorkflow(TerminalController controller, IEnumerable<IMachineObjectData> checkParkSlots)
            : base(controller)
        {
            // Both arguments are dereferenced later (the controller here, the slots when pages are
            // built), so fail early with a clear exception.
            if (controller == null)
                throw new ArgumentNullException("controller");
            if (checkParkSlots == null)
                throw new ArgumentNullException("checkParkSlots");

            // Kept so park stations can be disabled for the session and the first tool offered
            // when none is mounted.
            parkStationModel = controller.ParkStationModel;
            // Enumerated again on every page rebuild, so a lazy sequence would be re-evaluated
            // each time.
            this.modules = checkParkSlots;
        }

        #endregion Constructors

        /// <summary>
        /// Sets the robot arm model.
        /// </summary>
        /// <value>
        /// The robot arm model.
        /// </value>
        public IRobotArmModel RobotArmModel
        {
            set { robotArmModel = value; }
        }

        #region Methods (4)

        /// <summary>
        /// Updates the pages.
        /// </summary>
        protected override  void UpdatePages()
        {
            // One page per module plus a final page, so three modules give titles "1/4" to "3/4"
            // and the final page "4/4"; with no modules there is only the final page, "1/1".
            int totalPages = modules.Count() + 1;
                                                            //For each module add the pages of the workflow.
            int counter = 0;                                //The number represents the number of the page.

            foreach (IMachineObjectData module in modules)
            {
                // Incremented before use so page numbers start at 1.
                counter++;
                // #1: Create screen showing a start position
                CheckTeachingScreenViewBase teachingView = new CheckTeachingScreenViewBase();
                CheckToolSlotScreenModel teachingModel = new CheckToolSlotScreenModel(this);
                teachingModel.MachineObject = module;
                // Set from the field, so the robot arm must be assigned before pages are built or
                // the page gets null.
                teachingModel.RobotArmModel = robotArmModel;
                teachingModel.Title = string.Format(
                    culture,
                    TerminalResources.Title_WorkflowPage,
                    counter, totalPages);

                AddPage(teachingView, teachingModel);
            }

            // The final page takes the number after the last module page, which equals totalPages.
            counter++;
                                                            // #1: Create final view
            InstructionScreenViewBase finalView = new InstructionScreenViewBase();
            var finalModel = new InstructionScreenModelBase(
                this,
                TerminalResources.TitleDescription_CheckTeachingWorkflowFinished,
                TerminalResources.StatusText_CheckTeaching)
            {
                Title = string.Format(
                    culture,
                    TerminalResources.Title_WorkflowPage,
                    counter, totalPages),
                RobotArmModel = robotArmModel,
            };
            AddPage(finalView, finalModel);
        }

        /// <summary>
        /// Navigates to the next page and activates it.
        /// </summary>
        /// <returns>Returns the navigation action.</returns>
        public override NavigateAction NavigateNext()
        {
            // Looks at the page about to be shown; only slot-check pages need a tool on the arm.
            CheckToolSlotScreenModel model = GetPage(ActivePageIndex + 1) as CheckToolSlotScreenModel;

            // Assumes the robot arm was assigned; a null arm throws here once a slot-check page
            // follows.
            if (model != null &&
                !robotArmModel.IsToolMounted
                )
            {
                // The change-tool dialog is shown instead of advancing; its Next navigation moves
                // the workflow on once a tool is mounted.
                Controller.ActivateDialogScreen(
                    new ChangeToolScreenView(),
                    new Screens.ChangeToolScreenModel(TerminalResources.StatusText_CheckTeaching)
                    {
                        Title = model.Title,
                        TitleDescription = string.Format(TerminalResources.TitleDescription_CheckTeaching, model.MachineObject.Name),
                        Tool = parkStationModel.GetTools().FirstOrDefault(),
                        RobotArmModel = robotArmModel,
                        NextNavigation = ChangeToolScreenModel.WorkflowNavigation.Next,
                        Workflow = this
                    });

                // The page index stays put until the dialog completes.
                return NavigateAction.NoAction;
            }
            else
                return base.NavigateNext();
        }

        /// <summary>
        /// Gets the name of the workflow.
        /// </summary>
        /// <value>
        /// The name of the workflow.
        /// </value>
        public override string Name
        {
            get { return "Check Toolslot(s) Workflow"; }
        }

        /// <summary>
        /// Executes the workflow start actions.
        /// </summary>
        /// <returns/>
        protected override bool StartWorkflowInternal()
        {
            TerminalController controller = Controller;
            if (controller == null)
            {
                return false;
            }

            // Maintenance mode comes first; the lock below is only attempted once it is granted.
            if (!controller.StartMaintenanceMode())
            {
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            if (!controller.LockRoboterResources(new[] { robotArmModel }))
            {
                // Undo maintenance mode so a failed lock does not leave the robot stuck in it.
                controller.EndMaintenanceMode();
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            // Park stations stay disabled for the whole session and are enabled again on close.
            parkStationModel.SetParkStationsEnabled(false);
            controller.GetAppropriateExecutor(robotArmModel).StartSession(Name);

            return true;
        }

        /// <summary>
        /// Executes the workflow closing actions.
        /// </summary>
        protected override void CloseWorkflowInternal()
        {
            // Reverses the start steps; it assumes the start succeeded, since it ends a session,
            // unlocks and ends maintenance mode without checking.
            parkStationModel.SetParkStationsEnabled(true);
            Controller.GetAppropriateExecutor(robotArmModel).EndSession();
            Controller.UnlockRoboterResources();
            Controller.EndMaintenanceMode();
        }

        #endregion Methods
    }
}
