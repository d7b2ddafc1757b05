using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Shown for a missing module. The user picks a replacement from the detected candidates, or
    /// "None" to purge the module. Either change requires a restart, and Ignore leaves without
    /// changes.
    /// </summary>
    public class MissingModuleScreenModel : ApplicationScreenModelBase, IScreenModelRunningActivity
    {
        new private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(MissingModuleScreenModel).FullName);

        /// <summary>
        /// Name of the property which has been changed
        /// </summary>
        internal const string MissingMachineObjectChanged = "MissingMachineObject";

        /// <summary>
        /// Name of the property which has been changed
        /// </summary>
        internal const string InfoTextChanged = "InfoText";

        /// <summary>
        /// Name of the property which has been changed
        /// </summary>
        internal const string HelpTextChanged = "HelpText";

        /// <summary>
        /// The missing machine object which has to be replaced.
        /// </summary>
        private readonly MachineObjectReference missingMachineObject;

        /// <summary>
        /// The replacement as currently selected by the user.
        /// </summary>
        private MachineObjectReference selectedReplacement;

        /// <summary>
        /// Text to display for the missing module.
        /// </summary>
        private string infoText;

        /// <summary>
        /// Set to true, if any item is in edit mode.
        /// </summary>
        private bool isInEditMode;

        /// <summary>
        /// Marked closed only after a replace or purge has succeeded.
        /// </summary>
        private readonly TaskListScreenModel.TaskStatus taskStatus = new TaskListScreenModel.TaskStatus();
        private readonly List<IUserAction> userActions;

        /// <summary>
        /// Creates a new replace device screen model.
        /// </summary>
        /// <param name="missingMachineObject">Object to replace.</param>
        public MissingModuleScreenModel(MachineObjectReference missingMachineObject)
        {
            if (missingMachineObject == null) throw new ArgumentNullException("missingMachineObject");

            this.missingMachineObject = missingMachineObject;
            // "None" is the marker for purging on save. The same marker is always the last
            // candidate.
            this.selectedReplacement = MachineObjectReference.FromObject("None", "None");
            this.infoText = string.Format(
                    CultureInfo.InvariantCulture,
                    TerminalResources.InfoText_MissingModule,
                    missingMachineObject.ObjectName);
            this.isInEditMode = false;

            // Ignore goes through HandleBackButtonPressed, so it is blocked while a utility
            // activity runs.
            IgnoreUserAction = new GenericUserAction
            {
                Name = "BackAction",
                Text = TerminalResources.MenuItem_Ignore,
                ActionMethod = HandleBackButtonPressed,
                IsAvailableMethod = () => true,
                IsExecutableMethod = () => !IsUtilityActivityRunning && !IsInEditMode,
            };

            // Only Ignore is listed. Saving is reached as the DefaultUserAction.
            this.userActions = new List<IUserAction>
            {
                IgnoreUserAction
            };

            SaveMachineObjectReplacementUserAction = new GenericUserAction
            {
                Name = "OK",
                Text = TerminalResources.MenuItem_Ok,

                ActionMethod = SaveMachineObjectReplacement,
                IsAvailableMethod = () => true,
                IsExecutableMethod = () => !IsUtilityActivityRunning && !IsInEditMode,
            };
        }

        #region Public Screen-Model-Properties

        /// <summary>
        /// Gets the status text to display for this screen.
        /// </summary>
        public override string StatusText => TerminalResources.StatusText_MissingModule;

        /// <summary>
        /// Gets the help text to display for this screen.
        /// </summary>
        public string HelpText => TerminalResources.HelpText_MissingModule;

        /// <summary>
        /// Gets list of user actions for this screen.
        /// </summary>
        public override IEnumerable<IUserAction> UserActions => this.userActions;

        #endregion

        #region Screen-Specific-Actions

        /// <summary>
        /// Gets the user action for setting the replacement of the missing module.
        /// </summary>
        public IUserAction SaveMachineObjectReplacementUserAction { get; private set; }

        public override IUserAction DefaultUserAction => SaveMachineObjectReplacementUserAction;

        #endregion

        #region Screen-Specific-Properties
        
        /// <summary>
        /// Gets or sets the info text to display for the missing module.
        /// </summary>
        public string InfoText
        {
            get { return this.infoText ?? string.Empty; }
            set
            {
                if (this.infoText != value)
                {
                    this.infoText = value;
                    OnPropertyChanged(InfoTextChanged);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether any item is in edit mode.
        /// </summary>
        public bool IsInEditMode
        {
            get { return this.isInEditMode; }
            set
            {
                if (value != this.isInEditMode)
                {
                    this.isInEditMode = value;
                    OnActionsChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets the missing machine object which has to be replaced.
        /// </summary>
        public MachineObjectReference MissingMachineObject =>
                this.missingMachineObject;

        /// <summary>
        /// Gets or sets the replacement as currently selected or entered by the user.
        /// </summary>
        public MachineObjectReference SelectedReplacement
        {
            get { return this.selectedReplacement; }
            set
            {
                this.selectedReplacement = value;

                // Update info text if this is not the initial set
                if (CanBeEdited)
                {
                    this.InfoText = string.Format(CultureInfo.InvariantCulture, TerminalResources.InfoText_MissingModule, this.missingMachineObject.ObjectName);
                }
                OnActionsChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the list of candidates replacements.
        /// </summary>
        /// <returns>A sequence of list machine objects which are candidates as replacement for the missing module.</returns>
        public IEnumerable<MachineObjectReference> GetCandidatesReplacements()
        {
            // This is an iterator, so the service call happens on the first enumeration. On the
            // two caught exceptions the list stays empty and only "None" is returned.
            var candidatesList = new List<MachineObjectReference>();

            try
            {
                candidatesList = Controller.MachineServices.MaintenanceService.GetCandidatesForMissingDevice(this.missingMachineObject).ToList();
            }
            catch (PalInvalidResourceException e)
            {
                logger.ErrorException("Could not get candidates for missing module.", e);
            }
            catch (PalResourceNotAvailableException e)
            {
                logger.ErrorException("Could not get candidates for missing module.",e);
            }

            foreach (MachineObjectReference candidate in candidatesList)
            {
                yield return candidate;
            }

            // Always yielded, so the sequence is never empty and First() always finds an element.
            yield return MachineObjectReference.FromObject("None", "None");
        }

        #endregion

        #region StateHandler

        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            // Sets the field directly, bypassing the setter's info text update. The first detected
            // candidate is preselected, or "None" if there are none. The notifications follow
            // below.
            this.selectedReplacement = GetCandidatesReplacements().First();           
           
            OnPropertyChanged(HelpTextChanged);
            OnPropertyChanged(MissingMachineObjectChanged);
            OnActionsChanged(EventArgs.Empty);
        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {

        }

        #endregion

        #region Actions

        /// <summary>
        /// Action to save the replacement device setting if the user has selected one.
        /// </summary>
        public void SaveMachineObjectReplacement()
        {
            var controller = Controller;
            if (controller == null)
                return;

            // Any selection other than "None" replaces the module; "None" purges it.
            if (!this.selectedReplacement.ObjectName.Equals("None"))
            {
                try
                { 
                    controller.MachineServices.MaintenanceService.ReplaceMissingDevice(this.missingMachineObject, this.selectedReplacement);

                    // A change of the Worldmodel requires a restart of the ui application
                    controller.IsRestartNeeded = true;
                }
                catch (PalException e)
                {
                    logger.ErrorException("Could not replace missing machine object.", e);
                    ScreenHelper.ShowErrorDialog(Controller.TerminalShell,
                        TerminalResources.DialogTitle_SaveReplacement, ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed));
                    // On failure the screen stays open and taskStatus stays open, so the user can
                    // choose again.
                    return;
                }
            }
            else
            {
                try
                {
                    controller.MachineServices.MaintenanceService.PurgeMachineObject(this.missingMachineObject);
                    
                    // A change of the Worldmodel requires a restart of the ui application
                    controller.IsRestartNeeded = true;
                }
                catch (PalException e)
                {
                    logger.ErrorException("Could not purge missing machine object.", e);
                    ScreenHelper.ShowErrorDialog(Controller.TerminalShell,
                        TerminalResources.DialogTitle_SaveReplacement, ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed));
                    return;
                }
            }

            // Reached only after a successful replace or purge, with the restart flag already set.
            this.taskStatus.IsClosed = true;
            Controller.ActivatePreviousScreen(this.taskStatus);
        }

        #endregion

        #region HwButton-Action-Handler

        /// <summary>
        /// Action for <see cref="ButtonTask.Back"/>.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            // Override "Ignore" while a utility activity is running.
            if (IsUtilityActivityRunning)
            {
                return;
            }

            base.HandleBackButtonPressed();
        }

        /// <summary>
        /// Action for <see cref="ButtonTask.Home"/>.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            // Home behaves like Back, that is, Ignore.
            HandleBackButtonPressed();
        }

        /// <summary>
        /// Action for <see cref="ButtonTask.Stop"/>.
        /// </summary>
        public override void HandleStopButtonPressed()
        {
            // Override "Stop" if item is in edit mode.
            if (IsInEditMode)
            {
                return;
            }

            base.HandleStopButtonPressed();
        }

        /// <summary>
        /// Action for <see cref="ButtonTask.Function1"/> and <see cref="ButtonTask.Function2"/>.
        /// </summary>
        public override void HandleBothFunctionButtonsPressed()
        {
            // Override "F1" and "F2" if item is in edit mode.
            if (IsInEditMode || IsUtilityActivityRunning)
            {
                return;
            }

            base.HandleBothFunctionButtonsPressed();
        }

        #endregion

        #region Menu and Button Action definitions

        /// <summary>
        /// Gets the UserAction for ignoring the missing module.
        /// </summary>
        public IUserAction IgnoreUserAction { get; private set; }
      
        #endregion

    } // End of class MissingModuleScreenModel
}// End of namespace
