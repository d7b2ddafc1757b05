namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// Tells the controller where a workflow goes after <see cref="IScreenWorkflow.NavigateNext"/> or
    /// <see cref="IScreenWorkflow.NavigatePrevious"/>: stay where it is, show a page, or leave the
    /// workflow.
    /// </summary>
    public sealed class NavigateAction
    {
        private static readonly NavigateAction noAction = new NavigateAction(false, null, null);
        private static readonly NavigateAction leaveWorkflow = new NavigateAction(true, null, null);

        private readonly bool leavesWorkflow;
        private readonly IScreenModel screenModel;
        private readonly IScreenView screenView;

        private NavigateAction(bool leavesWorkflow, IScreenModel screenModel, IScreenView screenView)
        {
            this.leavesWorkflow = leavesWorkflow;
            this.screenModel = screenModel;
            this.screenView = screenView;
        }

        /// <summary>
        /// Gets the action that keeps the current screen (for example while a dialog of the
        /// workflow is shown).
        /// </summary>
        public static NavigateAction NoAction
        {
            get { return noAction; }
        }

        /// <summary>
        /// Gets the action that closes the workflow and returns to the screen it was started from.
        /// </summary>
        public static NavigateAction LeaveWorkflow
        {
            get { return leaveWorkflow; }
        }

        /// <summary>
        /// Creates the action that shows the given workflow page.
        /// </summary>
        /// <param name="screenModel">The model of the page.</param>
        /// <param name="screenView">The view of the page.</param>
        /// <returns>The action; <see cref="NoAction"/> when the page is missing.</returns>
        public static NavigateAction NavigateTo(IScreenModel screenModel, IScreenView screenView)
        {
            if (screenModel == null || screenView == null)
            {
                return noAction;
            }

            return new NavigateAction(false, screenModel, screenView);
        }

        /// <summary>
        /// Gets a value indicating whether the workflow is to be left.
        /// </summary>
        public bool IsLeaveWorkflow
        {
            get { return leavesWorkflow; }
        }

        /// <summary>
        /// Gets the model of the page to show, or null.
        /// </summary>
        public IScreenModel ScreenModel
        {
            get { return screenModel; }
        }

        /// <summary>
        /// Gets the view of the page to show, or null.
        /// </summary>
        public IScreenView ScreenView
        {
            get { return screenView; }
        }
    }
}
