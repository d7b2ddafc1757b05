using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using NLog;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    /// <summary>
    /// Defines the local script menu screen model.
    /// </summary>
    public class LocalScriptMenuScreenModel : ApplicationScreenModelBase
    {
        #region Construction and initialization

        /// <summary>
        /// The logging instance.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(LocalScriptMenuScreenModel).FullName);

        /// <summary>
        /// Defines the name of the action list property that transfers changes for the list of selectable actions to subscribers.
        /// </summary>
        public const String ActionListChanged = "ActionList";

        #endregion

        /// <summary>
        /// Null until the view reports a selection. It is reset to null whenever ActionList is
        /// replaced.
        /// </summary>
        private IUserAction selectedAction;                                         // the selected action
        /// <summary>
        /// Filled once in HandleScreenCreated with three entries in a fixed order: Scripts, Method,
        /// JobQueue. The view shows them in that order.
        /// </summary>
        private readonly List<IUserAction> actions = new List<IUserAction>();       // the actions to open the sub screens

        /// <summary>
        /// Initializes a new instance of the class <see cref="LocalScriptMenuScreenModel"/>.
        /// </summary>
        public LocalScriptMenuScreenModel()
        {
        }

        #region IApplicationScreenModel implementation

        /// <summary>
        /// Gets the screen name displayed in the status bar at the bottom of the screen.
        /// </summary>
        /// <value>The screen name.</value>
        public override String StatusText
        {
            get
            {
                return TerminalResources.MenuItem_LocalScripts;
            }
        }

        /// <summary>
        /// Gets the list of user actions available for this screen.
        /// </summary>
        public override IEnumerable<IUserAction> UserActions
        {
            get
            {
                // Returns a new empty list on every read, so this screen offers no user actions of
                // its own. Its entries are reached through ActionList instead.
                return new List<IUserAction>();
            }
        }

        public IEnumerable<IUserAction> ActionList
        {
            get { return actions; }
            // A null assignment is ignored. A new list clears the selection before subscribers are
            // notified, so ShowDetails cannot run an action from the old list.
            protected set
            {
                if (value != null)
                {
                    actions.Clear();
                    actions.AddRange(value);
                    selectedAction = null;
                    OnPropertyChanged(ActionListChanged);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected action.
        /// </summary>
        public IUserAction SelectedAction
        {
            get { return selectedAction; }
            // Raises a screen change rather than a property change, so setting the selection does
            // not make the view rebuild the list.
            set
            {
                selectedAction = value;
                OnScreenChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs the selected entry's action, which activates that entry's screen. Nothing happens
        /// when there is no controller or no selection.
        /// </summary>
        public void ShowDetails()
        {
            TerminalController controller = Controller;
            if (controller != null)
            {
                if (selectedAction != null)
                {
                    controller.ExecuteUserAction(selectedAction);
                }
            }
        }

        /// <summary>
        /// Gets called when the screen switches from 'hidden' to 'shown'.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Additional event arguments.</param>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Gets called when the screen becomes the active screen.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Additional event arguments.</param>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
 
            // Raised on every activation so that the view rebuilds the menu and reselects the
            // previous entry by its caption.
            OnPropertyChanged(ActionListChanged);

        }

        /// <summary>
        /// Gets called when the screen becomes the inactive screen.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Additional event arguments.</param>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Gets called when the screen is created.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Additional event arguments.</param>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            // Without a controller no entries are added and the menu stays empty.
            TerminalController controller = Controller;
            if (controller == null)
            {
                return;
            }
            // Every entry is always available and executable and has an empty menu path. Name is a
            // fixed identifier; Text comes from the resources and is what the view shows.
            actions.Add(new GenericActivateScreenUserAction(controller, typeof(ScriptListScreenView), typeof(ScriptListScreenModel))
            {
                Name = "Scripts",
                Text = TerminalResources.MenuItem_Scripts,
                IsAvailableMethod = () => { return true; },
                IsExecutableMethod = () => { return true; },
                MenuPath = new String[] { },
            });
            actions.Add(new GenericActivateScreenUserAction(controller, typeof(MethodListScreenView), typeof(MethodListScreenModel))
            {
                Name = "Method",
                Text = TerminalResources.MenuItem_Methods,
                IsAvailableMethod = () => { return true; },
                IsExecutableMethod = () => { return true; },
                MenuPath = new String[] { },
            });
            actions.Add(new GenericActivateScreenUserAction(controller, typeof(JobListScreenView), typeof(JobListScreenModel))
            {
                Name = "JobQueue",
                Text = TerminalResources.MenuItem_JobQueue,
                IsAvailableMethod = () => { return true; },
                IsExecutableMethod = () => { return true; },
                MenuPath = new String[] { },

            });
        }

        #endregion
    }
}
