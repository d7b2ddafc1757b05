/*
 * Lets the user choose a replacement for a machine object reported as missing, and saves that
 * choice through the maintenance service. The workflow sets MissingMachineObject and
 * ReplacementCandidates, and HandleScreenCreated preselects the first candidate. The OK action
 * runs ReplaceMissingDevice on a long-running task. On success the continuation flags a restart
 * and closes the workflow; on failure it logs and shows an error dialog. Back, home, stop and
 * both-function-button presses are ignored while a utility activity runs or the screen is in edit
 * mode.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.PalPlusApi.Task;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Model for setting internal device of a missing module.
    /// </summary>
	public class ServiceIssueMissingModuleScreenModel : WorkflowScreenModelBase
	{
        /// <summary>
        /// Flag of this model definition.
        /// </summary>
        internal const string MissingMachineObjectChanged = "MissingMachineObject";

        /// <summary>
        /// Property help text of this model definition.
        /// </summary>
        internal const string HelpTextChanged = "HelpText";

        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(ServiceIssueMissingModuleScreenModel).FullName);

        /// <summary>
        /// Kept for the whole life of the model; on a successful save it is marked closed and
        /// handed to CloseWorkflow.
        /// </summary>
        private  readonly TaskListScreenModel.TaskStatus taskStatus = new TaskListScreenModel.TaskStatus();
        /// <summary>
        /// The model owns this list and the setter only refills it, so the instance returned by
        /// ReplacementCandidates never changes.
        /// </summary>
        private readonly List<MachineObjectReference> replacementCandidates = new List<MachineObjectReference>();

		private MachineObjectReference selectedReplacement;
		private string infoText;
		
        private MachineObjectReference missingMachineObject;

	    /// <summary>
	    /// Constructor.
	    /// </summary>
	    /// <param name="applicationScreenWorkflowBase">The application workflow base.</param>
        public ServiceIssueMissingModuleScreenModel(ApplicationWorkflowBase applicationScreenWorkflowBase)
            : base(applicationScreenWorkflowBase)
	    {
            SaveMachineObjectReplacementUserAction = new GenericUserAction
            {
                Name = "OK",
                Text = TerminalResources.MenuItem_Ok,
                ActionMethod = SaveMachineObjectReplacementAsync,
                IsAvailableMethod = () => true,
                IsExecutableMethod = () => !IsUtilityActivityRunning && !IsInEditMode
            };
	    }

        /// <inheritdoc/>
        public override string StatusText
        {
            get { return TerminalResources.StatusText_MissingModule; }
        }

        /// <inheritdoc/>
        public string HelpText
        {
            get { return TerminalResources.HelpText_MissingModule; }
        }

        /// <summary>
        /// Gets the save machine object replacement user action.
        /// </summary>
	    public IUserAction SaveMachineObjectReplacementUserAction { get; private set; }

        /// <inheritdoc/>
        public override IUserAction DefaultUserAction 
        {
            get { return SaveMachineObjectReplacementUserAction; }
        }

        /// <inheritdoc/>
        public override string InfoText
        {
            get
            {
                // Returns an empty string rather than null before any info text has been set.
                return infoText ?? string.Empty;
            }

            set
            {
                // Raises InfoTextChanged only when the value really differs, so setting the same
                // text again causes no redraw.
                if (infoText != value)
                {
                    infoText = value;
                    OnPropertyChanged(InfoTextChanged);
                }
            }
        }

        /// <inheritdoc/>
        public override string TitleDescription
        {
            // MissingMachineObject must be assigned before the title is read, because its
            // ObjectName is read without a null check.
            get { return MissingMachineObject.ObjectName; }
        }

        /// <summary>
        /// Gets or sets the missing machine object.
        /// </summary>
        public MachineObjectReference MissingMachineObject
        {
            get { return missingMachineObject; }
            // Raises no change notification; HandleScreenActivated raises
            // MissingMachineObjectChanged instead.
            set { missingMachineObject = value; }
        }

        /// <summary>
        /// Gets or sets the selected replacement.
        /// </summary>
        public MachineObjectReference SelectedReplacement 
        {
	        get { return selectedReplacement; }
            set 
	        { 
		        selectedReplacement = value;
		        // The info text uses MissingMachineObject.ObjectName, so the missing object must
		        // be set before a replacement is chosen on an editable screen.
		        if (CanBeEdited)
                    InfoText = string.Format(CultureInfo.InvariantCulture, TerminalResources.InfoText_MissingModule, MissingMachineObject.ObjectName);
		        // Makes the OK action re-evaluate whether it can run after the selection changes.
		        OnActionsChanged(EventArgs.Empty);
	        }
        }

	    /// <summary>
	    /// Gets or sets the list of replacements.
	    /// </summary>
        public IEnumerable<MachineObjectReference> ReplacementCandidates
	    {
	        get { return replacementCandidates; }
            // The list is cleared before the new items are copied in; if AddRange throws on a null
            // value, the list is left empty.
            set { replacementCandidates.Clear();
                replacementCandidates.AddRange(value); }
	    }



        /// <inheritdoc/>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            OnActionsChanged(EventArgs.Empty);
            OnPropertyChanged(TitleChanged);         
        }

        /// <inheritdoc/>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            OnPropertyChanged(HelpTextChanged);
            OnPropertyChanged(MissingMachineObjectChanged);
        }

        /// <inheritdoc/>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        /// <inheritdoc/>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            // Candidates must be assigned before the screen is created; with an empty list this
            // selects null.
            SelectedReplacement = ReplacementCandidates.FirstOrDefault();
        }

        private void SaveMachineObjectReplacementAsync()
        {
            // Keeps the controller in a local so the continuation handlers use the same instance
            // even if Controller changes later.
            var controller = Controller;
            // Without a controller nothing is started and the click does nothing.
            if (controller == null)
                return;
            // The continuation runs on the scheduler taken from the current synchronization
            // context, so its handlers can use the shell and controller there rather than on the
            // worker.
            var scheduler = TaskScheduler.FromCurrentSynchronizationContext();

            // The lambda reads MissingMachineObject and selectedReplacement when the task runs,
            // not when it is created.
            Task replaceTask = new Task(() => controller.MachineServices.MaintenanceService.ReplaceMissingDevice(MissingMachineObject, selectedReplacement), null, TaskCreationOptions.LongRunning);
            replaceTask.ContinueWith(new Continuation()
                {
                    OnFail = task =>
                                 {
                                     logger.ErrorException(
                                         "Could not replace missing machine object.", task.Exception);
                                     controller.TerminalShell.ShowErrorDialog(TerminalResources.DialogTitle_SaveReplacement,
                                                                              ModelTranslations.FormatMessage(
                                                                                  MessagesKeys.MessageSaveFailed, new object[0]));
                                 },
                    OnSucceed = task =>
                                    {
                                        // A successful replacement needs a restart, so the
                                        // controller is flagged before the workflow closes.
                                        controller.IsRestartNeeded = true;
                                        taskStatus.IsClosed = true;
                                        controller.CloseWorkflow(taskStatus);
                                    }
                }, scheduler);
            // The task is started only after the continuation is attached, so no completion can
            // happen before the handlers are in place.
            replaceTask.Start();

            // Information: After started the task the user actions should be updated: OK button will be disabled 
            // until save replacement module; after saved  OK button will be enabled again.
            OnActionsChanged(EventArgs.Empty);
        }

        /// <inheritdoc/>
        public override void HandleBackButtonPressed()
        {
            // Back is ignored while a utility activity runs, which keeps the save from being left
            // without its screen.
            if (IsUtilityActivityRunning) 
                return;
            base.HandleBackButtonPressed();
        }

        /// <inheritdoc/>
        public override void HandleHomeButtonPressed()
        {
            // Home follows the same rule as back and does not leave the workflow by another route.
            HandleBackButtonPressed();
        }

        /// <inheritdoc/>
        public override void HandleStopButtonPressed()
        {
            // Stop does nothing while the screen is in edit mode.
            if (IsInEditMode)
                return;
            base.HandleStopButtonPressed();
        }

        /// <inheritdoc/>
        public override void HandleCancelEditingRequested()
        {
            // ignore request because it is not needed in this case
        }

        /// <inheritdoc/>
        public override void HandleBothFunctionButtonsPressed()
        {
            // user can't stop the edit mode nor abort the utility activity
            if (IsInEditMode || IsUtilityActivityRunning) return;

            // the default is to abort the utility activity
            base.HandleBothFunctionButtonsPressed();
        }

        public IUserAction IgnoreUserAction { get; private set; }
	}
}
