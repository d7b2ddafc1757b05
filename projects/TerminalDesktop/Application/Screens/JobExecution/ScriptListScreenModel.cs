using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using Telbezo.Palplus.LocalTerminal.CustomControls;

using NLog;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    /// <summary>
    /// Defines the script list screen model for the controlled model.
    /// </summary>
    public class ScriptListScreenModel : ApplicationScreenModelBase
    {
        #region Construction and initialization

        /// <summary>
        /// The logging instance.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(ScriptListScreenModel).FullName);

        /// <summary>
        /// Defines the name of the script list property that transfers changes for the list of scripts to subscribers.
        /// </summary>
        public const String ScriptListChanged = "ScriptList";

        #endregion

        /// <summary>
        /// Holds the import and delete actions, built once in CreateActions and exposed through
        /// UserActions.
        /// </summary>
        private readonly List<IUserAction> actions = new List<IUserAction>();        // the actions available for this screen

        /// <summary>
        /// The full stored name, including the part after the first dot that the view shows in
        /// brackets.
        /// </summary>
        private string selectedScript;

        /// <summary>
        /// Cleared and refilled on each load. ScriptList hands out a sorted sequence instead of
        /// this list.
        /// </summary>
        private List<string> scriptList = new List<string>();

        /// <summary>
        /// Initializes a new instance of the class <see cref="ScriptListScreenModel"/>.
        /// </summary>
        public ScriptListScreenModel()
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
                return TerminalResources.StatusText_Scripts;
            }
        }
        /// <summary>
        /// Gets the list of user actions available for this screen.
        /// </summary>
        public override IEnumerable<IUserAction> UserActions
        {
            get { return actions; }
        }

        /// <summary>
        /// Reads the stored script names in alphabetical order.
        /// </summary>
        /// <value>The script names</value>
        public IEnumerable<String> ScriptList
        {
            get
            {
                // Sorted with the default string comparer and evaluated anew on each enumeration,
                // so readers always see the current contents. Duplicate names are kept.
                return scriptList.OrderBy(b => b);
            }
            // The assigned value is not stored. A non-null assignment only raises the change
            // notification, and null does nothing.
            protected set { if (value != null) OnPropertyChanged(ScriptListChanged); }
        }


        /// <summary>
        /// Gets or sets the selected script name.
        /// </summary>
        /// <value>The script name.</value>
        public string SelectedScript
        {
            get { return selectedScript; }
            set
            {
                // Raises a screen change rather than ScriptListChanged, so selecting a script does
                // not rebuild the list.
                selectedScript = value;
                OnScreenChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets called when the screen switches from hidden to shown.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Additional event arguments.</param>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Gets called when the screen is activated.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Additional event arguments.</param>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            // Reload loads and notifies only when a controller is present. The two calls after it
            // load and notify again, and the notification here is sent even without a controller,
            // using whatever list is already held.
            Reload();
            LoadScripts();
            OnPropertyChanged(ScriptListChanged);
        }

        /// <summary>
        /// Gets called when the screen is deactivated.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Additional event arguments.</param>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Gets called when the screen is created.
        /// Creates the user actions of this screen.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Additional event arguments.</param>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            CreateActions();
        }

        #endregion
        /// <summary>
        /// Reloads the names from storage and notifies the view. Does nothing when there is no
        /// controller.
        /// </summary>
        internal void Reload()
        {
            if (Controller == null)
            {
                return;
            }
            LoadScripts();
            OnPropertyChanged(ScriptListChanged);
        }

        /// <summary>
        /// Loads the stored script names.
        /// </summary>
        private void LoadScripts()
        {
            TerminalController controller = Controller;
            if (controller == null)
            {
                return;
            }
            // Cleared first so that repeated loads do not duplicate names. If the storage call
            // throws, the list is left empty.
            scriptList.Clear();
            scriptList.AddRange(controller.MachineServices.ScriptStorageService.GetAllStoredScriptNames());
        }
        private void CreateActions()
         {

            TerminalController controller = Controller;
            // Without a controller no actions are created, so UserActions stays empty and
            // DefaultUserAction is not set.
            if (controller == null)
            {
                return;
            }
          
            // Import can execute only while IsMachineIdleOrWaiting returns true. It also becomes
            // the screen's DefaultUserAction.
            GenericActivateScreenUserAction importScript = new GenericActivateScreenUserAction(controller, typeof(ImportScriptScreenView), typeof(ImportScriptScreenModel))
            {
                Name = "ImportScript",
                Text = TerminalResources.MenuItem_ImportScriptFile,
                IsExecutableMethod = IsMachineIdleOrWaiting,
            };
            actions.Add(importScript);
            // Delete is added without an executability delegate here, and it receives this model.
            actions.Add(new Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution.DeleteScriptUserAction(this, new String[] { }));
            DefaultUserAction = importScript;
        }

    }
    }
