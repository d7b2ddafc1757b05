/*
 * Drives one wizard step that connects to the robot in the background when the step opens, then on
 * Next moves the arm to its eject position, or on Cancel resets the robot. The parent wizard
 * supplies the data source, the robot arm and the connecting and busy flags this step sets. Each
 * robot action first checks the connection, and when it is down it shows an error box and returns
 * false. Each action runs in its own activity session. Next returns false on a PalException, while
 * Cancel only logs the failure and still returns true.
 */
using System;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Controls.Wizards.ViewModel;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel
{
    /// <summary>
    /// Manages the Wizard-Step to move the robot to exchange position before exchanging tools manually
    /// </summary>
    public class WizardMoveToExchangePositionStepViewModel : WizardStepViewModelImage
    {
        /// <summary>
        /// Shared by all instances; used for failures on the worker thread as well as on the UI
        /// thread.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetLogger(typeof(WizardMoveToExchangePositionStepViewModel).FullName);

        private readonly IWizardViewModelBase _parent;

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardMoveToExchangePositionStepViewModel"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public WizardMoveToExchangePositionStepViewModel(IWizardViewModelBase parent)
        {
            _parent = parent;
            Title = ControlsResources.ChangeNeedleTypeWizard_Label_MoveToExchangePosition;
            Text = ControlsResources.ChangeNeedleTypeWizard_InstructionText_MoveToExchangePosition;
            NextLinkText = ControlsResources.ToolConfiguration_ButtonTextNext;
            Image = ResourcesWpfMapper.MoveExchangePosition_Large;
            // Only Next and Cancel are offered, which matches Deactivate: it handles only those
            // two directions.
            IsPreviousVisible = false;
            IsNextVisible = true;
            IsCancelVisible = true;
        }

        /// <summary>
        /// Activate and start the action.
        /// </summary>
        /// <returns></returns>
        public override bool Activate()
        {
            // The connect runs on a thread-pool thread, so Activate returns at once. Next and
            // Cancel read IsConnected only at the moment they are pressed.
            StartConnect();
            return true;
        }

        /// <summary>
        /// Deactivate and save step.
        /// </summary>
        /// <param name="stepDirection">The step direction.</param>
        public override bool Deactivate(WizardButtonEnum stepDirection)
        {
            if (stepDirection == WizardButtonEnum.Cancel)
            {
                return Cancel();
            }

            // Any other direction, such as Previous, returns false without touching the robot.
            return stepDirection == WizardButtonEnum.Next && Next();
        }

        /// <summary>
        /// Cancel the Move to exchange position sequence.
        /// </summary>
        private bool Cancel()
        {
            if (!_parent.DataSource.IsConnected)
            {
                MessageBox.Show(ControlsResources.ToolConfiguration_MessageStateNotConnected, ControlsResources.ChangeNeedleTypeWizard_Label_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                ActivityExecutorHelper helper = new ActivityExecutorHelper(_parent.DataSource.GetServices());
                // The using block disposes the session even when the activity throws.
                using (var session = helper.BeginSession(_parent.RobotArm.Orientation, "Cancel: Wizard Move to Exchange Position Step"))
                {
                    Reset activity1 = helper.Create<Reset>();
                    // EndExecuteActivity is called straight away on the result of
                    // BeginExecuteActivity, so in the usual Begin/End pattern this waits for the
                    // reset to finish.
                    session.EndExecuteActivity(session.BeginExecuteActivity(activity1, null));
                }
            }
            catch (PalException exception)
            {
                Logger.ErrorException("Error while executing cancel activity to reset the robot.", exception);
                // A failed reset is only logged, and returning true lets the cancel go ahead
                // anyway.
                return true;
            }
            return true;
        }

        /// <summary>
        /// Go to the exchange position.
        /// </summary>
        /// <returns></returns>
        private bool Next()
        {
            if (!_parent.DataSource.IsConnected)
            {
                MessageBox.Show(ControlsResources.ToolConfiguration_MessageStateNotConnected, ControlsResources.ChangeNeedleTypeWizard_Label_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                ActivityExecutorHelper helper = new ActivityExecutorHelper(_parent.DataSource.GetServices());
                using (var session = helper.BeginSession(_parent.RobotArm.Orientation, "Next: Wizard Move to Exchange Position Step"))
                {
                    MoveToEjectPositionUtility activity = helper.Create<MoveToEjectPositionUtility>();
                    // The eject move is aimed at the arm itself, through its reference.
                    activity.MachineObject.Value = _parent.RobotArm.Arm.GetReference();
                    session.EndExecuteActivity(session.BeginExecuteActivity(activity, null));
                }
            }
            catch (PalException exception)
            {
                Logger.ErrorException("Error while executing activity to move to the exchange position.", exception);
                // The exception text is shown to the user, and false is returned.
                MessageBox.Show(exception.Message, ControlsResources.ChangeNeedleTypeWizard_Label_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        private void StartConnect()
        {
            // Every exception is caught inside the work item, because an unhandled exception on a
            // thread-pool thread would end the process.
            System.Threading.ThreadPool.QueueUserWorkItem(o =>
                      {
                          try
                          {
                              // Both flags are set before connecting, and the finally block clears
                              // them whether Connect succeeds or throws.
                              _parent.IsConnecting = true;
                              _parent.IsBusy = true;
                              Connect();
                          }
                          catch (Exception exception)
                          {
                              Logger.ErrorException("Error while connecting to robot.", exception);
                              MessageBox.Show(exception.Message, ControlsResources.ChangeNeedleTypeWizard_Label_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                          }
                          finally
                          {
                              _parent.IsConnecting = false;
                              _parent.IsBusy = false;
                          }
                      });

        }

        /// <summary>
        /// Connect to the robot.
        /// </summary>
        public void Connect()
        {
            if (_parent.DataSource.IsConnected)
            {
                // When this step is activated while already connected, StartConnect catches this
                // exception, logs it and shows it in an error box.
                throw new PalInvalidOperationException("Already connected");
            }
            _parent.DataSource.Connect();
        }
    }
}
