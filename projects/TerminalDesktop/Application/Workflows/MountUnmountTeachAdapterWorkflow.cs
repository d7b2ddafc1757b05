/*
 * Runs a two-step workflow that mounts or unmounts a teach adapter on one robot arm, but only the
 * second step is stored as a workflow page. The first step is shown as a dialog from the first
 * NavigateNext call. That call asks MountUnmountTeachToolAdapterPageFactory for a pre-tool-change
 * view, falls back to a post-tool-change view, and activates whichever it gets. RobotArmModel must
 * be set before pages are built or the workflow is started, since UpdatePages, NavigateNext and
 * the lock all use it. Start enters maintenance mode, locks the arm and opens a session, and close
 * undoes these in reverse order.
 */
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
    /// <summary>
    /// A workflow to mount or unmount a teach-tool-adapter from the robot.
    /// </summary>
    public class MountUnmountTeachAdapterWorkflow : ApplicationWorkflowBase, IAssignRobotResource
    {
        /// <summary>
        /// Arm the workflow acts on; it stays null until the RobotArmModel setter is called.
        /// </summary>
        private IRobotArmModel robotArmModel = null;
        /// <summary>
        /// Set once a preparation dialog has been shown and never reset, so each instance shows
        /// such a dialog at most once.
        /// </summary>
        private bool mountUnmountDlgShown = false;
        /// <summary>
        /// Culture captured at construction and used to format the page titles.
        /// </summary>
        readonly CultureInfo culture = CultureInfo.CurrentCulture;
        /// <summary>
        /// Initializes a new instance of the <see cref="MountUnmountTeachAdapterWorkflow"/> class.
        /// </summary>
        public MountUnmountTeachAdapterWorkflow(TerminalController controller)
            : base(controller)
        {            
        }

        /// <summary>
        /// Value for the robot arm model.
        /// </summary>
        public IRobotArmModel RobotArmModel
        {
            set { this.robotArmModel = value; }
        }

        /// <summary>
        /// Updates the pages for the workflow.
        /// </summary>
        protected override void UpdatePages()
        {
            // #1: Create final view
            InstructionScreenViewBase finalView = new InstructionScreenViewBase();
            // This is the only page added; its title reads page 2 of 2 because step 1 is the
            // dialog activated from NavigateNext.
            InstructionScreenModelBase finalModel = new InstructionScreenModelBase(
                    this,
                    TerminalResources.TitleDescription_WorkflowFinish,
                    TerminalResources.StatusText_TeachingAdapter
                    );
            finalModel.Title = string.Format(
                culture,
                TerminalResources.Title_WorkflowPage,
                2, 2);
            finalModel.RobotArmModel = robotArmModel;
            AddPage(finalView, finalModel);
        }

        /// <summary>
        /// Name of the workflow.
        /// </summary>
        public override string Name
        {
            get { return ("Mount/Unmount Teach-Adapter Workflow"); }
        }

        /// <summary>
        /// Shows a preparation dialog.
        /// </summary>
        public override NavigateAction NavigateNext()
        {
            TerminalController controller = Controller;
            // If the factory returns neither view, this flag stays false, so every later call asks
            // the factory again before falling through to the base navigation.
            if (!mountUnmountDlgShown)
            {
                // show the preparation dialog as early as possible
                // determine type of dialog first
                MountUnmountTeachToolAdapterPageFactory pageFact = new MountUnmountTeachToolAdapterPageFactory(this, robotArmModel, this.robotArmModel.MountedTool);
                IScreenView view = null;
                IScreenModel model = null;
                // The pre-tool-change view takes precedence; the post-tool-change view is tried
                // only when this one is null.
                view = pageFact.CreatePreToolChangeView();
                if (view != null)
                {
                    model = pageFact.CreatePreToolChangeModel();

                    // workaround for wrong title
                    if (model is WorkflowScreenModelBase)
                    {
                        (model as WorkflowScreenModelBase).Title = string.Format(culture, TerminalResources.Title_WorkflowPage, 1, 2);
                    }

                    // When the model is a WorkflowScreenModelBase, its title has just been
                    // overwritten with page 1 of 2; other model types keep their own title.
                    controller.ActivateDialogScreen(view, model);
                    mountUnmountDlgShown = true;
                    // NoAction leaves the workflow on its current page while the dialog is active.
                    return NavigateAction.NoAction;
                }

                view = pageFact.CreatePostToolChangeView();
                if (view != null)
                {
                    model = pageFact.CreatePostToolChangeModel();

                    // workaround for wrong title
                    if (model is WorkflowScreenModelBase)
                    {
                        (model as WorkflowScreenModelBase).Title = string.Format(culture, TerminalResources.Title_WorkflowPage, 1, 2);
                    }

                    controller.ActivateDialogScreen(view, model);
                    mountUnmountDlgShown = true;
                    return NavigateAction.NoAction;
                }
            }
            // Reached once the dialog has already been shown, or when the factory produced no
            // view.
            return base.NavigateNext();
        }

        /// <summary>
        /// Executes the start of the workflow.
        /// </summary>
        protected override bool StartWorkflowInternal()
        {
            TerminalController controller = Controller;
            if (controller == null)
            {
                return false;
            }

            // Each failure undoes the steps already taken, so a refused lock ends maintenance mode
            // again before the busy message is shown.
            if (!controller.StartMaintenanceMode())
            {
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            if (!controller.LockRoboterResources(new[] { robotArmModel })) 
            {
                controller.EndMaintenanceMode();
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            // The session is opened only after both maintenance mode and the lock have succeeded.
            controller.GetAppropriateExecutor(robotArmModel).StartSession(this.Name);
            return true;
        }

        /// <summary>
        /// Executes the closing of the workflow.
        /// </summary>
        protected override void CloseWorkflowInternal()
        {
            // Close reverses the start sequence: end the session, release the locks, then leave
            // maintenance mode.
            Controller.GetAppropriateExecutor(robotArmModel).EndSession();
            Controller.UnlockRoboterResources();
            Controller.EndMaintenanceMode();
        }
    }
}
