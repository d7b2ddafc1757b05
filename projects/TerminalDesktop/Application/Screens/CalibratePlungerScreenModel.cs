/*
 * Runs the plunger calibration step of a workflow screen and, when a calibration tool is written,
 * a follow-up check. Creating the screen builds a CalibrationAssistant for the robot arm and sets
 * the AutoStartCalibration state, so showing the screen executes the default action, which calls
 * StartCalibrating. Each task gets its continuations registered with a scheduler taken from the
 * calling context, then the robot arm resource is acquired, and only then is the task started on
 * the arm's executor. On success the plunger values are saved and either the check task runs or
 * the workflow moves to the next screen. Both tasks share the base CancellationToken: while it is
 * cancelled, error messages are suppressed and termination leads to cleanup and closing of the
 * workflow.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Resources;

#endregion

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// This class contains the necessary business logic to use and represent a User Interface screen; 
    /// renders methods, actions, events and properties that can be triggered from a presentation layer;
    /// this ScreenModel Class allows to implement a Calibrate Plunger Screen
    /// </summary>
    public class CalibratePlungerScreenModel : CalibrationScreenModelBase
    {
        #region fields

        private static readonly Logger logger = LogManager.GetLogger(typeof(CalibratePlungerScreenModel).FullName);
        private readonly List<IUserAction> actions = new List<IUserAction>();
        private CalibrationAssistant calibrationAssistant;

        #endregion fields

        #region construction

        /// <summary>
        /// Constructor of CalibratePlungerScreenModel to construct a CalibratePlungerScreenModel
        /// </summary>
        /// <param name="workflowBase">the actual used workflow</param>
        public CalibratePlungerScreenModel(ApplicationWorkflowBase workflowBase)
            : base(workflowBase)
        {
            // The action's callback is StartCalibrating, and its last predicate depends on
            // IsUtilityActivityRunning, so the action's state follows whether a utility activity
            // is active.
            CalibratePlungerUserAction = new GenericUserAction(
               "Calibrate Plunger",
               TerminalResources.MenuItem_StartCalibrating,
               () => { StartCalibrating(); },
               () => true,
               () => !IsUtilityActivityRunning);
        }

        #endregion construction

        #region properties

        /// <summary>
        /// the status text of this model
        /// </summary>
        public override string StatusText
        {
            get { return TerminalResources.StatusText_CalibrateDrives; }
        }

        /// <summary>
        /// Handles the screen shown event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            var controller = Controller;
            if (controller == null)
            {
                return;
            }

            // HandleScreenCreated sets AutoStartCalibration, so the first showing runs
            // DefaultUserAction (CalibratePlungerUserAction). The Running and Done states set
            // later in CalibrateHallSensorAsync do not match this check.
            if (CalibrationState == CalibrationStates.AutoStartCalibration)
            {
                controller.ExecuteUserAction(DefaultUserAction);
            }
        }

        /// <summary>
        /// Handles the screen created event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            var controller = Controller;
            if (controller == null)
            {
                return;
            }

            // The base handler runs only after the controller check, so without a controller
            // calibrationAssistant stays null and the state is not set to auto-start.
            base.HandleScreenCreated(sender, e);
            InfoText = TerminalResources.InfoText_CommonCalibrateDrives;
            DefaultUserAction = CalibratePlungerUserAction;
            // StartCalibrating and CheckCalibrationAsync use this assistant, so they depend on
            // this handler having run first.
            calibrationAssistant = new CalibrationAssistant(controller.MachineServices.DataService, RobotArmModel);
            CalibrationState = CalibrationStates.AutoStartCalibration;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is in edit mode.
        /// </summary>
        /// <value>
        /// <c>True</c> if this instance is in edit mode; otherwise, <c>false</c> .
        /// </value>
        public bool IsInEditMode
        {
            // The calibration screen always reports that it is not in edit mode.
            get { return false; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether if the calibration reference tool is written during calibration.
        /// </summary>
        /// <value> The write calibration flag. </value>
        public bool WriteCalibrationFlag { get; set; }

        /// <summary>
        /// Gets or sets the calibration tool.
        /// </summary>
        public IMachineObjectData CalibrationTool { get; set; }

        /// <summary>
        /// the title description of this model
        /// </summary>
        public override string TitleDescription
        {
            // The arm-specific suffix from the base is appended to the plunger title.
            get { return TerminalResources.TitleDescription_CalibratePlunger + RobotArmSuffix; }
        }

        /// <summary>
        /// Gets the user actions that are offered by the model.
        /// </summary>
        /// <value>
        /// The user actions.
        /// </value>
        public override IEnumerable<IUserAction> UserActions
        {
            get { return actions; }
        }

        /// <summary>
        /// Gets the calibrate plunger user action.
        /// </summary>
        public IUserAction CalibratePlungerUserAction { get; private set; }

        #endregion properties

        #region methods

        /// <summary>
        /// Starts the calibrating.
        /// </summary>
        public override void StartCalibrating()
        {
            if (Controller == null)
            {
                return;
            }

            // Editing is locked once calibration starts, before the task is created.
            CanBeEdited = false;

            InfoText = TerminalResources.InfoText_CalibratePlunger;

            CalibrateHallSensorAsync();

            // Actions are re-evaluated after the task is set up, so their state reflects the
            // running calibration.
            OnActionsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Creates and executes the calibration task.
        /// </summary>
        private void CalibrateHallSensorAsync()
        {
            var controller = Controller;

            if (controller == null) return;

            // The state is set before the task is created, so if creation throws a PalException
            // the state stays CalibrationRunning while the home screen is shown.
            CalibrationState = CalibrationStates.CalibrationRunning;

            try
            {
                // The scheduler is taken from the calling context and passed with the
                // continuation, so the handlers below run there rather than on the executor that
                // runs the task.
                var scheduler = TaskScheduler.FromCurrentSynchronizationContext();
                CalibrationTask = calibrationAssistant.CreateCalibratePlungerTask();
                // Continuations are attached before the resource is acquired and the task started,
                // so every outcome of the started task reaches a handler.
                CalibrationTask.ContinueWith(
                    new Continuation<IActivityResultData>()
                    {
                        OnRefuse = task =>
                        {
                            // A cancelled run is closed in OnTerminate, so no error is shown for
                            // it here.
                            if (!CancellationToken.IsCancellationRequested)
                            {
                                ShowErrorMessage(MessagesKeys.MessageDriveCalibrationFailed);
                            }
                        },

                        OnFail = task =>
                        {
                            if (!CancellationToken.IsCancellationRequested)
                            {
                                // A localized runtime error from the task is preferred; only when
                                // none exists does the generic drive calibration message appear.
                                var localizedError = task.GetLocalizedRuntimeError();

                                if (localizedError == null)
                                {
                                    ShowErrorMessage(MessagesKeys.MessageDriveCalibrationFailed);
                                }
                                else
                                {
                                    ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, localizedError);
                                }
                            }
                        },

                        OnSucceed = task =>
                        {
                            if (!CancellationToken.IsCancellationRequested)
                            {
                                try
                                {

                                    // The state becomes Done before saving, so if
                                    // SavePlungerValues throws a PalException the state stays Done
                                    // and the save-failed message is shown.
                                    CalibrationState = CalibrationStates.CalibrationDone;

                                    calibrationAssistant.SavePlungerValues(task.Result);

                                    // A mounted tool takes precedence; without one, the externally
                                    // set CalibrationTool is used, and that may be null.
                                    var tool = robotArmModel.IsToolMounted ? robotArmModel.MountedTool : CalibrationTool;

                                    // The check runs only when WriteCalibrationFlag is set and
                                    // either there is no strategy (including no tool) or
                                    // SupportsPlungerCalibration is explicitly true. For example,
                                    // a strategy with a null or false value skips the check and
                                    // goes straight to the next screen.
                                    var toolPlungerStrategy = tool?.ToModelObject<IToolPlungerStrategy>();
                                    // write stage calibration plunger values
                                    if ((toolPlungerStrategy == null ||
                                         (toolPlungerStrategy.SupportsPlungerCalibration.HasValue &&
                                          toolPlungerStrategy.SupportsPlungerCalibration.Value))
                                        && WriteCalibrationFlag)
                                    {
                                        CheckCalibrationAsync();
                                    }
                                    else
                                    {
                                        DefaultUserAction = ActivateNextScreenUserAction;
                                        controller.ExecuteUserAction(DefaultUserAction);
                                    }
                                }
                                catch (PalException ex)
                                {
                                    logger.Error(CultureInfo.InvariantCulture,
                                                 "Save coupling values failed : " + ex.Message);
                                    ShowErrorMessage(MessagesKeys.MessageSaveFailed);
                                }
                            }
                        },
                        OnTerminate = task =>
                        {
                            // Cancellation closes the workflow. Otherwise the actions are
                            // refreshed so the UI matches the finished task.
                            if (CancellationToken.IsCancellationRequested)
                            {
                                CleanupAndCloseWorkflowAsync(true);
                                return;
                            }
                            OnActionsChanged(EventArgs.Empty);
                        }
                    }, scheduler);

                // The arm is acquired after the continuations are attached. If it is busy, the
                // task is never started, the user is informed and the whole workflow is aborted.
                if (!AcquireResource(RobotArmModel))
                {
                    ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                        ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                    controller.AbortWorkflow();
                    return;
                }

                // The executor is chosen for the same arm that was just acquired.
                CalibrationTask.Start(GetAppropriateExecutor(RobotArmModel));
            }
            catch (PalException ex)
            {
                // This catch covers task creation, resource acquisition and start. Any
                // PalException there is treated as a missing robot arm and returns to the home
                // screen.
                logger.ErrorException("An internal error occured: ", ex);
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
                controller.ActivateHomeScreen();
            }
        }

        /// <summary>
        /// Creates and executes the check plunger calibration task.
        /// </summary>
        private void CheckCalibrationAsync()
        {
            var controller = Controller;

            if (controller == null) return;

            try
            {
                var scheduler = TaskScheduler.FromCurrentSynchronizationContext();
                // Runs only after a successful calibration when the tool's plunger strategy allows
                // writing calibration values.
                var checkPlungerCalibrationTask = calibrationAssistant.CreateCheckPlungerCalibrationTask();
                checkPlungerCalibrationTask.ContinueWith(
                    new Continuation<IActivityResultData>()
                    {
                        OnRefuse = task =>
                        {
                            if (!CancellationToken.IsCancellationRequested)
                            {
                                ShowErrorMessage(MessagesKeys.MessageCheckCalibrationFailed);
                                // Cancelling the shared source marks CancellationToken as
                                // cancelled, so OnTerminate takes its cleanup path and anything
                                // else using that token sees the cancellation too. For example, a
                                // refused check shows one message, then the workflow is closed.
                                CancellationToken.Source.Cancel();
                            }
                        },

                        OnFail = task =>
                        {
                            if (!CancellationToken.IsCancellationRequested)
                            {
                                // As with a refusal, a failure shows the generic check message and
                                // then cancels, without looking for a localized runtime error.
                                ShowErrorMessage(MessagesKeys.MessageCheckCalibrationFailed);
                                CancellationToken.Source.Cancel();
                            }
                        },
                        OnSucceed = task =>
                        {
                            if (!CancellationToken.IsCancellationRequested)
                            {
                                try
                                {
                                    // A successful check finishes the screen by making the
                                    // next-screen action the default and executing it immediately.
                                    DefaultUserAction = ActivateNextScreenUserAction;
                                    controller.ExecuteUserAction(DefaultUserAction);
                                }
                                catch (PalException ex)
                                {
                                    logger.Error(CultureInfo.InvariantCulture,
                                                 "Save coupling values failed : " + ex.Message);
                                    ShowErrorMessage(MessagesKeys.MessageSaveFailed);
                                }
                            }
                        },
                        OnTerminate = task =>
                        {
                            if (CancellationToken.IsCancellationRequested)
                            {
                                // Unlike the calibration task, cleanup here is skipped when no
                                // workflow is current or a utility activity is still running, in
                                // which case nothing further happens.
                                if (controller.CurrentWorkflow != null && !IsUtilityActivityRunning)
                                {
                                    CleanupAndCloseWorkflowAsync(true);
                                }
                                return;
                            }
                            OnActionsChanged(EventArgs.Empty);
                        }
                    }, scheduler);

                // If cancellation arrived during setup, the check task is created but never
                // started, and the robot arm is not acquired.
                if (CancellationToken.IsCancellationRequested)
                {
                    return;
                }

                // A busy arm aborts the workflow without starting the check, mirroring the
                // calibration task.
                if (!AcquireResource(RobotArmModel))
                {
                    ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                        ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                    controller.AbortWorkflow();
                    return;
                }

                checkPlungerCalibrationTask.Start(GetAppropriateExecutor(RobotArmModel));
            }
            catch (PalException ex)
            {
                // A PalException during check setup is handled the same way as in the calibration
                // task: the user sees the no-robot-arm message and the home screen is activated.
                logger.ErrorException("An internal error occured: ", ex);
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
                controller.ActivateHomeScreen();
            }
        }
        #endregion methods
    }
}
