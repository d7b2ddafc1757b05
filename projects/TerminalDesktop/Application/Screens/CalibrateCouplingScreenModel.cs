/*
 * Runs the coupling calibration of a robot arm's Q axis as one step of a calibration workflow.
 * When the screen is created it sets up a CalibrationAssistant, makes the calibrate action the
 * default and arms an auto-start state. Showing the screen then runs that action:
 * CalibrateCouplingAsync builds the assistant's task and attaches outcome handlers that run on the
 * UI scheduler. The task starts only if the robot arm can be acquired. On success the coupling
 * values are saved, the Q flag is set and the workflow moves to the next screen. On failure an
 * error dialog is shown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Represents the calibrate coupling screen model.
    /// </summary>
    public class CalibrateCouplingScreenModel : CalibrationScreenModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrateCouplingScreenModel"/> class.
        /// </summary>
        /// <param name="workflowBase">The calibrate coupling workflow.</param>
        public CalibrateCouplingScreenModel(ApplicationWorkflowBase workflowBase)
            : base(workflowBase)
        {
            // The action calls StartCalibrating and is always offered. It can only be executed
            // while no utility activity is running, so it cannot be triggered a second time during
            // such an activity.
            this.CalibrateCouplingUserAction = new GenericUserAction(
                "Calibrate Coupling",
                TerminalResources.MenuItem_StartCalibrating,
                () => this.StartCalibrating(),
                () => true,
                () => !this.IsUtilityActivityRunning);
        }

        #region Properties

        /// <summary>
        /// Gets the screen name.
        /// </summary>
        public override string StatusText
        {
            get
            {
                // Reuses the shared drive-calibration status text rather than a coupling-specific
                // one.
                return TerminalResources.StatusText_CalibrateDrives;
            }
        }

        /// <summary>
        /// Handle Shown screen event.
        /// </summary>
        /// <param name="sender"> the sender of the call, normally a view</param>
        /// <param name="e"> event args</param>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            // Reads Controller once, so the value that is null-checked is the same one that is
            // used.
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // Auto-start fires only in AutoStartCalibration. CalibrateCouplingAsync moves the
            // state to CalibrationRunning and later to CalibrationDone, so showing the screen
            // again after a run does not start a new calibration.
            if (this.CalibrationState == CalibrationStates.AutoStartCalibration)
            {
                controller.ExecuteUserAction(this.DefaultUserAction);
            }
        }

        /// <summary>
        /// Handle screen created.
        /// </summary>
        /// <param name="sender">the sender of the call, normally a VM</param>
        /// <param name="e"> event args</param>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // When there is no controller, the method returns before this line, so neither the
            // base handler nor the assistant setup runs.
            base.HandleScreenCreated(sender, e);
            this.InfoText = TerminalResources.InfoText_CommonCalibrateDrives;
            this.DefaultUserAction = this.CalibrateCouplingUserAction;
            // The assistant is created here and used later by CalibrateCouplingAsync and by its
            // continuation handlers, so it must exist before StartCalibrating runs.
            this.calibrationAssistant = new CalibrationAssistant(controller.MachineServices.DataService, RobotArmModel);

            // Arms the one-shot auto-start that HandleScreenShown consumes.
            this.CalibrationState = CalibrationStates.AutoStartCalibration;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets a value indicating whether screen is in edit mode.
        /// </summary>
        public bool IsInEditMode
        {
            // Always false: nothing on this screen is editable.
            get { return false; }
        }

        /// <summary>
        /// Gets the description text of the screen.
        /// </summary>
        public override string TitleDescription
        {
            get
            {
                // The suffix from the base class is appended directly, for example the coupling
                // title followed by the robot arm suffix.
                return TerminalResources.TitleDescription_CalibrateCoupling + this.RobotArmSuffix;
            }
        }

        /// <summary>
        /// Gets the UserActions for this screen.
        /// </summary>
        public override IEnumerable<IUserAction> UserActions
        {
            get
            {
                return this.actions;
            }
        }

        /// <summary>
        /// Gets the Calibrate Coupling user action.
        /// </summary>
        public IUserAction CalibrateCouplingUserAction
        {
            get;
            private set;
        }
        #endregion


        #region Public Methods

        /// <summary>
        /// Start starts the calibrating process.
        /// </summary>
        public override void StartCalibrating()
        {
            if (this.Controller == null)
            {
                return;
            }
            // Editing is locked before the task is scheduled. CalibrateCouplingAsync returns right
            // after scheduling, so the outcome is only known later, inside the continuation
            // handlers.
            this.CanBeEdited = false;
            this.InfoText = TerminalResources.InfoText_CalibrateCoupling;
            this.CalibrateCouplingAsync();
            // Raised so that the menu re-evaluates which actions are available and executable now
            // that calibration has begun.
            this.OnActionsChanged(EventArgs.Empty);

        }
        #endregion


        #region Private Methods
        /// <summary>
        /// Calibrates the couplings.
        /// </summary>
        private void CalibrateCouplingAsync()
        {
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }
            // The state is set to running before the task exists. If creation throws, the catch
            // block below sends the user to the home screen, and the state stays
            // CalibrationRunning.
            this.CalibrationState = CalibrationStates.CalibrationRunning;

            try
            {
                // Captured here, on the calling UI thread, so every continuation handler runs on
                // that thread and can show dialogs and change screen state.
                TaskScheduler uiTaskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                Task<IActivityResultData> localTask = this.calibrationAssistant.CreateCalibrateCouplingTask();

                // The continuation is attached before Start is called, so no outcome can occur
                // before its handler is registered.
                localTask.ContinueWith(
                    new Continuation<IActivityResultData>
                    {
                        OnRefuse = task =>
                            {
                                // Every outcome handler checks for cancellation first, so a run
                                // cancelled by the user shows no error and saves nothing.
                                if (this.CancellationToken.IsCancellationRequested == false)
                                {
                                    this.ShowErrorMessage(MessagesKeys.MessageDriveCalibrationFailed);
                                }
                            },
                        OnFail = (task) =>
                        {
                            if (!this.CancellationToken.IsCancellationRequested)
                            {
                                // A failed run clears the calibration flag of the Q axis only.
                                this.calibrationAssistant.SetCalibrationFlags(new List<RobotAxis> { RobotAxis.Q }, false);
                                string errorString = task.GetLocalizedRuntimeError();
                                // If the task has no localized runtime error text, the generic
                                // drive-calibration message is shown. Otherwise that text is shown
                                // as-is in an error dialog.
                                if (errorString == null)
                                {
                                    this.ShowErrorMessage(MessagesKeys.MessageDriveCalibrationFailed);
                                }
                                else
                                {
                                    ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, errorString);
                                }
                            }
                        },
                        OnSucceed = (task) =>
                            {
                                if (!this.CancellationToken.IsCancellationRequested)
                                {
                                    try
                                    {
                                        // Saving comes first. If SaveCouplingValues throws a
                                        // PalException, the Q flag is never set and the default
                                        // action stays unchanged.
                                        this.calibrationAssistant.SaveCouplingValues(task.Result);
                                        this.calibrationAssistant.SetCalibrationFlags(new List<RobotAxis> { RobotAxis.Q }, true);
                                        this.DefaultUserAction = this.ActivateNextScreenUserAction;
                                        // Cancellation is checked again after saving, so the move
                                        // to the next screen is skipped if cancellation has been
                                        // requested in the meantime.
                                        if (!this.CancellationToken.IsCancellationRequested)
                                        {
                                            controller.ExecuteUserAction(this.DefaultUserAction);
                                        }
                                    }
                                    catch (PalException ex)
                                    {
                                        // The exception message is logged with the invariant
                                        // culture, and the user only sees the generic save-failed
                                        // message.
                                        logger.Error(CultureInfo.InvariantCulture, "Save coupling values failed : " + ex.Message);
                                        this.ShowErrorMessage(MessagesKeys.MessageSaveFailed);
                                    }
                                }
                            },
                        OnTerminate = (task) =>
                            {
                                // The state becomes CalibrationDone whenever this handler runs,
                                // before cancellation is checked.
                                this.CalibrationState = CalibrationStates.CalibrationDone;
                                if (this.CancellationToken.IsCancellationRequested)
                                {
                                    // A cancelled run closes the workflow with cleanup instead of
                                    // only refreshing the actions.
                                    this.CleanupAndCloseWorkflowAsync(true);
                                    return;
                                }
                                this.OnActionsChanged(EventArgs.Empty);
                            }
                    },
                    uiTaskScheduler);
                // The task is started and stored in CalibrationTask only when the robot arm
                // resource is acquired.
                if (this.AcquireResource(RobotArmModel))
                {
                    localTask.Start(this.GetAppropriateExecutor(RobotArmModel));
                    this.CalibrationTask = localTask;
                }
                else
                {
                    // The robot is busy: the user is told, and the workflow is aborted with the
                    // created task never started.
                    ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy, new object[0]));
                    controller.AbortWorkflow();
                }
            }
            catch (PalException ex)
            {
                // A PalException from creating, acquiring or starting the task is logged, reported
                // as a missing robot arm, and the user is sent to the home screen.
                logger.ErrorException("An internal error occured: ", ex);
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm, new object[0]));
                controller.ActivateHomeScreen();
            }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// One static NLog logger for the class, named after the type's full name.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(CalibrateCouplingScreenModel).FullName);
        private CalibrationAssistant calibrationAssistant;
        private readonly List<IUserAction> actions = new List<IUserAction>();

        #endregion
    }
}
