namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.LocalTerminal.Application.Main;
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusApi.Task;

    /// <summary>
    /// Screen model of a screen which gives information about an incomplete module and user can replace it
    /// </summary>
    public class ServiceIssueIncompleteModuleScreenModel : WorkflowScreenModelBase
    {
        /// <summary>
        /// Property name for changed incomplete object, used to notify view.
        /// </summary>
        internal const string IncompleteMachineObjectChanged = "IncompleteMachineObjectChanged";

        /// <summary>
        /// Property name for changed help text, used to notify view.
        /// </summary>
        internal const string HelpTextChanged = "HelpText";

        /// <summary>
        /// Logging instance.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(ServiceIssueIncompleteModuleScreenModel).FullName);

        /// <summary>
        /// Supported replacement selection.
        /// </summary>
        private readonly Dictionary<String, List<Telbezo.Palplus.Base.MachineObjectReference>> deviceFunctionsList = new Dictionary<string, List<Telbezo.Palplus.Base.MachineObjectReference>>();

        /// <summary>
        /// Structure for persisting replacements.
        /// </summary>
        private readonly Dictionary<String, Telbezo.Palplus.Base.MachineObjectReference> replacementFunctionsList = new Dictionary<string, Telbezo.Palplus.Base.MachineObjectReference>();

        /// <summary>
        /// Selected replacement module for the broken module.
        /// </summary>
        private Telbezo.Palplus.Base.MachineObjectReference selectedReplacement;

        /// <summary>
        /// Text to be displayed in the information label.
        /// </summary>
        private string infoText;

        /// <summary>
        /// Task resolving the service issue.
        /// </summary>
        private Task resolveServiceIssueTask;

        /// <summary>
        /// Val to indicate that task in task status list should be closed
        /// </summary>
        private readonly TaskListScreenModel.TaskStatus taskStatus = new TaskListScreenModel.TaskStatus();

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceIssueIncompleteModuleScreenModel"/> class.
        /// </summary>
        /// <param name="workflow">The workflow.</param>
        public ServiceIssueIncompleteModuleScreenModel(ApplicationWorkflowBase workflow)
            : base(workflow)
        {
            // Saving is blocked while a utility activity runs or a list item is being edited, so
            // an unfinished selection is never saved.
            this.SaveMachineObjectReplacementUserAction = new UIFramework.GenericUserAction
                                                           {
                                                               Name = "OK",
                                                               Text = Telbezo.Palplus.Resources.TerminalResources.MenuItem_Ok,
                                                               ActionMethod = this.SaveDeviceAssignmentsAsync,
                                                               IsAvailableMethod = () => true,
                                                               IsExecutableMethod = () => !this.IsUtilityActivityRunning && !this.IsInEditMode
                                                           };
        }

        /// <summary>
        /// Gets the status text.
        /// </summary>
        public override string StatusText
        {
            get { return Telbezo.Palplus.Resources.TerminalResources.StatusText_IncompleteModule; }
        }

        /// <summary>
        /// Gets the help text.
        /// </summary>
        public string HelpText
        {
            get { return Telbezo.Palplus.Resources.TerminalResources.HelpText_IncompleteModule; }
        }

        /// <summary>
        /// Gets the user action for save button.
        /// </summary>
        public UIFramework.IUserAction SaveMachineObjectReplacementUserAction { get; private set; }

        /// <summary>
        /// Gets the default user action.
        /// </summary>
        public override UIFramework.IUserAction DefaultUserAction
        {
            get { return this.SaveMachineObjectReplacementUserAction; }
        }

        /// <summary>
        /// Gets the information text.
        /// </summary>
        public override string InfoText
        {
            get
            {
                // Never returns null, so the view can assign the text directly.
                return this.infoText ?? string.Empty;
            }

            set
            {
                if (this.infoText != value)
                {
                    this.infoText = value;
                    this.OnPropertyChanged(InfoTextChanged);
                }
            }
        }

        /// <summary>
        /// Gets the title
        /// </summary>
        public override string TitleDescription
        {
            get
            {
                // Throws if IncompleteMachineObjectReference has not been set before the title is
                // requested.
                return this.IncompleteMachineObjectReference.ObjectName;
            }
        }

        /// <summary>
        /// Gets the incomplete module reference for dialog title.
        /// </summary>
        public MachineObjectReference IncompleteMachineObjectReference { get; set; }

        /// <summary>
        /// Selected replacement for incomplete module.
        /// </summary>
        public Telbezo.Palplus.Base.MachineObjectReference SelectedReplacement
        {
            get
            {
                return this.selectedReplacement;
            }

            set
            {
                // The new text is only set while editing is allowed; actions are refreshed in any
                // case.
                this.selectedReplacement = value;

                if (this.CanBeEdited)
                {
                    this.InfoText = string.Format(System.Globalization.CultureInfo.InvariantCulture, Telbezo.Palplus.Resources.TerminalResources.InfoText_MissingModule, this.IncompleteMachineObjectReference.ObjectName);
                }

                this.OnActionsChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets a list of possible replacements.
        /// </summary>
        public IEnumerable<KeyValuePair<String, List<Telbezo.Palplus.Base.MachineObjectReference>>> DeviceFunctionsList
        {
            get { return this.deviceFunctionsList; }
            set
            {
                // The setter copies the pairs into the own dictionary; a duplicate key in the
                // input throws from Add.
                this.deviceFunctionsList.Clear();
                foreach (var keyValuePair in value)
                {
                    this.deviceFunctionsList.Add(keyValuePair.Key, keyValuePair.Value);
                }
            }
        }

        /// <summary>
        /// Returns the assigned replacement module.
        /// </summary>
        /// <param name="deviceFunction">Name of the device function the replacement module is assigned to</param>
        /// <returns>The assigned replacement module or null.</returns>
        public Telbezo.Palplus.Base.MachineObjectReference GetReplacementForDeviceFunction(string deviceFunction)
        {
           Telbezo.Palplus.Base.MachineObjectReference retrievedReplacement;
            // Null for a function with no stored replacement, including unknown keys.
            if (!this.replacementFunctionsList.TryGetValue(deviceFunction, out retrievedReplacement))
            {
                return null;
            }

            return retrievedReplacement;
        }

        /// <summary>
        /// Saves the assigned replacement module in the struct.
        /// </summary>
        /// <param name="deviceFunction">Name of the device function the replacement module should be assigned to</param>
        /// <param name="replacement">The replacement assigned</param>
        public void SetReplacementForDeviceFunction(string deviceFunction, Telbezo.Palplus.Base.MachineObjectReference replacement)
        {
            // Remove then Add replaces an earlier choice, so each device function holds at most
            // one replacement.
            if (this.replacementFunctionsList.ContainsKey(deviceFunction))
            {
                this.replacementFunctionsList.Remove(deviceFunction);
            }

            // A null replacement is stored as well, as done for functions without options when the
            // screen is created.
            this.replacementFunctionsList.Add(deviceFunction, replacement);

            if (this.CanBeEdited)
            {
                this.InfoText = string.Format(System.Globalization.CultureInfo.InvariantCulture, Telbezo.Palplus.Resources.TerminalResources.InfoText_IncompleteModule, this.IncompleteMachineObjectReference.ObjectName);
            }

            this.OnActionsChanged(EventArgs.Empty);
        }
        
        /// <summary>
        /// Handles a screen shown event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            this.OnActionsChanged(EventArgs.Empty);
            this.OnPropertyChanged(TitleChanged);
        }

        /// <summary>
        /// Handles a screen activated event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            this.OnPropertyChanged(HelpTextChanged);
            this.OnPropertyChanged(IncompleteMachineObjectChanged);
        }
        
        /// <summary>
        /// Handles a screen deactivated event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Handles a screen created event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            // Preselects the first option of each function; a function with an empty option list
            // gets null and is saved as such.
            foreach (KeyValuePair<string, List<MachineObjectReference>> keyValuePair in this.DeviceFunctionsList)
            {
                this.SetReplacementForDeviceFunction(keyValuePair.Key, keyValuePair.Value.FirstOrDefault());
            }
        }

        /// <summary>
        /// Handles cancel editing request.
        /// </summary>
        public override void HandleCancelEditingRequested()
        {
        }

        /// <summary>
        /// Saves the assigned replacement modules in teh PML of the PAL service.
        /// </summary>
        public void SaveDeviceAssignmentsAsync()
        {
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // Only one save is ever started per screen; the task field is never cleared, so
            // further presses do nothing.
            if (null != resolveServiceIssueTask)
            {
                return;
            }

            // Taken on the UI thread so continuations can show dialogs and close the workflow.
            TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();

            // A snapshot of the assignments is taken so later edits on the UI thread do not change
            // the list being saved.
            var functions = this.replacementFunctionsList.ToArray();

            this.resolveServiceIssueTask = new Task(
                () =>
                {
                    foreach (var function in functions)
                    {
                        // Each replacement is added to the incomplete composite in turn; an
                        // exception stops the loop and leads to OnFail.
                        controller.MachineServices.MaintenanceService.AddToComposite(this.IncompleteMachineObjectReference, function.Value);
                        controller.IsRestartNeeded = true;
                    }
                },
                null,
                TaskCreationOptions.LongRunning);

            this.resolveServiceIssueTask.ContinueWith(
               new Continuation()
               {
                   OnFail = (task) =>
                   {
                       logger.ErrorException("Could not add child to incomplete device function.", task.Exception);
                       UIFramework.ScreenHelper.ShowErrorDialog(controller.TerminalShell, Telbezo.Palplus.Resources.TerminalResources.DialogTitle_SaveDeviceAssignements, Telbezo.Palplus.Base.ModelTranslations.FormatMessage(Telbezo.Palplus.Resources.MessagesKeys.MessageSaveFailed));
                   },
                   OnSucceed = task =>
                   {
                       bool isRobotModule;
                       // The capability check is used when the object can be found; otherwise the
                       // description name decides whether it is a robot arm.
                       var incompleteMachineObject = controller.MachineServices.DataService.GetMachineObject(this.IncompleteMachineObjectReference);
                       if (incompleteMachineObject != null)
                       {
                           isRobotModule = incompleteMachineObject.MachineObjectDescription.HasCapability("IRobotArm");
                       }
                       else
                       {
                           isRobotModule = this.IncompleteMachineObjectReference.DescriptionName.StartsWith("RobotArm");
                       }

                       if (isRobotModule)
                       {
                           // A robot module's teaching and calibration are reset and then
                           // persisted, because the new parts make the old teaching invalid.
                           controller.MachineServices.DataService.ResetTeachingAndCalibration(this.IncompleteMachineObjectReference.ObjectName);
                           controller.MachineServices.DataService.PersistMachineConfiguration();
                       }

                       controller.IsRestartNeeded = true;
                       // Marks the workflow's task as closed; on failure it stays open when the
                       // workflow is closed.
                       this.taskStatus.IsClosed = true;
                   },
                   OnTerminate = task =>
                   {
                       // Runs after every outcome, so the workflow is always closed once saving
                       // ends.
                       controller.CloseWorkflow(this.taskStatus, false);
                   }
               },
               scheduler);
             
            this.resolveServiceIssueTask.Start();
            
            // Refreshes the actions so the OK button reflects the running task.
            this.OnActionsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Handle back button related actions like return to upper menu.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            // disallow back button if utility activity is running
            if (this.IsUtilityActivityRunning)
            {
                return;
            }

            base.HandleBackButtonPressed();
        }

        /// <summary>
        /// Handle home button related actions like switch to start screen.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            // Home follows the same rules as back, so it is also refused while a utility activity
            // runs.
            this.HandleBackButtonPressed();
        }

        /// <summary>
        /// Handle stop button related activities.
        /// </summary>
        public override void HandleStopButtonPressed()
        {
            // allow stop button if the view is not in edit mode
            if (!this.IsInEditMode)
            {
                // Stop is refused while a list item is being edited.
                base.HandleStopButtonPressed();
            }
        }

        /// <summary>
        /// Handles both function buttons pressed.
        /// </summary>
        public override void HandleBothFunctionButtonsPressed()
        {
            // Check if an edit is active
            if (this.IsInEditMode)
            {
                // Ignore both function buttons simultaneously pressed on editing
                return;
            }

            // Check whether the utility task is currently running
            if (this.IsUtilityActivityRunning)
            {
                // Ignore both function buttons simultaneously pressed on waiting
                return;
            }

            base.HandleBothFunctionButtonsPressed();
        }

        /// <summary>
        /// Gets the UI representation of the ignore action.
        /// </summary>
        public UIFramework.IUserAction IgnoreUserAction { get; private set; }
    }
}
