/*
 * Drives the axis-calibration step of the robot-arm calibration workflow and then moves on to the
 * next screen. The constructor builds the start action. Screen creation sets that action as the
 * default and builds the CalibrationAssistant, which both task methods need. Starting calibration
 * turns off editing and runs an axis-calibration task on the arm's executor. When it succeeds, X,
 * Y and Z are flagged as calibrated, and then the screen either moves on at once
 * (RobotArmRtcModel) or first homes one more drive (W or V) with HomeDriveAsync. All continuations
 * run on the UI synchronization context, and the cancellation token decides whether they touch the
 * screen or close the workflow.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.Resources;
using Globalization=System.Globalization;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class CalibrateAxesScreenModel : CalibrationScreenModelBase
    {
        public CalibrateAxesScreenModel(ApplicationWorkflowBase workflowBase)
            : base(workflowBase)
        {
            // The action is always available but can only be executed while the machine is idle or
            // waiting and no utility activity is running; executing it calls StartCalibrating.
            CalibrateAxesUserAction = new GenericUserAction("Calibrate Axes", Telbezo.Palplus.Resources.TerminalResources.MenuItem_StartCalibrating,
                () => StartCalibrating(),
                () => true,
                () => IsMachineIdleOrWaiting() && !IsUtilityActivityRunning);
        }

        /// <summary>
        /// Built in HandleScreenCreated from the controller's data service and RobotArmModel;
        /// CalibrateAxesAsync and HomeDriveAsync both dereference it, so the screen must be created
        /// before calibration starts.
        /// </summary>
        private Utilities.CalibrationAssistant calibrationAssistant;

        public override String StatusText
        {
            get
            {
                return Telbezo.Palplus.Resources.TerminalResources.StatusText_CalibrateDrives;
            }
        }

        protected override void HandleScreenCreated(Object sender, EventArgs e)
        {
            TerminalController terminalController = Controller;
            // Without a controller the method returns before the base handler runs, so no default
            // action is set and no calibration assistant exists.
            if (terminalController == null)
            {
                return;
            }
            base.HandleScreenCreated(sender, e);

            InfoText = Telbezo.Palplus.Resources.TerminalResources.InfoText_CommonCalibrateDrives;
            DefaultUserAction = CalibrateAxesUserAction;

            calibrationAssistant = new CalibrationAssistant(terminalController.MachineServices.DataService, RobotArmModel);
        }

        public Boolean IsInEditMode
        {
            // Always false on this screen.
            get { return false; }
        }

        public override String TitleDescription
        {
            get
            {
                return Telbezo.Palplus.Resources.TerminalResources.TitleDescription_CalibrateAxes + RobotArmSuffix;
            }
        }

        private readonly List<IUserAction> actions = new List<IUserAction>();
        public override IEnumerable<IUserAction> UserActions
        {
            get
            {
                return actions;
            }
        }

        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(CalibrateAxesScreenModel).FullName);

        public IUserAction CalibrateAxesUserAction { get; private set; }

        public override void StartCalibrating()
        {
            // Without a controller nothing changes: editing stays enabled and no task is created.
            TerminalController terminalController = Controller;
            if (terminalController == null)
            {
                return;
            }

            // Editing is switched off and the info text changed before the task starts;
            // OnActionsChanged then lets the view re-query which actions are currently executable.
            CanBeEdited = false;
            InfoText = Telbezo.Palplus.Resources.TerminalResources.InfoText_CalibrateAxes;
            CalibrateAxesAsync();
            OnActionsChanged(EventArgs.Empty);
        }

        public void CalibrateAxesAsync()
        {
            TerminalController terminalController = Controller;
            if (terminalController == null)
            {
                return;
            }

            // Set before the task is built; only the OnTerminate continuations below set it back
            // to CalibrationDone.
            CalibrationState = CalibrationStates.CalibrationRunning;
            try
            {
                // Captured on the calling thread so that every continuation below runs on the UI
                // context and can update screen properties and show dialogs.
                Telbezo.Palplus.PalPlusApi.Task.TaskScheduler uiScheduler = Telbezo.Palplus.PalPlusApi.Task.TaskScheduler.FromCurrentSynchronizationContext();
                // use Task.Start (see below) as the task contains continuation with FromCurrentSynchronizationContext()
                Telbezo.Palplus.PalPlusApi.Task.Task<IActivityResultData> calibrationTask = calibrationAssistant.CreateCalibrateAxesTask();
                // The outcome handlers are registered before the task is started further down.
                calibrationTask.ContinueWith(new Continuation<IActivityResultData>
                {
                    OnRefuse = (task) =>
                    {
                        // A refused task reports the generic drive-calibration failure; when
                        // cancellation was requested no message is shown, because OnTerminate
                        // closes the workflow instead.
                        if (!CancellationToken.IsCancellationRequested)
                        {
                            ShowErrorMessage(MessagesKeys.MessageDriveCalibrationFailed);
                        }
                    },

                    OnFail = (task) =>
                    {
                        if (!CancellationToken.IsCancellationRequested)
                        {
                            String errorMessage = task.GetLocalizedRuntimeError();
                            // The localized runtime error is preferred; the generic failure
                            // message is only the fallback when the task gives none.
                            if (errorMessage == null)
                            {
                                ShowErrorMessage(MessagesKeys.MessageDriveCalibrationFailed);
                            }
                            else
                            {
                                ScreenHelper.ShowErrorDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, errorMessage);
                            }
                        }
                    },

                    OnSucceed = (task) =>
                    {
                        if (!CancellationToken.IsCancellationRequested)
                        {
                            try
                            {
                                // Only X, Y and Z are flagged here; any further drive is handled
                                // by the homing branches below.
                                calibrationAssistant.SetCalibrationFlags(new[] { RobotAxis.X, RobotAxis.Y, RobotAxis.Z }, true);
                                
                                if (RobotArmModel is RobotArmRtcModel)
                                {
                                    DefaultUserAction = ActivateNextScreenUserAction;
                                    // Cancellation is checked again just before the next screen is
                                    // activated, so a cancel raised in between stops the move.
                                    if(!CancellationToken.IsCancellationRequested)
                                    {
                                        terminalController.ExecuteUserAction(DefaultUserAction);
                                    }
                                }
                                else if (RobotArmModel is RobotArmRsiModel || RobotArmModel is RobotArmLsiModel)
                                {
                                    // RSI and LSI arms home their W axis next, and DSI arms their
                                    // V axis; HomeDriveAsync then advances to the next screen on
                                    // success. For any other arm type no further step runs and the
                                    // screen stays put.
                                    HomeDriveAsync(RobotArmModel.GetAxis(RobotAxis.W).GetReference());
                                }
                                else if (RobotArmModel is RobotArmDsiModel)
                                {
                                    HomeDriveAsync(RobotArmModel.GetAxis(RobotAxis.V).GetReference());
                                }
                            }
                            catch (PalException ex)
                            {
                                // A PalException from setting the flags or from starting the
                                // homing is logged and reported as a save failure.
                                logger.Error( System.Globalization.CultureInfo.InvariantCulture, "Save coupling values failed : " + ex.Message);
                                ShowErrorMessage(MessagesKeys.MessageSaveFailed);

                            }

                        }
                    },

                    OnTerminate = (task) =>
                    {
                        // Calibration is marked done here; under cancellation the workflow is
                        // cleaned up and closed, otherwise the actions are refreshed so the start
                        // action is evaluated again.
                        CalibrationState = CalibrationStates.CalibrationDone;
       
                        if (CancellationToken.IsCancellationRequested)
                        {
                            CleanupAndCloseWorkflowAsync(true);
                        }
                        else
                        {
                            OnActionsChanged(EventArgs.Empty);
                        }
                    }
                }, uiScheduler);

                // The calibration flags are cleared only once the arm resource was acquired, just
                // before the start, and the running task is kept in CalibrationTask.
                if (AcquireResource(RobotArmModel))
                {
                    RobotArmModel.ClearCalibrationFlags();
                    calibrationTask.Start(GetAppropriateExecutor(RobotArmModel));
                    CalibrationTask = calibrationTask;
                }
                else
                {
                    // If the arm cannot be acquired, the user sees the robot-busy message and the
                    // whole workflow is aborted.
                    ScreenHelper.ShowInfoDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                    terminalController.AbortWorkflow();
                }
            }
            catch (PalException ex)
            {
                // A PalException while building or starting the task is shown as the no-robot-arm
                // message, and the home screen is activated.
                logger.ErrorException("An internal error occured: ", ex);
                ScreenHelper.ShowInfoDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
                terminalController.ActivateHomeScreen();
            }
        }

        /// <summary>
        /// Homes one drive and, on success, moves to the next screen. Unlike CalibrateAxesAsync it
        /// does not set CalibrationState to running, does not clear flags or store CalibrationTask,
        /// and has no refuse handler.
        /// </summary>
        public void HomeDriveAsync(MachineObjectReference drive)
        {
            TerminalController terminalController = Controller;
            if (terminalController == null)
            {
                return;
            }

            CanBeEdited = false;

            try
            {
                Telbezo.Palplus.PalPlusApi.Task.TaskScheduler uiScheduler = Telbezo.Palplus.PalPlusApi.Task.TaskScheduler.FromCurrentSynchronizationContext();
                // use Task.Start (see below) as the task contains continuation with FromCurrentSynchronizationContext()
                Telbezo.Palplus.PalPlusApi.Task.Task<IActivityResultData> calibrationTask = calibrationAssistant.CreateHomeDriveUtilityTask(drive);
                calibrationTask.ContinueWith(new Continuation<IActivityResultData>
                {
                    OnFail = (task) =>
                    {
                        if (!CancellationToken.IsCancellationRequested)
                        {
                            String errorMessage = task.GetLocalizedRuntimeError();
                            if (errorMessage == null)
                            {
                                ShowErrorMessage(MessagesKeys.MessageDriveCalibrationFailed);
                            }
                            else
                            {
                                ScreenHelper.ShowErrorDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, errorMessage);
                            }
                        }
                    },

                    OnSucceed = (task) =>
                    {
                        if (!CancellationToken.IsCancellationRequested)
                        {
                            try
                            {
                                // Same advance as the RTC branch of the axis calibration: the
                                // default action becomes the next-screen action and is executed
                                // unless cancellation was requested.
                                DefaultUserAction = ActivateNextScreenUserAction;
                                if (!CancellationToken.IsCancellationRequested)
                                {
                                    terminalController.ExecuteUserAction(DefaultUserAction);
                                }
                            }
                            catch (PalException ex)
                            {
                                logger.Error(Globalization.CultureInfo.InvariantCulture, "Save coupling values failed : " + ex.Message);
                                ShowErrorMessage(MessagesKeys.MessageSaveFailed);
                            }

                        }
                    },

                    OnTerminate = (task) =>
                    {
                        // Shares the end handling of the axis calibration: calibration is marked
                        // done, then the workflow closes under cancellation or the actions are
                        // refreshed.
                        CalibrationState = CalibrationStates.CalibrationDone;
                        if (CancellationToken.IsCancellationRequested)
                        {
                            CleanupAndCloseWorkflowAsync(true);
                        }
                        else
                        {
                            OnActionsChanged(EventArgs.Empty);
                        }
                    }
                }, uiScheduler);

                // The homing task acquires the arm on its own; if that fails, the workflow is
                // aborted with the robot-busy message, as in CalibrateAxesAsync.
                if (AcquireResource(RobotArmModel))
                {
                    calibrationTask.Start(GetAppropriateExecutor(RobotArmModel));
                }
                else
                {
                    ScreenHelper.ShowInfoDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                    terminalController.AbortWorkflow();
                }
            }
            catch (PalException ex)
            {
                logger.ErrorException("An internal error occured: ", ex);
                ScreenHelper.ShowInfoDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
                terminalController.ActivateHomeScreen();
            }
        }
    }
}
