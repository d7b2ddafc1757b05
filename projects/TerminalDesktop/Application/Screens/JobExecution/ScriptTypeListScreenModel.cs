using System;
using System.Collections.Generic;
using NLog;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    /// <summary>
    /// Screen model listing the stored script names. Choosing one creates a method from that script
    /// through AddMethodUserAction.
    /// </summary>
    public class ScriptTypeListScreenModel : ApplicationScreenModelBase
    {
        #region Construction and initialization

        private static readonly Logger logger = LogManager.GetLogger(typeof(ScriptTypeListScreenModel).FullName);

        /// <summary>
        /// Defines the name of the property that transfers changes for the script type list to subscribers.  
        /// Value = "ScriptTypeList".
        /// </summary>
        public const string ScriptTypeListChanged = "ScriptTypeList";
        #endregion

        /// <summary>
        /// Written by the view whenever an item becomes selected. While it is null, CreateMethod
        /// does nothing.
        /// </summary>
        private string selectedScriptType;
        /// <summary>
        /// Filled once when the screen is created, in the order the storage service returns the
        /// names, without sorting or splitting.
        /// </summary>
        private readonly List<String> scriptTypeList = new List<String>();                  // the script type list

        /// <summary>
        /// Initializes a new instance of the class <see cref="ScriptTypeListScreenModel"/>.
        /// </summary>
        public ScriptTypeListScreenModel()
        {
        }

        #region IApplicationScreenModel implementation

        /// <summary>
        /// Gets the screen name at the bottom of the screen.
        /// </summary>
        /// <value>The screen name.</value>
        public override string StatusText
        {
            get
            {
                // A fixed string, not a resource, so this status text is not localized.
                return "Select Script";
            }
        }

        /// <summary>
        /// Gets the list of script types.
        /// </summary>
        /// <value>The list of script types.</value>
        public IEnumerable<String> ScriptTypeList
        {
            get { return scriptTypeList; }
            // A null assignment is ignored. Otherwise the list is refilled in place and
            // subscribers are notified.
            protected set
            {
                if (value != null)
                {
                    scriptTypeList.Clear();
                    scriptTypeList.AddRange(value);
                    OnPropertyChanged(ScriptTypeListChanged);
                }
            }
        }

        /// <summary>
        /// Setting this raises no notification. Only CreateMethod reads it.
        /// </summary>
        public string SelectedScriptType
        {
            get { return selectedScriptType; }
            set => selectedScriptType = value;
        }

        /// <summary>
        /// Creates a method from the selected script with an empty menu path. Returns without
        /// effect when there is no controller or no selection.
        /// </summary>
        public void CreateMethod()
        {
            if (Controller == null)
            {
                return;
            }

            if (selectedScriptType != null)
            {
                Controller.ExecuteUserAction(new AddMethodUserAction(this, new String[] { }, selectedScriptType));
            }
        }

        /// <summary>
        /// Called when the screen is shown.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">EventArgs for this action</param>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            TerminalController controller = Controller;
        }

        /// <summary>
        /// Called when the screen is activated.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">EventArgs for this action</param>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called when the screen is deactivated.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">EventArgs for this action</param>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called when the screen is created.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">EventArgs for this action</param>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            // loads the stored script names  
            LoadScripts();
        }

        #endregion

        /// <summary>
        /// Loads the stored script names from the controller.
        /// </summary>
        private void LoadScripts()
        {
            TerminalController controller = Controller;
            if (controller == null)
            {
                return;
            }
            // Adds to the existing entries without clearing them, so every call after the first
            // would list each name again. Only HandleScreenCreated calls this.
            scriptTypeList.AddRange(controller.MachineServices.ScriptStorageService.GetAllStoredScriptNames());
            OnPropertyChanged(ScriptTypeListChanged);
        }
    }
}
