/*
 * Serves as the base model for calibration screens. When the screen is created, it takes the
 * parkstation and default robot-arm models from the controller and ties its cancellation token to
 * the controller's. Subclasses start the work through StartCalibrating and keep their progress in
 * CalibrationState and CalibrationTask. Cancel either stops an unfinished calibration task or
 * moves the robot home. The Back and Home buttons do nothing while a utility activity is running.
 */
using System;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using CancellationToken = Telbezo.Palplus.PalPlusApi.Task.CancellationToken;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Base class for all screens that are used to calibrate device
    /// </summary>
    public abstract class CalibrationScreenModelBase : WorkflowScreenModelBase
    {
        /// <summary>
        /// Built once in the constructor. It is always available, but it can run only while no
        /// utility activity is running.
        /// </summary>
        private readonly IUserAction activateNextScreenUserAction;

        /// <summary>
        /// Initiate calibration process for all devices
        /// </summary>
        public abstract void StartCalibrating();


        protected CalibrationScreenModelBase(ApplicationWorkflowBase workflowBase) : base(workflowBase)
        {
            // Stays None until HandleScreenCreated replaces it with a token linked to the
            // controller's token.
            CancellationToken = CancellationToken.None;

            activateNextScreenUserAction = new GenericUserAction(
                "Next",
                Resources.TerminalResources.MenuItem_NextStep,
                () => ExecuteNextPage(),
                () => true,
                () => !IsUtilityActivityRunning);
        }

        #region IScreenModel Members

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            var controller = Controller;
            if (controller == null)
            {
                // Without a controller, both models and the None token are left as they are.
                return;
            }

            // Get parkstation model from default controller
            if (ParkstationModel == null)
            {
                ParkstationModel = controller.ParkStationModel;
            }

            // Get default robot arm model
            if (RobotArmModel == null)
            {
                // A dual-head robot has no single default arm, so a subclass must assign
                // RobotArmModel before the screen is created, or creation throws.
                if (controller.RobotResources.IsDualHeadRobot)
                {
                    throw new PalInvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                        "Class '{0}': No robot-arm model assigned!", GetType().Name));
                }

                RobotArmModel = controller.DefaultRobotArmModel;
                RobotArmModel.Reload();
            }

            // Made from a linked source, so this screen's cancellation is tied to the controller's
            // token.
            CancellationToken = CancellationTokenSource.CreateLinkedTokenSource(controller.CancellationToken).Token;
        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            // Both notifications are raised on each activation, so the view refreshes its title
            // and info labels.
            OnPropertyChanged(TitleChanged);
            OnPropertyChanged(InfoTextChanged);
        }

        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            // No parameters to display, thus left empty
        }

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
            // No hardware to release or stop, thus left empty
        }

        #endregion

        #region IUserInterfaceModel Members

        public override IUserAction ActivateNextScreenUserAction
        {
            get { return activateNextScreenUserAction; }
        }
        #endregion

        /// <summary>
        /// Kept for subclasses: auto-start, then running, then done.
        /// </summary>
        protected enum CalibrationStates
        {
            AutoStartCalibration,
            CalibrationRunning,
            CalibrationDone,
        }

        #region CalibrateDriveModel Members

        protected CalibrationStates CalibrationState { get; set; }

        /// <summary>
        /// A reference Parkstation model always available
        /// </summary>
        public virtual ParkStationModel ParkstationModel { get; set; }

        protected Task<IActivityResultData> CalibrationTask { get; set; }

        #endregion

        #region IScreenModel Members

        public override void HandleCancelEditingRequested()
        {
            // Any status other than RanToCompletion counts as unfinished, so a failed or cancelled
            // task also leads to Cancel. With no task, or a finished one, the robot moves home and
            // the home screen is shown.
            if (CalibrationTask != null && CalibrationTask.Status != TaskStatus.RanToCompletion)
            {
                CancellationToken.Source.Cancel();
            }
            else
            {
                RunMoveToHomeAndShowHomeScreenAsync();
            }
        }

        public override void HandleBackButtonPressed()
        {
            if (IsUtilityActivityRunning)
            {
                return;
            }

            // Runs only when no utility activity is running. Afterwards the listeners are told the
            // available actions may have changed.
            CleanupAndCloseWorkflowAsync(true);

            OnActionsChanged(EventArgs.Empty);
        }

        public override void HandleHomeButtonPressed()
        {
            if (IsUtilityActivityRunning)
            {
                return;
            }

            // The Back rule applies here too: a running utility activity makes the button do
            // nothing.
            RunMoveToHomeAndShowHomeScreenAsync();
            OnActionsChanged(EventArgs.Empty);
        }
        #endregion
    }
}
