/*
 * Lists the method names held in script storage and opens a chosen one for parameter editing. When
 * the screen is created it builds four user actions. On activation it reloads the names from
 * storage and raises MethodListChanged so the view rebuilds its list. The view writes
 * SelectedMethod as items are selected, and ShowDetails reads it. ShowDetails may ask the operator
 * to confirm, then loads the method, passes its parameters to the job executor's AdjustParameters,
 * and activates the parameter screen with the method and that result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;


namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    public class MethodListScreenModel : ApplicationScreenModelBase
    {
        /// <summary>
        /// Property name passed to OnPropertyChanged whenever the list content may have changed;
        /// the view compares against this exact string to decide whether to rebuild its items.
        /// </summary>
        public const string MethodListChanged = "MethodList";

        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(MethodListScreenModel).FullName);

        /// <summary>
        /// Unsorted cache of stored method names, filled only by LoadMethods, which clears it first
        /// so repeated loads never pile up earlier entries.
        /// </summary>
        private readonly List<String> methodList = new List<string>();
        private String selectedMethod;
        /// <summary>
        /// Stays empty until HandleScreenCreated runs CreateActions with a controller present;
        /// UserActions hands out this same list instance.
        /// </summary>
        private readonly List<IUserAction> actions = new List<IUserAction>();
        private IUserAction editUserAction;

        /// <summary>
        /// The first delegate runs ShowDetails, the second reports whether any method name is
        /// currently loaded, and the third always returns true.
        /// </summary>
        public MethodListScreenModel() : base()
        {
            // init edit user action
            editUserAction = new GenericUserAction("Edit Method", String.Format(Resources.TerminalResources.MenuItem_Edit, String.Empty),
                                                 new Action(() =>
                                                 {
                                                     ShowDetails();
                                                 }),
                                                new Func<Boolean>(() =>
                                                 {
                                                     return methodList.Count > 0;
                                                 }),
                                                 new Func<Boolean>(() => true));
        }

        #region RequestBase implementation

        /// <summary>
        /// Returns the status text.
        /// </summary>        
        public override String StatusText { get { return Resources.TerminalResources.StatusText_Methods; } }

        /// <summary>
        /// Returns the applicable user actions.
        /// </summary>
        public override IEnumerable<IUserAction> UserActions
        {
            get { return actions; }
        }

        /// <summary>
        /// Gets the default user action, which edits the selected method.
        /// </summary>
        public override IUserAction DefaultUserAction { get { return editUserAction; } }

        /// <summary>
        /// Gets the sorted list of stored method names.
        /// </summary>
        public IEnumerable<String> MethodList
        {
            // Sorting happens on every read with default string ordering, so the cache keeps
            // storage order while callers see sorted names; the query is deferred and reflects the
            // list at the moment it is enumerated.
            get { return from b in methodList orderby (b) select b; }
            // The assigned value is never stored: a non-null value only raises MethodListChanged,
            // and a null one does nothing.
            protected set
            {
                if (value != null)
                {
                    OnPropertyChanged(MethodListChanged);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected method name.
        /// </summary>
        public String SelectedMethod
        {
            get { return selectedMethod; }
            set
            {
                selectedMethod = value;
                // Raises a screen-changed notification, not MethodListChanged, so the view's
                // property handler does not rebuild the list for a selection change.
                OnScreenChanged(EventArgs.Empty);
            }
        }

        #endregion

        #region ScreenModelBase implementation

        /// <summary>
        /// Handles the Screen Shown Event.
        /// </summary>
        /// <param name="sender">Sender of this event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the Screen Activated Event.
        /// </summary>
        /// <param name="sender">Sender of this event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            // Reload already loads and notifies when a controller exists; the following load and
            // notification repeat that. Without a controller both loads return early, but the last
            // notification still fires and the view redraws from the cached names.
            Reload();
            LoadMethods();
            OnPropertyChanged(MethodListChanged);
        }
      
        /// <summary>
        /// Handles the Screen Deactivated Event.
        /// </summary>
        /// <param name="sender">Sender of this event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the Screen Created Event.
        /// </summary>
        /// <param name="sender">Sender of this event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            // Actions are added only here; if the controller is still null at creation, the
            // actions list stays empty.
            CreateActions();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Reloads the details.
        /// </summary>
        internal void Reload()
        {
            // Without a controller there is no storage to read, so nothing is loaded or announced.
            if (Controller == null)
            {
                return;
            }

            //Load data
            LoadMethods();

            //Notify changes
            OnPropertyChanged(MethodListChanged);
        }

        /// <summary>
        /// Loads the methods.
        /// </summary>
        private void LoadMethods()
        {
            var terminalController = this.Controller;
            if (terminalController == null)
            {
                return;
            }

            // The list is emptied before the storage call, so if GetAllStoredMethodNames throws,
            // the cache is left empty rather than stale.
            methodList.Clear();
            methodList.AddRange(terminalController.MachineServices.ScriptStorageService.GetAllStoredMethodNames());            
        }

        /// <summary>
        /// Creates the actions.
        /// </summary>
        private void CreateActions()
        {
            if (Controller == null)
            {
                return;
            }

            // Each action receives this model and an empty string array; the insertion order is
            // the order UserActions returns them.
            actions.Add(new UserActions.JobExecution.ActivateScriptTypeListScreenUserAction(this, new string[0]));
            actions.Add(new UserActions.JobExecution.CopyMethodUserAction(this, new string[0]));
            actions.Add(new UserActions.JobExecution.DeleteMethodUserAction(this, new string[0]));
            actions.Add(new UserActions.JobExecution.EditMethodUserAction(this, new string[0]));
        }


        /// <summary>
        /// Opens the parameter editor for SelectedMethod; returns without effect when there is no
        /// controller or no selection.
        /// </summary>
        internal void ShowDetails()
        {
            var terminalController = this.Controller;
            if (terminalController == null)
            {
                return;
            }

            var methodName = this.SelectedMethod;

            if (methodName != null)
            {
                // Only the text before the first dot is checked; "A.B" gives "A", and a name
                // without a dot is used whole.
                string scriptObjectName = methodName.Split(new char[] { '.' }).ElementAt(0);

                // The check is keyed by this screen's client id and the script object name; a
                // false result means the method may be in use, so the operator is asked before
                // editing continues.
                if (!terminalController.MachineServices.ScriptStorageService.CanDeleteMethod(this.ClientId.ToString(),scriptObjectName))
                {
                    //this method may be in use
                    var yesNoRes = ScreenHelper.ShowConfirmationDialog(terminalController.TerminalShell,
                                                      terminalController.DefaultDialogTitle,
                                                      Resources.TerminalResources.DialogText_MethodWarning, true);

                    // Only an explicit No stops here; any other answer continues to the editor.
                    if (yesNoRes == Telbezo.Palplus.Base.Messaging.MessageAction.No)
                    {
                        return;
                    }
                }

                // The full dotted name is used to load the method, unlike the shortened name
                // checked above.
                var method = terminalController.MachineServices.ScriptStorageService.GetMethod(methodName);
                // Whatever AdjustParameters returns is handed to the new screen, which lists those
                // parameters to the operator once when it is activated.
                var ajustedParameters = terminalController.JobExecutor.AdjustParameters(method.Parameters);
                terminalController.ActivateNextScreen(new MethodParameterScreenView(),
                                                      new MethodParameterScreenModel(method, ajustedParameters));
            }
        }
        #endregion
    }
}
