/*
 * Backs the regional-settings screen, where the operator picks the terminal's UI culture and
 * formatting culture from lists supplied by the machine's maintenance service. When the screen is
 * created, the model builds an OK action bound to SaveRegionalSettings and calls
 * LoadRegionalSettings. That call fills and sorts both lists and records the stored cultures as
 * the baseline. Selections made in the view arrive through the UICulture and Culture setters,
 * which raise notifications named by the constants below. Saving writes both names back and offers
 * a reboot when either value differs from the baseline. Otherwise it returns to the previous
 * screen with the shared task status marked closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using NLog;
using System.Globalization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Messaging;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Implements the ScreenModel for setting regional settings.
    /// </summary>
    public class SetRegionalSettingsScreenModel : ApplicationScreenModelBase
    {
        /// <summary>
        /// These strings are the property names passed to OnPropertyChanged; the view compares
        /// against the same constants to decide what to refresh.
        /// </summary>
        internal const string UICultureChanged = "UICulture";
        internal const string CultureChanged = "Culture";
        internal const string InfoTextChanged = "InfoText";
        internal const string EditingCancelled = "EditingCancelled";
        internal const string HelpTextChanged = "HelpText";
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.SetRegionalSettingsScreenModel");

        private CultureInfo uiCulture;
        private CultureInfo culture;
        private string infoText;
        /// <summary>
        /// Handed to ActivatePreviousScreen on leaving; IsClosed is set after a save or when a
        /// structured-number screen returns its result.
        /// </summary>
        private readonly TaskListScreenModel.TaskStatus taskStatus = new TaskListScreenModel.TaskStatus();
        /// <summary>
        /// While true, the back, home, stop and both-function button handlers return without doing
        /// anything.
        /// </summary>
        private bool isInEditMode;
        private IUserAction defaultAction;
        /// <summary>
        /// Cultures as loaded from the system settings; SaveRegionalSettings compares the current
        /// selection against them to decide whether to ask for a restart.
        /// </summary>
        private CultureInfo originUiCulture;
        private CultureInfo originCulture;

        /// <summary>
        /// Filled and sorted by LoadRegionalSettings; the view copies each list into its option
        /// list once.
        /// </summary>
        private List<CultureInfo> uiCultures = new List<CultureInfo>();
        private List<CultureInfo> cultures = new List<CultureInfo>();

        /// <summary>
        /// Instantiates a new instance of <see cref="SetRegionalSettingsScreenModel"/>
        /// </summary>
        public SetRegionalSettingsScreenModel()
        {
            this.infoText = TerminalResources.InfoText_SetRegionalSettings;
            this.isInEditMode = false;
            this.SelectedFieldIndex = 0;
        }

        /// <summary>
        /// Gets the text to show in the status bar..
        /// </summary>
        public override string StatusText
        {
            get { return TerminalResources.StatusText_SetRegionalSettings; }
        }

        /// <summary>
        /// Gets the default user action of the screen
        /// </summary>
        public override IUserAction DefaultUserAction
        {
            get { return defaultAction; }
        }

        /// <summary>
        /// Gets or sets the information text to show in the upper section of the screen.
        /// </summary>
        public string InfoText
        {
            // Never returns null, so a cleared field yields an empty string.
            get { return this.infoText ?? String.Empty; }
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
        /// Gets the information text to show in the lower section of the screen.
        /// </summary>
        public string HelpText
        {
            // Always empty, so raising HelpTextChanged clears the lower label in the view.
            get { return String.Empty; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the screen is editable or not.
        /// </summary>
        public bool IsInEditMode
        {
            get { return this.isInEditMode; }
            set
            {
                // A change notifies listeners through OnActionsChanged rather than
                // OnPropertyChanged; assigning the same value raises nothing.
                if (value != this.isInEditMode)
                {
                    this.isInEditMode = value;
                    OnActionsChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected UI culture
        /// </summary>
        public CultureInfo UICulture
        {
            get
            {
                return this.uiCulture;
            }

            set
            {
                // Notifies only on a change; CultureInfo has no == overload, so this compares
                // references and a different instance of the same culture still counts as a
                // change.
                if (this.uiCulture != value)
                {
                    this.uiCulture = value;
                    OnPropertyChanged(UICultureChanged);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected culture
        /// </summary>
        public CultureInfo Culture
        {
            get
            {
                return this.culture;
            }

            set
            {
                if (this.culture != value)
                {
                    this.culture = value;
                    OnPropertyChanged(CultureChanged);
                }
            }
        }

        /// <summary>
        /// Available UI cultures
        /// </summary>
        public IEnumerable<CultureInfo> UICultures
        {
            get { return this.uiCultures; }
        }

        /// <summary>
        /// Available cultures
        /// </summary>
        public IEnumerable<CultureInfo> Cultures
        {
            get { return cultures; }
        }

        /// <summary>
        /// Index of the currently selected field. Used to preserve field selection during screen state changes
        /// </summary>
        public int SelectedFieldIndex { get; set; }

        #region Protected methods

        /// <summary>
        /// Called when the screen has been deactivated
        /// </summary>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Called when the screen has been created
        /// </summary>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            // Thread cultures serve as initial values, replaced by LoadRegionalSettings when the
            // maintenance service answers.
            this.culture = CultureInfo.CurrentCulture;
            this.uiCulture = CultureInfo.CurrentUICulture;

            // Pressing OK runs SaveRegionalSettings; the two delegates passed after it always
            // return true.
            this.defaultAction = new GenericUserAction(
                    "okAction",
                    TerminalResources.MenuItem_Ok,
                    new Action(this.SaveRegionalSettings),
                    () => true,
                    () => true);

            this.LoadRegionalSettings();
        }

        /// <summary>
        /// Called when the screen has been activated
        /// </summary>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            ScreenEventArgs screenEventArgs = e as ScreenEventArgs;
            if (screenEventArgs != null)
            {
                // Returning here with a structured-number screen result marks the task closed; any
                // other result leaves the status unchanged.
                if (screenEventArgs.Result is AbstractStructuredNumberScreenModel.EnterStructuredNumberScreenResult)
                {
                    this.taskStatus.IsClosed = true;
                }
            }
        }

        /// <summary>
        /// Raises every notification the view listens for, so a freshly shown view is populated
        /// fully, including the one-time fill of its culture lists.
        /// </summary>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            OnPropertyChanged(InfoTextChanged);
            OnPropertyChanged(CultureChanged);
            OnPropertyChanged(UICultureChanged);
            OnPropertyChanged(HelpTextChanged);
            OnActionsChanged(EventArgs.Empty);
        }


        #endregion

        /// <summary>
        /// Loads last regional settings of terminal
        /// </summary>
        internal void LoadRegionalSettings()
        {
            TerminalController termController = Controller;

            // Without a controller or maintenance service nothing is loaded: the lists stay empty
            // and both culture fields keep their current values.
            if (termController != null && termController.MachineServices.MaintenanceService != null)
            {
                try
                {
                    // Clearing first keeps a repeated load from duplicating entries.
                    this.cultures.Clear();
                    this.uiCultures.Clear();

                    // Each supported name becomes a CultureInfo, and each list is ordered by
                    // NativeName, the culture's name in its own language.
                    this.cultures.AddRange(termController.MachineServices.MaintenanceService.GetSupportedCultures().Select((string cultureName) => CultureInfo.GetCultureInfo(cultureName)));
                    this.cultures.Sort((CultureInfo a, CultureInfo b) => a.NativeName.CompareTo(b.NativeName));
                    this.uiCultures.AddRange(termController.MachineServices.MaintenanceService.GetSupportedUICultures().Select((string cultureName) => CultureInfo.GetCultureInfo(cultureName)));
                    this.uiCultures.Sort((CultureInfo a, CultureInfo b) => a.NativeName.CompareTo(b.NativeName));

                    SystemSettings systemSettings = termController.MachineServices.MaintenanceService.GetSystemSettings();

                    // A missing stored name falls back to "en".
                    this.uiCulture = new CultureInfo(systemSettings.UICulture ?? "en");
                    string oldIvl = string.Empty;
                    // Walks up the parent chain until the parent is the invariant culture, whose
                    // three-letter code is "ivl", or until the parent reports the code of the
                    // culture just left. For "de-DE" the parent "de" is not invariant, so
                    // uiCulture becomes "de"; its parent is invariant, so the loop stops there. An
                    // "en" setting stops at once.
                    while (!this.uiCulture.Parent.ThreeLetterISOLanguageName.Equals("ivl", StringComparison.InvariantCultureIgnoreCase) && !oldIvl.Equals(this.uiCulture.Parent.ThreeLetterISOLanguageName))
                    {
                        oldIvl = uiCulture.ThreeLetterISOLanguageName;
                        this.uiCulture = this.uiCulture.Parent;
                    }

                    // A missing stored formatting culture falls back to "en-US".
                    this.culture = new CultureInfo(systemSettings.Culture ?? "en-US");
                    
                    // Kept as the baseline for the restart prompt in SaveRegionalSettings.
                    this.originUiCulture = this.uiCulture;
                    this.originCulture = this.culture;
                }
                catch (PalException ex)
                {
                    // A service failure turns off editing, which the view shows by making both
                    // rows read-only.
                    logger.ErrorException("Could not read or write system settings.", ex);
                    this.CanBeEdited = false;
                }
                catch (ArgumentException ex)
                {
                    // CultureInfo raises CultureNotFoundException, an ArgumentException, for names
                    // it does not know, so an unsupported name from the device lands here.
                    logger.ErrorException("Unsupported culture information received from the device.", ex);
                    this.CanBeEdited = false;
                }
            }
        }

        /// <summary>
        /// Saves regional settings to terminal
        /// </summary>
        internal void SaveRegionalSettings()
        {
            TerminalController termController = this.Controller;

            // Without a controller there is no screen to return to, so the method ends without
            // closing the task.
            if (termController == null)
            {
                return;
            }

            // Now store information
            if (this.CanBeEdited && termController.MachineServices.MaintenanceService != null)
            {
                try
                {
                    // Current settings are read first and only the two culture names replaced, so
                    // the remaining system settings are written back as they were.
                    SystemSettings systemSettings = termController.MachineServices.MaintenanceService.GetSystemSettings();
                    systemSettings.UICulture = this.uiCulture.Name;
                    systemSettings.Culture = this.culture.Name;
                    termController.MachineServices.MaintenanceService.SetSystemSettings(systemSettings);

                    // Equals compares the cultures by value, so reselecting the loaded cultures
                    // asks nothing, while a change to either one raises the restart question.
                    if (!this.originUiCulture.Equals(this.uiCulture) || !this.originCulture.Equals(this.culture))
                    {
                        MessageAction confirmationResult = ScreenHelper.ShowConfirmationDialog(termController.TerminalShell, TerminalResources.DialogTitle_SetRegionalSettings, ModelTranslations.FormatMessage(MessagesKeys.MessageRestartAfterChangeSettings, new object[0]), false);
                        if (confirmationResult.Action == MessageAction.Yes.Action)
                        {
                            // After a reboot request the method returns at once, skipping the
                            // return to the previous screen.
                            termController.RebootSystem();
                            return;
                        }
                    }
                }
                catch (PalException ex)
                {
                    // A read or write failure is only logged; the screen still closes below.
                    logger.ErrorException("Could not read or write system settings.", ex);
                }
            }

            // Reached on a declined restart, an unchanged selection, a non-editable screen or a
            // logged failure.
            this.taskStatus.IsClosed = true;
            termController.ActivatePreviousScreen(this.taskStatus);
        }

        /// <summary>
        /// Handles the back button key press.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            // While a field is being edited the key is ignored; otherwise the previous screen is
            // activated with the task status, which is not marked closed here.
            if (this.IsInEditMode)
            {
                return;
            }

            Controller.ActivatePreviousScreen(this.taskStatus);
        }

        /// <summary>
        /// Handles the home button key press.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            if (this.IsInEditMode)
            {
                return;
            }

            // Outside edit mode Home behaves exactly like Back.
            this.HandleBackButtonPressed();
        }

        /// <summary>
        /// Handle the stop button pressed event.
        /// </summary>
        public override void HandleStopButtonPressed()
        {
            if (this.IsInEditMode)
            {
                return;
            }

            base.HandleStopButtonPressed();
        }

        /// <summary>
        /// Handle the both function buttons pressed event.
        /// </summary>
        public override void HandleBothFunctionButtonsPressed()
        {
            if (this.IsInEditMode)
            {
                return;
            }

            base.HandleBothFunctionButtonsPressed();
        }

        /// <summary>
        /// Cancels editing
        /// </summary>
        public override void HandleCancelEditingRequested()
        {
            // Outside edit mode the request is ignored; inside it the view receives
            // EditingCancelled and cancels each list item that is still editing.
            if (this.isInEditMode)
            {
                OnPropertyChanged(SetRegionalSettingsScreenModel.EditingCancelled);
                return;
            }
        }
    }
}
