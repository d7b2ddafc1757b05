using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NLog;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// Drives the screens of the terminal on its shell: a stack of screens (the current one on
    /// top), the running workflows with their pages and dialogs, the menu of the current screen, the
    /// keys of the terminal and the user role.
    /// </summary>
    public abstract class ControllerBase : IDisposable
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(ControllerBase).FullName);

        /// <summary>
        /// Minutes without user activity after which a raised user role falls back to the default.
        /// </summary>
        private const int DefaultUserTimeout = 15;

        private readonly ITerminalShell terminalShell;
        private readonly List<ScreenEntry> screens = new List<ScreenEntry>();
        private readonly List<WorkflowEntry> workflows = new List<WorkflowEntry>();

        private AccessLevels userRole;
        private IScreenModel menuScreen;
        private bool disposed;

        /// <summary>
        /// Occurs when an exception escapes a user action; unhandled ones are thrown on.
        /// </summary>
        public event EventHandler<UnhandledTerminalExceptionArgs> UnhandledException;

        /// <summary>
        /// Occurs when <see cref="UserRole"/> changes.
        /// </summary>
        public event EventHandler<EventArgs> UserRoleChanged;

        /// <param name="terminalShell">The shell that shows the screens.</param>
        /// <param name="splashScreen">The application's splash screen; the application shows and hides it
        /// (the shell brings the terminal in front of it).</param>
        protected ControllerBase(ITerminalShell terminalShell, ISplashScreen splashScreen)
        {
            if (terminalShell == null)
            {
                throw new ArgumentNullException("terminalShell");
            }

            this.terminalShell = terminalShell;
            userRole = DefaultUserRole;

            terminalShell.UserActionManager = new UserActionManager(this);
            terminalShell.UserRole = userRole;
            terminalShell.KeyDown += HandleKeyDown;
        }

        /// <summary>
        /// Gets the shell that shows the screens.
        /// </summary>
        public ITerminalShell TerminalShell
        {
            get { return terminalShell; }
        }

        /// <summary>
        /// Gets the name of the system, used e.g. for screen captures.
        /// </summary>
        public abstract string SystemName { get; }

        /// <summary>
        /// Gets or sets the role of the current user; the shell shows it and the menu is re-checked.
        /// </summary>
        public AccessLevels UserRole
        {
            get
            {
                return userRole;
            }

            set
            {
                if (userRole != value)
                {
                    userRole = value;
                    terminalShell.UserRole = value;
                    UpdateMenuState();

                    EventHandler<EventArgs> handler = UserRoleChanged;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the role a user has without logging in.
        /// </summary>
        public AccessLevels DefaultUserRole
        {
            get { return AccessLevels.OperatorUser; }
        }

        /// <summary>
        /// Gets the minutes without user activity after which the user role is reset.
        /// </summary>
        protected int UserTimeout
        {
            get { return DefaultUserTimeout; }
        }

        /// <summary>
        /// Gets the model of the screen on top, or null.
        /// </summary>
        public IScreenModel CurrentScreen
        {
            get { return screens.Count > 0 ? screens[screens.Count - 1].ScreenModel : null; }
        }

        /// <summary>
        /// Gets the innermost running workflow, or null.
        /// </summary>
        public IScreenWorkflow CurrentWorkflow
        {
            get { return workflows.Count > 0 ? workflows[workflows.Count - 1].Workflow : null; }
        }

        /// <summary>
        /// Activates the terminal.
        /// </summary>
        public virtual void Activate()
        {
            terminalShell.Activate();
        }

        /// <summary>
        /// Deactivates the terminal and its current screen.
        /// </summary>
        public virtual void Deactivate()
        {
            terminalShell.CloseActions();
            terminalShell.Deactivate();
        }

        /// <summary>
        /// Clears the error message shown on the current screen.
        /// </summary>
        public virtual void ClearErrorMessage()
        {
        }

        /// <summary>
        /// Saves a picture of the current screen (the print-screen key).
        /// </summary>
        protected virtual void CaptureScreen()
        {
        }

        /// <summary>
        /// Shows a screen on top of the current one; <see cref="ActivatePreviousScreen()"/> returns.
        /// </summary>
        public void ActivateNextScreen(IScreenView screenView, IScreenModel screenModel)
        {
            CheckScreen(screenView, screenModel);
            ShowScreen(screens.Count, new ScreenEntry(screenView, screenModel, CurrentWorkflow, false), null);
        }

        /// <summary>
        /// Goes on to the next page of the current workflow.
        /// </summary>
        public void ActivateNextScreen()
        {
            WorkflowEntry entry = CurrentWorkflowEntry;
            if (entry == null)
            {
                logger.Warn("ActivateNextScreen() without a running workflow is ignored.");
                return;
            }

            Navigate(entry, entry.Workflow.NavigateNext(), null);
        }

        /// <summary>
        /// Shows a dialog screen (e.g. a text entry or a step of a workflow that is not one of its
        /// pages) on top of the current screen; <see cref="ActivatePreviousScreen()"/> returns to
        /// the screen below, and the next page of a workflow replaces the dialogs of the workflow.
        /// </summary>
        public void ActivateDialogScreen(IScreenView screenView, IScreenModel screenModel)
        {
            CheckScreen(screenView, screenModel);
            ShowScreen(screens.Count, new ScreenEntry(screenView, screenModel, CurrentWorkflow, false), null);
        }

        /// <summary>
        /// Leaves the current screen: a workflow page goes to the previous page of its workflow,
        /// any other screen returns to the screen below.
        /// </summary>
        public void ActivatePreviousScreen()
        {
            ActivatePreviousScreen(null);
        }

        /// <summary>
        /// Leaves the current screen and hands <paramref name="result"/> to the screen below.
        /// </summary>
        public void ActivatePreviousScreen(IScreenResult result)
        {
            if (screens.Count == 0)
            {
                return;
            }

            ScreenEntry top = screens[screens.Count - 1];
            WorkflowEntry workflow = CurrentWorkflowEntry;
            if (top.IsWorkflowPage && workflow != null && ReferenceEquals(top.Workflow, workflow.Workflow))
            {
                Navigate(workflow, workflow.Workflow.NavigatePrevious(), result);
                return;
            }

            if (screens.Count == 1)
            {
                // The home screen stays.
                return;
            }

            ShowScreen(screens.Count - 1, null, result);
        }

        /// <summary>
        /// Makes the given screen the only screen (e.g. the home screen); running workflows are
        /// closed.
        /// </summary>
        protected void ActivateScreen(IScreenView screenView, IScreenModel screenModel, IScreenResult result)
        {
            CheckScreen(screenView, screenModel);

            while (workflows.Count > 0)
            {
                WorkflowEntry entry = workflows[workflows.Count - 1];
                workflows.RemoveAt(workflows.Count - 1);
                CloseWorkflowSafely(entry.Workflow);
            }

            ShowScreen(0, new ScreenEntry(screenView, screenModel, null, false), result);
        }

        /// <summary>
        /// Starts a workflow and shows its first page.
        /// </summary>
        /// <returns>True when the workflow has started.</returns>
        public bool StartWorkflow(IScreenWorkflow workflow)
        {
            if (workflow == null)
            {
                throw new ArgumentNullException("workflow");
            }

            if (!workflow.StartWorkflow())
            {
                logger.Info("Workflow '{0}' did not start.", workflow.Name);
                return false;
            }

            logger.Info("Workflow '{0}' started.", workflow.Name);
            WorkflowEntry entry = new WorkflowEntry(workflow, screens.Count);
            workflows.Add(entry);
            Navigate(entry, workflow.NavigateNext(), null);
            return true;
        }

        /// <summary>
        /// Closes the current workflow and returns to the screen it was started from.
        /// </summary>
        public void AbortWorkflow()
        {
            LeaveWorkflow(null);
        }

        /// <summary>
        /// Closes the current workflow and hands <paramref name="result"/> to the screen it was
        /// started from, or, with <paramref name="showHomeScreen"/>, closes every running workflow
        /// and returns to the first screen (the home screen) with the result.
        /// </summary>
        public void CloseWorkflow(IScreenResult result, bool showHomeScreen = false)
        {
            if (!showHomeScreen)
            {
                LeaveWorkflow(result);
                return;
            }

            while (workflows.Count > 0)
            {
                WorkflowEntry entry = workflows[workflows.Count - 1];
                workflows.RemoveAt(workflows.Count - 1);
                logger.Info("Workflow '{0}' closed.", entry.Workflow.Name);
                CloseWorkflowSafely(entry.Workflow);
            }

            ShowScreen(Math.Min(1, screens.Count), null, result);
        }

        /// <summary>
        /// Runs a user action; an exception it throws is reported through
        /// <see cref="UnhandledException"/>.
        /// </summary>
        public void ExecuteUserAction(IUserAction userAction)
        {
            if (userAction == null)
            {
                return;
            }

            try
            {
                logger.Debug("Executing user action {0}.", userAction);
                userAction.Execute();
            }
            catch (Exception exception)
            {
                logger.ErrorException(string.Format("User action {0} failed.", userAction), exception);
                if (!OnUnhandledException(exception))
                {
                    throw;
                }
            }

            UpdateMenuState();
        }

        /// <summary>
        /// Re-checks which menu entries are available and executable.
        /// </summary>
        public void UpdateMenuState()
        {
            terminalShell.UpdateMenuState();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    terminalShell.KeyDown -= HandleKeyDown;
                    SetMenuScreen(null);
                    screens.Clear();
                    workflows.Clear();
                }

                disposed = true;
            }
        }

        /// <summary>
        /// Raises <see cref="UnhandledException"/>.
        /// </summary>
        /// <returns>True when a handler has dealt with the exception.</returns>
        protected bool OnUnhandledException(Exception exception)
        {
            EventHandler<UnhandledTerminalExceptionArgs> handler = UnhandledException;
            if (handler == null)
            {
                return false;
            }

            UnhandledTerminalExceptionArgs args = new UnhandledTerminalExceptionArgs(exception);
            handler(this, args);
            return args.Handled;
        }

        private WorkflowEntry CurrentWorkflowEntry
        {
            get { return workflows.Count > 0 ? workflows[workflows.Count - 1] : null; }
        }

        private static void CheckScreen(IScreenView screenView, IScreenModel screenModel)
        {
            if (screenView == null)
            {
                throw new ArgumentNullException("screenView");
            }

            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }
        }

        private void Navigate(WorkflowEntry entry, NavigateAction action, IScreenResult result)
        {
            if (action == null || (!action.IsLeaveWorkflow && action.ScreenModel == null))
            {
                // NoAction: the workflow stays where it is (it may have opened a dialog).
                UpdateMenuState();
                return;
            }

            if (action.IsLeaveWorkflow)
            {
                // Leaving by Next finishes the workflow, leaving by Back abandons it; both return to
                // the screen the workflow was started from.
                LeaveWorkflow(result);
                return;
            }

            // A page replaces the previous page and the dialogs of the workflow.
            ShowScreen(entry.BaseIndex, new ScreenEntry(action.ScreenView, action.ScreenModel, entry.Workflow, true), result);
        }

        private void LeaveWorkflow(IScreenResult result)
        {
            WorkflowEntry entry = CurrentWorkflowEntry;
            if (entry == null)
            {
                return;
            }

            workflows.RemoveAt(workflows.Count - 1);
            logger.Info("Workflow '{0}' closed.", entry.Workflow.Name);

            CloseWorkflowSafely(entry.Workflow);
            ShowScreen(Math.Min(entry.BaseIndex, screens.Count), null, result);
        }

        private void CloseWorkflowSafely(IScreenWorkflow workflow)
        {
            try
            {
                workflow.CloseWorkflow();
            }
            catch (Exception exception)
            {
                logger.ErrorException(string.Format("Closing workflow '{0}' failed.", workflow.Name), exception);
                if (!OnUnhandledException(exception))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Deactivates the current screen, keeps the first <paramref name="keep"/> screens, puts
        /// <paramref name="next"/> (if any) on top and activates the top screen with
        /// <paramref name="result"/>.
        /// </summary>
        private void ShowScreen(int keep, ScreenEntry next, IScreenResult result)
        {
            terminalShell.CloseActions();

            IScreenModel current = CurrentScreen;
            SetMenuScreen(null);
            if (current != null)
            {
                current.Deactivate();
            }

            while (screens.Count > keep)
            {
                ScreenEntry removed = screens[screens.Count - 1];
                screens.RemoveAt(screens.Count - 1);
                ReleaseView(removed, next);
            }

            if (next != null)
            {
                screens.Add(next);
            }

            // Screens that start or leave a workflow may have done so while being activated.
            if (screens.Count == 0)
            {
                terminalShell.ContentControl = null;
                return;
            }

            ScreenEntry top = screens[screens.Count - 1];
            IScreenModel model = top.ScreenModel;

            ClearErrorMessage();

            if (model.Controller != this)
            {
                model.Controller = this;
            }

            top.ScreenView.ScreenModel = model;

            model.Activate(result);

            // The view usually puts itself on the shell when its model is activated.
            if (!ReferenceEquals(terminalShell.ContentControl, top.ScreenView) && ReferenceEquals(CurrentScreen, model))
            {
                terminalShell.ContentControl = top.ScreenView;
            }

            if (ReferenceEquals(CurrentScreen, model))
            {
                terminalShell.StatusText = model.StatusText;
                SetMenuScreen(model);
                BuildMenu();
                model.Show();
            }
        }

        /// <summary>
        /// Disposes the view of a screen that has left the stack, unless it is a workflow page (the
        /// workflow keeps its pages), it is shown again or another entry still uses it.
        /// </summary>
        private void ReleaseView(ScreenEntry removed, ScreenEntry next)
        {
            if (removed.IsWorkflowPage)
            {
                return;
            }

            if ((next != null && ReferenceEquals(next.ScreenView, removed.ScreenView)) ||
                screens.Any(entry => ReferenceEquals(entry.ScreenView, removed.ScreenView)))
            {
                return;
            }

            Control control = removed.ScreenView as Control;
            if (control != null)
            {
                removed.ScreenView.ScreenModel = null;
                control.Dispose();
            }
        }

        private void SetMenuScreen(IScreenModel model)
        {
            if (menuScreen != null)
            {
                menuScreen.ActionsChanged -= HandleActionsChanged;
            }

            menuScreen = model;

            if (menuScreen != null)
            {
                menuScreen.ActionsChanged += HandleActionsChanged;
            }
        }

        private void BuildMenu()
        {
            IScreenModel model = menuScreen;
            if (model == null)
            {
                return;
            }

            IScreenMenuBuilder builder = model.ScreenMenuBuilder;
            if (builder != null)
            {
                builder.Build();
            }

            terminalShell.UpdateMenuState();
        }

        private void HandleActionsChanged(object sender, EventArgs e)
        {
            terminalShell.RunInUIThread(() =>
            {
                if (ReferenceEquals(sender, menuScreen))
                {
                    BuildMenu();
                }
            });
        }

        /// <summary>
        /// The keys of the terminal: A opens the menu, B runs the default action, print screen saves
        /// the screen; every other key goes to the current screen.
        /// </summary>
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            if (e.KeyCode == Keys.Snapshot)
            {
                CaptureScreen();
                e.Handled = true;
            }
            else if (e.KeyCode == UIConfiguration.ButtonA)
            {
                terminalShell.ShowActions();
                e.Handled = true;
            }
            else if (e.KeyCode == UIConfiguration.ButtonB)
            {
                terminalShell.ExecuteDefaultAction();
                e.Handled = true;
            }
            else
            {
                IScreenModel screen = CurrentScreen;
                if (screen != null)
                {
                    e.Handled = screen.ProcessKeys(e.KeyData);
                }
            }
        }

        /// <summary>
        /// A screen on the stack.
        /// </summary>
        private sealed class ScreenEntry
        {
            public ScreenEntry(IScreenView screenView, IScreenModel screenModel, IScreenWorkflow workflow, bool isWorkflowPage)
            {
                ScreenView = screenView;
                ScreenModel = screenModel;
                Workflow = workflow;
                IsWorkflowPage = isWorkflowPage;
            }

            public IScreenView ScreenView { get; private set; }

            public IScreenModel ScreenModel { get; private set; }

            /// <summary>
            /// The workflow that was running when the screen was shown, or null.
            /// </summary>
            public IScreenWorkflow Workflow { get; private set; }

            public bool IsWorkflowPage { get; private set; }
        }

        /// <summary>
        /// A running workflow; its pages and dialogs lie above <see cref="BaseIndex"/> on the stack.
        /// </summary>
        private sealed class WorkflowEntry
        {
            public WorkflowEntry(IScreenWorkflow workflow, int baseIndex)
            {
                Workflow = workflow;
                BaseIndex = baseIndex;
            }

            public IScreenWorkflow Workflow { get; private set; }

            public int BaseIndex { get; private set; }
        }
    }
}
