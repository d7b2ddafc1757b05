#region Using Directives

using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

#endregion

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    /// <summary>
    /// An user action for scan user actions belonging to the "Ok"-button.
    /// </summary>    
    internal class DeactivateServiceIssuesScreenUserAction : AbstractUserAction
    {
        #region Fields

        // The associated view model for the parent screen.
        private readonly ServiceIssuesScreenModel serviceIssuesScreenModel;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DeactivateServiceIssuesScreenUserAction"/> class.
        /// </summary>
        /// <param name="serviceIssuesScreenModel">The associated screen model instance.</param>
        /// <param name="menuPath">The menu path to which the user action belongs.</param>
        public DeactivateServiceIssuesScreenUserAction(ServiceIssuesScreenModel serviceIssuesScreenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_Ok, menuPath)
        {
            // IsExecutable and Execute both use the model without checking it, so a null model is
            // rejected here.
            if (serviceIssuesScreenModel == null)
            {
                throw new System.ArgumentNullException("serviceIssuesScreenModel");
            }

            this.serviceIssuesScreenModel = serviceIssuesScreenModel;
        }

        #endregion

        #region User Action Overrides

        /// <summary>
        /// Gets a value indicating whether the user action can be executed.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the user action can be executed; otherwise, <see langword="false"/>.
        /// </value>
        public override bool IsExecutable
        {
            // All over an empty task list returns true, so Ok is enabled when there are no tasks.
            // Any task that is available, executable and not closed keeps Ok disabled.
            get
            {
                // Disable if there is one executable item left
                return this.serviceIssuesScreenModel.TaskList.All(x => !x.IsAvailable || !x.IsExecutable || x.IsClosed);
            }
        }

        /// <summary>
        /// Executes the user action.
        /// </summary>
        public override void Execute()
        {
            // Close service issues screen and go to the next target screen
            this.serviceIssuesScreenModel.FinishHandlingServiceIssues();
        }

        #endregion
    }
}
