using System;
using System.Threading;
using System.Windows.Threading;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Controls.ToolControls;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.Wizards.ViewModel
{
    /// <summary>
    /// The view model for the park tool step view dialog.
    /// </summary>
    public class WizardParkToolStepViewModel : WizardStepViewModelImage
    {
        /// <summary>
        /// The logger for this class.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetLogger(typeof(WizardParkToolStepViewModel).FullName);

        /// <summary>
        /// The parent view model.
        /// </summary>
        private readonly IWizardViewModelBase parent;

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardParkToolStepViewModel"/> class.
        /// </summary>
        /// <param name="parent">The parent view model.</param>
        public WizardParkToolStepViewModel(IWizardViewModelBase parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// To be called when the step is activated.
        /// </summary>
        /// <returns>If the activation is successful.</returns>
        public override bool Activate()
        {
            // Connecting runs on a worker thread, so this returns true at once and the step is
            // shown while the connection is still being made.
            this.StartConnect();
            return true;
        }

        /// <summary>
        /// To be called when the step is deactivated.
        /// </summary>
        /// <param name="stepDirection">The step direction.</param>
        /// <returns>If the deactivation is successful.</returns>
        public override bool Deactivate(WizardButtonEnum stepDirection)
        {
            // Cancel and Next may each refuse the transition by returning false. Any other
            // direction, such as Previous, always returns false.
            if (stepDirection == WizardButtonEnum.Cancel)
            {
                return this.Cancel();
            }

            return stepDirection == WizardButtonEnum.Next && this.Next();
        }

        /// <summary>
        /// Do cancel request.
        /// </summary>
        /// <returns>True if success.</returns>
        private bool Cancel()
        {
            // Without a connection no Reset can be sent, so the user is told and the step stays
            // open.
            if (!this.parent.DataSource.IsConnected)
            {
                System.Windows.Forms.MessageBox.Show(
                    ControlsResources.ToolConfiguration_MessageStateNotConnected,
                    ControlsResources.ChangeNeedleTypeWizard_Label_Error,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand);

                return false;
            }

            try
            {
                ActivityExecutorHelper executor = new ActivityExecutorHelper(this.parent.DataSource.GetServices());
                using (var session = executor.BeginSession(this.parent.RobotArm.Orientation, "Cancel: Wizard Park Tool Step"))
                {
                    Reset activity = executor.Create<Reset>();
                    // Ending right after beginning makes the Reset run synchronously inside the
                    // session.
                    session.EndExecuteActivity(session.BeginExecuteActivity(activity, null));
                }
            }
            catch (PalException ex)
            {
                Logger.ErrorException("Error while executing cancel activity to reset the robot.", ex);
                // A failed Reset is only logged. Cancel still returns true, so cancelling is never
                // held up by the robot. Exceptions other than PalException are not caught here.
                return true;
            }

            return true;
        }

        /// <summary>
        /// Do next actions.
        /// </summary>
        /// <returns>True if success.</returns>
        private bool Next()
        {
            if (!this.parent.DataSource.IsConnected)
            {
                System.Windows.Forms.MessageBox.Show(
                    ControlsResources.ToolConfiguration_MessageStateNotConnected,
                    ControlsResources.ChangeNeedleTypeWizard_Label_Error,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand);

                return false;
            }

            try
            {
                ActivityExecutorHelper executor = new ActivityExecutorHelper(this.parent.DataSource.GetServices());
                using (var session = executor.BeginSession(this.parent.RobotArm.Orientation, "Next: Wizard Park Tool Step"))
                {
                    // The tool is parked before the arm goes home, and both run in one session. If
                    // parking throws, homing is skipped and the step stays open.
                    ParkTool parkTool = executor.Create<ParkTool>();
                    session.EndExecuteActivity(session.BeginExecuteActivity(parkTool, null));

                    MoveToHomeUtility activityData = executor.Create<MoveToHomeUtility>();
                    // Homing acts on the arm's own machine object, taken from the parent's robot
                    // arm.
                    activityData.MachineObject.Value = this.parent.RobotArm.Arm.GetReference();
                    session.EndExecuteActivity(session.BeginExecuteActivity(activityData, null));
                }
            }
            catch (PalException ex)
            {
                Logger.ErrorException("Error while executing activity to park the tool to the park station and to home the arm.", ex);
                System.Windows.Forms.MessageBox.Show(
                   ex.Message,
                    ControlsResources.ChangeNeedleTypeWizard_Label_Error,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Connects to the robot.
        /// </summary>
        private void StartConnect()
        {
            // The connect blocks, so it runs on the thread pool. The busy flags are raised first
            // and always cleared in finally, even when the connect fails.
            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    this.parent.IsConnecting = true;
                    this.parent.IsBusy = true;
                    this.Connect();
                }
                catch (Exception ex)
                {
                    Logger.ErrorException("Error while connecting to robot.", ex);
                    System.Windows.Forms.MessageBox.Show(
                        ex.Message,
                        ControlsResources.ChangeNeedleTypeWizard_Label_Error,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand);
                }
                finally
                {
                    this.parent.IsConnecting = false;
                    this.parent.IsBusy = false;
                }
            });
        }

        /// <summary>
        /// Takes in an action and invokes that action using the dispatcher.
        /// If not available, it will just run the method.
        /// </summary>
        /// <param name="raise">The action to invoke.</param>
        internal void Invoke(Action raise)
        {
            // Runs the action synchronously on the dispatcher thread when called from another
            // thread. With no dispatcher, or when already on its thread, it runs inline.
            if (this.parent.Dispatcher != null && !this.parent.Dispatcher.CheckAccess())
            {
                this.parent.Dispatcher.Invoke(DispatcherPriority.Normal, raise);
            }
            else
            {
                raise();
            }
        }

        /// <summary>
        /// Connect to the robot.
        /// </summary>
        public void Connect()
        {
            // Precondition: not yet connected. Calling this on a live connection throws instead of
            // reconnecting.
            if (this.parent.DataSource.IsConnected)
            {
                throw new PalInvalidOperationException("Already connected");
            }

            this.parent.DataSource.Connect();
        }
    }
}
