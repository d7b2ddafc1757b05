/*
 * Runs the de-capper calibration for one target machine object, given to the constructor and shown
 * as the title description. The constructor builds a Calibrate action and a Next action. Screen
 * creation sets up a cancellation token linked to the controller's token, and activation sets the
 * info text, teaching image and default action (Calibrate). CalibrateDeCapperAsync starts a
 * CalibrateDeCapper activity task on the arm's executor; on success it switches the default action
 * to Next, which the user then triggers. Back and Home send the arm home and show the home screen,
 * but only when no utility activity is running. Cancel cancels the token while an activity or
 * message dialog is active, and otherwise does the same as Back.
 */
using System;
using System.Drawing;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class CalibrateDeCapperScreenModel : WorkflowScreenModelBase
    {
        public CalibrateDeCapperScreenModel(ApplicationWorkflowBase workflowBase, IMachineObjectData target)
            : base(workflowBase)
        {
            CalibrateDeCapper = new GenericUserAction("CalibrateDeCapper",
                                                          TerminalResources.MenuItem_Calibrate,
                                                          () => CalibrateDeCapperAsync(),
                                                          () => true,
                                                          () => IsMachineIdleOrWaiting() && !IsUtilityActivityRunning);
            // Next can only be executed while the machine is idle or waiting, no utility activity
            // runs and the screen is not in edit mode.
            ActivateNextScreenUserAction = new GenericUserAction()
            {
                Name = "Next",
                Text = TerminalResources.MenuItem_NextStep,
                ActionMethod = () => ExecuteNextPage(),
                IsAvailableMethod = () => true,
                IsExecutableMethod = () => IsMachineIdleOrWaiting() && !IsUtilityActivityRunning &&
                                           !IsInEditMode
            }; 
            
            Target = target;
        }

        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(CalibrateDeCapperScreenModel).FullName);

        #region IScreenModel Overrides

        /// <summary>
        /// Empty override: nothing happens on deactivation, and the base handler is not called.
        /// </summary>
        protected override void HandleScreenDeactivated(Object sender, EventArgs e)
        {
            
        }

        protected override void HandleScreenCreated(Object sender, EventArgs e)
        {
            TerminalController terminalController = Controller;
            if (terminalController == null)
            {
                return;
            }

            // The token is cancelled when the controller's token is, or directly by
            // HandleCancelEditingRequested through Source.Cancel; the continuations check it
            // before touching the UI.
            CancellationToken = CancellationTokenSource.CreateLinkedTokenSource(terminalController.CancellationToken).Token;
        }

        protected override void HandleScreenShown(Object sender, EventArgs e)
        {
        }

        protected override void HandleScreenActivated(Object sender, EventArgs e)
        {
            TerminalController terminalController = Controller;
            if (terminalController == null)
            {
                return;
            }

            InfoText = TerminalResources.InfoText_CalibrateDeCapper;
            DefaultUserAction = CalibrateDeCapper;

            CanBeEdited = false;
           
            // The teaching image is looked up by name; its setter raises TeachingImageChanged so
            // the view replaces the picture.
            TeachingImage = terminalController.ImageLocator.GetImageByName("CalibrateDeCapper");

            // Raised so the view reloads the title and the title description (the target's name).
            OnPropertyChanged(TitleChanged);
        }

        /// <summary>
        /// Pressing both function buttons has no effect on this screen.
        /// </summary>
        public override void HandleBothFunctionButtonsPressed()
        {
        }

        public override void HandleCancelEditingRequested()
        {
            TerminalController terminalController = Controller;
            if (terminalController == null)
            {
                return;
            }
            // Under a running activity or an open message dialog only the token is cancelled, so
            // the continuations stop acting on the UI; otherwise the arm is moved home and the
            // home screen shown.
            if (IsUtilityActivityRunning ||
                terminalController.IsMessageDialogActive)
            {
                CancellationToken.Source.Cancel();
            }
            else
            {
                RunMoveToHomeAndShowHomeScreenAsync();
            }
        }

        public override String StatusText
        {
            get
            {
                return TerminalResources.StatusText_CalibrateDeCapper;
            }
        }

        public override String TitleDescription
        {
            get
            {
                // Target must not be null when the title is read.
                return Target.Name;
            }
        }

        #endregion

        public override void HandleBackButtonPressed()
        {
            if (Controller == null)
            {
                return;
            }
            // Back is ignored while a utility activity runs; Home below follows the same rule.
            if (IsUtilityActivityRunning)
            {
                return;
            }

            RunMoveToHomeAndShowHomeScreenAsync();
            return;
        }

        public override void HandleHomeButtonPressed()
        {
            if (Controller == null)
            {
                return;
            }
            if (IsUtilityActivityRunning)
            {
                return;
            }

            RunMoveToHomeAndShowHomeScreenAsync();
            return;
        }

        public IUserAction ActivateNextScreenUserAction { get; private set; }


        public IUserAction CalibrateDeCapper { get; private set; }

        public IMachineObjectData Target { get; private set; }

        private Image teachingImage;
        /// <summary>
        /// The view compares incoming property names against this constant, so setter and view stay
        /// matched.
        /// </summary>
        public const String TeachingImageChanged = "TeachPicture";
        public System.Drawing.Image TeachingImage
        {
            get { return teachingImage; }
            private set
            {
                teachingImage = value;
                OnPropertyChanged(TeachingImageChanged);
            }
        }

        /// <summary>
        /// Only delegates to the base implementation.
        /// </summary>
        public override void ExecuteNextPage()
        {
            base.ExecuteNextPage();
        }

        public void CalibrateDeCapperAsync()
        {
            TerminalController terminalController = Controller;
            if (terminalController == null)
            {
                return;
            }

            try
            {
                // The executor is taken from the controller for the current RobotArmModel before
                // the task is built.
                ActivityTaskScheduler taskScheduler = terminalController.GetAppropriateExecutor(RobotArmModel);
                Telbezo.Palplus.PalPlusApi.Task.TaskScheduler uiScheduler = Telbezo.Palplus.PalPlusApi.Task.TaskScheduler.FromCurrentSynchronizationContext();

                // use Task.Start (see below) as the task contains continuation with FromCurrentSynchronizationContext()
                Telbezo.Palplus.PalPlusApi.Task.Task<IActivityResultData> pipettingTast = CreateCalibrateDeCapperTask(Target.GetReference());
                pipettingTast.ContinueWith(new Continuation<IActivityResultData>
                {
                    OnFail = (task) =>
                    {
                        if (!CancellationToken.IsCancellationRequested)
                        {
                            String errorMessage = task.GetLocalizedRuntimeError();
                            // Only a localized runtime error is shown; when the task gives none,
                            // no dialog appears.
                            if (errorMessage != null)
                            {
                                ScreenHelper.ShowErrorDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, errorMessage);
                            }
                        }
                    },

                    OnSucceed = (task) =>
                    {
                        // Unlike the axis screen, the next screen is not activated here; it only
                        // becomes the default action, with a done message.
                        if (!CancellationToken.IsCancellationRequested)
                        {
                            InfoText = TerminalResources.InfoText_CalibrateDeCapperDone;
                            DefaultUserAction = ActivateNextScreenUserAction;
                        }
                    },

                    OnTerminate = (task) =>
                    {
                        if (CancellationToken.IsCancellationRequested)
                        {
                        }
                    }
                }, uiScheduler);

                // Now it has been assembled. Go and start. ;-)
                pipettingTast.Start(taskScheduler);

                // Raised after the start so action availability reflects the running activity.
                OnActionsChanged(EventArgs.Empty);
            }
            catch (PalException ex)
            {
                logger.ErrorException("An internal error occured: ", ex);
                // A PalException while building or starting the task aborts the whole workflow.
                terminalController.AbortWorkflow();
            }
        }

        private Telbezo.Palplus.PalPlusApi.Task.Task<IActivityResultData> CreateCalibrateDeCapperTask(MachineObjectReference machineObjectReference)
        {
            // A null reference is rejected with ArgumentNullException before any activity is
            // created.
            if (machineObjectReference == null)
            {
                throw new ArgumentNullException("machineObjectReference");
            }

            CalibrateDeCapper calibrateDecapperActivity = ActivityFactory.Create<CalibrateDeCapper>();

            calibrateDecapperActivity.Target.Value = machineObjectReference;

            // The task gets CancellationToken.None, so it is not tied to the screen's token; that
            // token only governs what the continuations do.
            return Main.ActivityTaskScheduler.CreateActivityTask(calibrateDecapperActivity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }
    }
}
