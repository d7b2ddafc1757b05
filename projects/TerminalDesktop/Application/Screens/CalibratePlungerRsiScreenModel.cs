/*
 * Runs a plunger calibration on the robot arm as an automatic step of a screen workflow. When the
 * screen is created with a controller, it builds a calibration assistant, makes the calibrate
 * action the default and sets the state to auto-start; showing the screen then runs that action.
 * The action builds a calibration task whose handlers run on the calling thread's synchronization
 * context. Success saves the plunger values and moves to the next screen. Refusal or failure shows
 * an error. Termination closes the workflow if cancelled and refreshes the actions otherwise. A
 * similar check routine runs a check task and, on success, executes the next-screen action.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Plunger calibration screen model. HandleScreenCreated must run with a controller before any
    /// calibration, because it creates the assistant and sets the default action.
    /// </summary>
    public class CalibratePlungerRsiScreenModel : CalibrationScreenModelBase
    {
        public CalibratePlungerRsiScreenModel(ApplicationWorkflowBase workflowBase) :
            base(workflowBase)
        {
            // Executing the action calls StartCalibrating. The second delegate always returns
            // true, and the third returns false while a utility activity is running.
            this.CalibratePlungerUserAction = new GenericUserAction("Calibrate Plunger Rsi", TerminalResources.MenuItem_StartCalibrating,
                delegate { this.StartCalibrating(); },
                delegate { return true; },
                delegate { return (!this.IsUtilityActivityRunning); }
            );
        }

        #region Properties
        public override string StatusText
        {
            get { return TerminalResources.StatusText_CalibrateDrives; }
        }

        /// <summary>
        /// The title text depends on whether the robot arm currently has a tool mounted, and it is
        /// evaluated anew on each read.
        /// </summary>
        public override string TitleDescription
        {
            get
            {
                if (!this.RobotArmModel.IsToolMounted)
                {
                    return TerminalResources.TitleDescription_CalibratePlungerWithoutTool;
                }
                return TerminalResources.TitleDescription_CalibratePlungerWithTool;
            }
        }
        #endregion

        /// <summary>
        /// Auto-starts only in the AutoStartCalibration state set by HandleScreenCreated. Starting
        /// a calibration moves the state to CalibrationRunning, so showing the screen again during
        /// or after a run does not restart it.
        /// </summary>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            TerminalController controller = this.Controller;
            if ((controller != null) && (this.CalibrationState == CalibrationStates.AutoStartCalibration))
            {
                controller.ExecuteUserAction(this.DefaultUserAction);
            }
        }

        /// <summary>
        /// Nothing is initialised without a controller, not even the base handler. The default
        /// action and the assistant are set up before the state is switched to auto-start, so that
        /// HandleScreenShown finds them ready.
        /// </summary>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            TerminalController controller = this.Controller;
            if (controller != null)
            {
                base.HandleScreenCreated(sender, e);
                this.DefaultUserAction = this.CalibratePlungerUserAction;
                // The assistant works on the controller's data service and this screen's robot arm
                // model. It is created only here.
                this.calibrationAssistant = new CalibrationAssistant(controller.MachineServices.DataService, this.RobotArmModel);
                this.CalibrationState = CalibrationStates.AutoStartCalibration;
            }
        }

        public bool IsInEditMode
        {
            get { return false; }
        }

        public override bool CanBeEdited
        {
            get { return false; }
        }

        public bool WriteCalibrationFlag { get; set; }
        public override IEnumerable<IUserAction> UserActions
        {
            get { return this.actions; }
        }

        #region User Actions
        public IUserAction CalibratePlungerUserAction { get; private set; }
        #endregion

        #region Calibrate Plunger Methods

        /// <summary>
        /// Does nothing without a controller. ActionsChanged is raised after the task is set up, so
        /// that action availability is re-evaluated against the new calibration state.
        /// </summary>
        public override void StartCalibrating()
        {
            if (this.Controller != null)
            {
                this.InfoText = TerminalResources.InfoText_CalibratePlungerRsi;
                this.CalibratePlungerAsync();
                this.OnActionsChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Creates the calibration task, attaches its outcome handlers, and starts it only if the
        /// robot arm resource can be acquired. Each handler checks the cancellation token first, so
        /// a cancelled run produces no error dialog and no saving.
        /// </summary>
        private void CalibratePlungerAsync()
        {
            TerminalController controller = this.Controller;
            if (controller != null)
            {
                // The state is set to running before the task is created or started.
                this.CalibrationState = CalibrationStates.CalibrationRunning;
                try
                {
                    // Taken from the calling thread's synchronization context, so the handlers
                    // below run on that context rather than on the executor's thread.
                    TaskScheduler taskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                    this.CalibrationTask = this.calibrationAssistant.CreateCalibratePlungerRsiTask();
                    // Handlers are attached before Start, so they are in place before the task can
                    // run.
                    this.CalibrationTask.ContinueWith(new Continuation<IActivityResultData>
                    {
                        OnRefuse = delegate(Task<IActivityResultData> task) { if (!this.CancellationToken.IsCancellationRequested) { this.ShowErrorMessage(MessagesKeys.MessageDriveCalibrationFailed); } },
                        OnFail = delegate(Task<IActivityResultData> task) { if (!this.CancellationToken.IsCancellationRequested) { this.ShowErrorMessage(MessagesKeys.MessageDriveCalibrationFailed); } },
                        OnSucceed = delegate(Task<IActivityResultData> task)
                        {
                            if (!this.CancellationToken.IsCancellationRequested)
                            {
                                try
                                {
                                    // The state becomes Done before saving. If SavePlungerValues
                                    // throws a PalException, the next screen is not activated and
                                    // a save error is shown instead.
                                    this.CalibrationState = CalibrationStates.CalibrationDone;

                                    this.calibrationAssistant.SavePlungerValues();

                                    controller.ActivateNextScreen();
                                }
                                catch (PalException exception)
                                {
                                    logger.Error(CultureInfo.InvariantCulture, "Save coupling values failed : " + exception.Message);
                                    this.ShowErrorMessage(MessagesKeys.MessageSaveFailed);
                                }
                            }
                        },
                        OnTerminate = delegate(Task<IActivityResultData> task)
                        {
                            // A cancelled run closes the workflow. An uncancelled one only
                            // refreshes the actions, so the user can start again.
                            if (this.CancellationToken.IsCancellationRequested)
                            {
                                this.CleanupAndCloseWorkflowAsync(true);
                            }
                            else
                            {
                                this.OnActionsChanged(EventArgs.Empty);
                            }
                        }
                    }, taskScheduler);
                    // The task starts only when the robot arm is acquired. Otherwise the user sees
                    // a robot-busy dialog and the whole workflow is aborted.
                    if (this.AcquireResource(this.RobotArmModel))
                    {
                        this.CalibrationTask.Start(this.GetAppropriateExecutor(this.RobotArmModel));
                    }
                    else
                    {
                        ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                        controller.AbortWorkflow();
                    }
                }
                catch (PalException ex)
                {
                    // A PalException raised while setting up or starting the task is only logged,
                    // and no message is shown to the user.
                    logger.ErrorException("An internal error occured: ", ex);
                }
            }
        }

        /// <summary>
        /// Runs the plunger calibration check with the same attach-then-start pattern. On refusal
        /// or failure it shows an error and cancels the token source, so any later handler sees a
        /// cancellation and the workflow is closed on termination.
        /// </summary>
        private void CheckCalibrationAsync()
        {
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }
            try
            {
                TaskScheduler taskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                Task<IActivityResultData> calibratePlungerTask = this.calibrationAssistant.CreateCheckPlungerCalibrationTask();
                calibratePlungerTask.ContinueWith(new Continuation<IActivityResultData>
                {
                    OnRefuse = delegate(Task<IActivityResultData> task)
                    {
                        if (!this.CancellationToken.IsCancellationRequested)
                        {
                            this.ShowErrorMessage(MessagesKeys.MessageCheckCalibrationFailed);
                            this.CancellationToken.Source.Cancel();
                        }
                    },
                    OnFail = delegate(Task<IActivityResultData> task)
                    {
                        if (!this.CancellationToken.IsCancellationRequested)
                        {
                            this.ShowErrorMessage(MessagesKeys.MessageCheckCalibrationFailed);
                            this.CancellationToken.Source.Cancel();
                        }
                    },
                    OnSucceed = delegate(Task<IActivityResultData> task)
                    {
                        if (!this.CancellationToken.IsCancellationRequested)
                        {
                            try
                            {
                                // On success the default action becomes the next-screen action and
                                // is executed at once.
                                this.DefaultUserAction = this.ActivateNextScreenUserAction;
                                controller.ExecuteUserAction(this.DefaultUserAction);
                            }
                            catch (PalException exception)
                            {
                                logger.Error(CultureInfo.InvariantCulture, "Save coupling values failed : " + exception.Message);
                                this.ShowErrorMessage(MessagesKeys.MessageSaveFailed);
                            }
                        }
                    },
                    OnTerminate = delegate(Task<IActivityResultData> task)
                    {
                        if (this.CancellationToken.IsCancellationRequested)
                        {
                            // After cancellation, the workflow is closed only if one is still
                            // current and no utility activity is running.
                            if ((controller.CurrentWorkflow != null) && (!this.IsUtilityActivityRunning))
                            {
                                this.CleanupAndCloseWorkflowAsync(true);
                            }
                        }
                        else
                        {
                            this.OnActionsChanged(EventArgs.Empty);
                        }
                    }
                }, taskScheduler);
                // If cancellation was already requested, the handlers stay attached but the task
                // is never started.
                if (this.CancellationToken.IsCancellationRequested == false)
                {
                    if (this.AcquireResource(this.RobotArmModel))
                    {
                        calibratePlungerTask.Start(this.GetAppropriateExecutor(this.RobotArmModel));
                    }
                    else
                    {
                        // Inform user that robot is currently running
                        ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                        controller.AbortWorkflow();
                    }
                }
            }
            catch (PalException ex)
            {
                logger.ErrorException("An internal error occured: ", ex);
            }
        }
        #endregion

        #region Constants and Types

        /// <summary>
        /// Class-wide NLog logger named after this type's full name.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(CalibratePlungerRsiScreenModel).FullName);

        #endregion

        #region Members

        /// <summary>
        /// Set in HandleScreenCreated and used to create the tasks and save the plunger values.
        /// </summary>
        private CalibrationAssistant calibrationAssistant;
        private readonly List<IUserAction> actions = new List<IUserAction>();

        #endregion
    }
}
