/*
 * Backs the date, time and time zone settings screen. It loads the system settings once when the
 * screen is created, refreshes the displayed clock every 500 ms while a controller is bound, and
 * informs its view of changes through named property notifications. Date and time edits open
 * separate numeric entry screens. Time zone and automatic DST changes are written into the shared
 * SystemSettings object by their setters and then sent to the maintenance service by SaveTimeZone
 * or SaveAutoDst. While IsInEditMode is true, the back, home, stop and both-function buttons are
 * ignored, and leaving the screen passes taskStatus to the previous screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// A screen for displaying and managing date, time and time zone.
    /// </summary>
    public class SetDateTimeScreenModel : ApplicationScreenModelBase
    {
        #region Constructors

        /// <summary>
        /// Starts outside edit mode with the first list row (the date) selected; settings and the
        /// current time are loaded later, in HandleScreenCreated.
        /// </summary>
        public SetDateTimeScreenModel()
        {
            this.infoText = TerminalResources.InfoText_SetDateTime;
            this.isInEditMode = false;
            this.selectedFieldIndex = 0;
        }

        #endregion

        #region Delegates and Events

        /// <summary>
        /// These are the property names raised through OnPropertyChanged; the view compares
        /// incoming names against the same strings, so renaming one here must be matched there.
        /// </summary>
        internal const string DateTimeChanged = "DateTime";
        internal const string TimeZoneChanged = "TimeZone";
        internal const string AutoDstChanged = "AutoDst";
        internal const string InfoTextChanged = "InfoText";
        internal const string EditingCancelled = "EditingCancelled";

        #endregion

        #region Attributes

        private static readonly Logger logger = LogManager.GetLogger(typeof(SetDateTimeScreenModel).FullName);
        /// <summary>
        /// Handed to the previous screen on every exit; IsClosed is set to true only when a
        /// structured-number entry screen returns a result or FinishSetDateTime runs.
        /// </summary>
        private readonly TaskListScreenModel.TaskStatus taskStatus = new TaskListScreenModel.TaskStatus();
        private DateTime dateTime;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread; it is started and stopped in
        /// BindController.
        /// </summary>
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private string infoText;
        private bool isInEditMode;
        /// <summary>
        /// Index of the selected row in the view's list, in the order the view adds rows (0 date, 1
        /// time, 2 time zone, 3 auto DST); the view writes it on selection changes and reads it
        /// back after rebuilding rows.
        /// </summary>
        private int selectedFieldIndex;
        /// <summary>
        /// Mutable settings read in HandleScreenCreated; the TimeZone and AutoDst setters change it
        /// in place and the Save methods send the whole object back. It is null when reading
        /// failed, which also makes the screen read-only.
        /// </summary>
        private SystemSettings systemSettings;
        /// <summary>
        /// Assigned in HandleScreenCreated only when reading the settings succeeds; otherwise
        /// DefaultUserAction stays null.
        /// </summary>
        private IUserAction defaultAction;
        #endregion

        #region Public Properties

        public override string StatusText
        {
            get
            {
                return TerminalResources.StatusText_SetDateTime;
            }
        }

        public override IUserAction DefaultUserAction
        {
            get
            {
                return this.defaultAction;
            }
        }


        public string InfoText
        {
            // Never returns null, so the view's label never receives a null text.
            get { return this.infoText ?? string.Empty; }
            set
            {
                if (this.infoText != value)
                {
                    this.infoText = value;
                    this.OnPropertyChanged(InfoTextChanged);
                }
            }
        }

        public bool IsInEditMode
        {
            get { return this.isInEditMode; }
            set
            {
                // Changing edit mode changes which actions are available, so listeners are told
                // through OnActionsChanged rather than a property notification.
                if (value != this.isInEditMode)
                {
                    this.isInEditMode = value;
                    this.OnActionsChanged(EventArgs.Empty);
                }
            }
        }

        public DateTime DateTime
        {
            get { return this.dateTime; }
            set
            {
                if (this.dateTime != value)
                {
                    this.dateTime = value;
                    this.OnPropertyChanged(CanBeEditedChanged);
                }
            }
        }

        public string TimeZone
        {
            get
            {
                // Reports an empty string instead of failing when the settings could not be read.
                return this.systemSettings == null ? string.Empty : this.systemSettings.TimeZone;
            }
            set
            {
                if (this.systemSettings.TimeZone != value)
                {
                    this.systemSettings.TimeZone = value;
                    this.OnPropertyChanged(CanBeEditedChanged);
                }
            }
        }

        public bool AutoDst
        {
            get
            {
                // Falls back to true when no settings are available.
                return this.systemSettings == null || this.systemSettings.AutoDst;
            }
            set
            {
                if (this.systemSettings.AutoDst = value)
                {
                    this.systemSettings.AutoDst = value;
                }
            }
        }

        public IEnumerable<string[]> TimeZones
        {
            get
            {
                // Queried again on each access; the view uses element 0 of each array as the
                // option key and element 1 as the display text.
                return this.MachineServices.MaintenanceService.GetSupportedTimeZones();
            }
        }

        /// <summary>
        /// Stored without notification; the view writes it from its own selection events and reads
        /// it back when it rebuilds rows.
        /// </summary>
        public int SelectedFieldIndex
        {
            get { return this.selectedFieldIndex; }
            set
            {
                this.selectedFieldIndex = value;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Activate editing of date.
        /// </summary>
        public void EditDate()
        {
            // Does nothing when the settings could not be read, since CanBeEdited is then false.
            if (this.CanBeEdited)
            {
                var screenModel = new EnterDateScreenModel(new[]
                                                               {this.DateTime.Year, this.DateTime.Month, this.DateTime.Day});

                // The replacement OK action saves the entered date and is enabled only while the
                // entry screen is editable and none of its fields is being edited.
                var userAction = new GenericUserAction("SaveChangedDate", TerminalResources.MenuItem_Ok,
                                                       screenModel.SaveDate)
                                     {
                                         IsExecutableMethod =
                                             () => screenModel.CanBeEdited && !screenModel.IsInEditMode
                                     };

                screenModel.OverrideDefaultAction(userAction);

                this.Controller.ExecuteUserAction(new GenericUserAction("..", "..", () =>
                                                                                         {
                                                                                             this.Controller.ActivateNextScreen
                                                                                                 (
                                                                                                     new
                                                                                                         EnterDateScreenView(),
                                                                                                     screenModel);
                                                                                         })
                    );
            }
        }

        /// <summary>
        /// Activate editing of time.
        /// </summary>
        public void EditTime()
        {
            // Without a bound controller there is no way to open the entry screen, so the call
            // returns immediately.
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            if (this.CanBeEdited)
            {
                // Passes hour, minute and second; for a clock reading of 14:05:09 the entry screen
                // receives {14, 5, 9}.
                var screenModel = new EnterTimeScreenModel(new[]
                                                               {
                                                                   this.DateTime.Hour,
                                                                   this.DateTime.Minute,
                                                                   this.DateTime.Second
                                                               });

                // Unlike the date action, enabling here depends only on the entry screen not being
                // in edit mode.
                var userAction = new GenericUserAction("SaveChangedTime", TerminalResources.MenuItem_Ok,
                                                       screenModel.SaveTime)
                                     {IsExecutableMethod = () => !screenModel.IsInEditMode};

                screenModel.OverrideDefaultAction(userAction);

                this.Controller.ExecuteUserAction(new GenericUserAction("..", "..", () =>
                                                                                         {
                                                                                             // Uses the controller captured above instead of
                                                                                             // reading this.Controller again when the action
                                                                                             // runs.
                                                                                             controller.
                                                                                                 ActivateNextScreen(
                                                                                                     new
                                                                                                         EnterTimeScreenView(),
                                                                                                     screenModel);
                                                                                         })
                    );
            }
        }

        /// <summary>
        /// Sends the whole settings object, so a changed AutoDst value is written too. Callers set
        /// TimeZone first. Nothing happens when the screen is read-only or the settings are null.
        /// </summary>
        public void SaveTimeZone()
        {
            if (CanBeEdited)
            {
                try
                {
                    if (this.systemSettings != null)
                    {
                        this.Controller.MachineServices.MaintenanceService.SetSystemSettings(this.systemSettings);

                        // The following access is necessary to detect a wrong culture language setting for date and time.
                        try
                        {
                            // Only an ArgumentException from this read is logged and swallowed, so
                            // the save still counts as successful and the notification below still
                            // fires.
                            string dummy = TerminalResources.StatusText_About;
                        }
                        catch (ArgumentException exc)
                        {
                            SetDateTimeScreenModel.logger.ErrorException("Error while accessing Resources.", exc);
                        }


                        // Makes the view rebuild the time zone row from the saved value; skipped
                        // when the service call throws.
                        this.OnPropertyChanged(TimeZoneChanged);
                    }
                }
                catch (PalOperationFailedException exc)
                {
                    // system settings cannot be changed
                    SetDateTimeScreenModel.logger.Error(CultureInfo.InvariantCulture,
                        "Error while saving time zone: " + exc.Message);

                    // On failure the in-memory settings keep the rejected value and no
                    // TimeZoneChanged is raised.
                    ScreenHelper.ShowErrorDialog(this.Controller.TerminalShell,
                                                 TerminalResources.DialogTitle_SetDateTime,
                                                 MessagesKeys.MessageSaveFailed.FormatMessage());
                }
            }
        }

        /// <summary>
        /// Follows the same sequence as SaveTimeZone but raises AutoDstChanged; because the full
        /// settings object is sent, any unsaved time zone change is written with it.
        /// </summary>
        public void SaveAutoDst()
        {
            if (CanBeEdited)
            {
                try
                {
                    if (this.systemSettings != null)
                    {
                        this.Controller.MachineServices.MaintenanceService.SetSystemSettings(this.systemSettings);

                        // The following access is necessary to detect a wrong culture language setting for date and time.
                        try
                        {
                            string dummy = TerminalResources.StatusText_About;
                        }
                        catch (ArgumentException exc)
                        {
                            SetDateTimeScreenModel.logger.ErrorException("Error while accessing Resources.", exc);
                        }


                        this.OnPropertyChanged(AutoDstChanged);
                    }
                }
                catch (PalOperationFailedException exc)
                {
                    // system settings cannot be changed
                    SetDateTimeScreenModel.logger.Error(CultureInfo.InvariantCulture,
                        "Error while saving auto DST: " + exc.Message);

                    ScreenHelper.ShowErrorDialog(this.Controller.TerminalShell,
                                                 TerminalResources.DialogTitle_SetDateTime,
                                                 MessagesKeys.MessageSaveFailed.FormatMessage());
                }
            }
        }

        #endregion

        #region Overrides of ApplicationScreenModelBase
        /// <summary>
        /// The base binding runs first; rebinding the same controller returns early so the Tick
        /// handler is not attached twice.
        /// </summary>
        protected override void BindController(ControllerBase oldController, ControllerBase newController)
        {
            base.BindController(oldController, newController);

            if (oldController == newController)
            {
                return;
            }

            if (newController != null)
            {
                // With ticks every 500 ms, the displayed time lags the clock by at most about half
                // a second.
                this.timer.Interval = 500;
                this.timer.Tick += this.UpdateDateTime;
                this.timer.Enabled = true;
            }
            else
            {
                // Stopping the timer and detaching the handler means an unbound model no longer
                // raises DateTimeChanged.
                this.timer.Enabled = false;
                this.timer.Tick -= this.UpdateDateTime;
            }
        }

        #region Event handling

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads the settings and the current time once. If GetSystemSettings throws, the fallbacks
        /// below leave a read-only screen showing the local clock, with no default action.
        /// </summary>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            try
            {
                this.systemSettings = this.Controller.MachineServices.MaintenanceService.GetSystemSettings();
                this.dateTime = AppEnvironment.CurrentTime;

                this.defaultAction = new DeactivateDateTimeScreenUserAction(
                    this, new string[0]);
            }
            catch (PalOperationFailedException exc)
            {
                // system settings cannot be accessed
                SetDateTimeScreenModel.logger.Error(CultureInfo.InvariantCulture,
                       "Error while reading system settings: " + exc.Message);
                // Null settings make TimeZone return empty and AutoDst return true, and a false
                // CanBeEdited blocks every edit and save path.
                this.systemSettings = null;
                this.dateTime = DateTime.Now;
                this.CanBeEdited = false;
            }
        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            var args = e as ScreenEventArgs;
            if (args != null)
            {
                // Returning from a date or time entry screen brings back a structured-number
                // result; marking the task closed here means the next exit passes taskStatus with
                // IsClosed set.
                if (args.Result as AbstractStructuredNumberScreenModel.EnterStructuredNumberScreenResult != null)
                {
                    this.taskStatus.IsClosed = true;
                }
            }
        }

        /// <summary>
        /// Raises every display notification at once, so the view fills all rows each time it is
        /// shown and not only after later changes.
        /// </summary>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            // fire events to update infoText, date, time, time zone and autodst
            this.OnPropertyChanged(InfoTextChanged);
            this.OnPropertyChanged(DateTimeChanged);
            this.OnPropertyChanged(TimeZoneChanged);
            this.OnPropertyChanged(AutoDstChanged);

            this.OnActionsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Navigation is blocked while a list row is being edited; otherwise the previous screen
        /// receives taskStatus in its current state.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            if (this.IsInEditMode)
            {
                return;
            }

            this.Controller.ActivatePreviousScreen(this.taskStatus);
        }

        public override void HandleHomeButtonPressed()
        {
            if (this.IsInEditMode)
            {
                return;
            }

            // Home behaves exactly like back here, including the edit-mode guard.
            this.HandleBackButtonPressed();
        }

        public override void HandleStopButtonPressed()
        {
            if (this.IsInEditMode)
            {
                return;
            }

            base.HandleStopButtonPressed();
        }

        public override void HandleBothFunctionButtonsPressed()
        {
            if (this.IsInEditMode)
            {
                return;
            }

            base.HandleBothFunctionButtonsPressed();
        }

        public override void HandleCancelEditingRequested()
        {
            // the following is required for the "text field editor" set date/time screen.
            // the code in this function is executed, when the window manager standard dialog requests the edit mode cancellation,
            // because in the text field editor the number keys are not attached, but the standard dialog from the PC environemnt used for editing.
            if (this.isInEditMode)
            {
                // Raised only during edit mode; the view responds by cancelling the edit on every
                // row that is being edited.
                this.OnPropertyChanged(EditingCancelled);
            }
        }

        /// <summary>
        /// Marks the task closed and returns to the previous screen; does nothing without a
        /// controller.
        /// </summary>
        public void FinishSetDateTime()
        {
            TerminalController terminalController = this.Controller;
            if (terminalController == null)
            {
                return;
            }
            this.taskStatus.IsClosed = true;
            terminalController.ActivatePreviousScreen(this.taskStatus);
        }

        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// Timer handler. It writes the field directly, bypassing the DateTime setter, and raises
        /// DateTimeChanged on every tick so the view reformats both the date and time rows.
        /// </summary>
        private void UpdateDateTime(object sender, EventArgs e)
        {
            //reads the current system time
            this.dateTime = AppEnvironment.CurrentTime;
            this.OnPropertyChanged(DateTimeChanged);
        }

        #endregion
    }
}
