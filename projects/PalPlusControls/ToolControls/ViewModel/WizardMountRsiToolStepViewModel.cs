using System;
using System.Linq;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Controls.Wizards.ViewModel;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel
{
    /// <summary>
    /// Manages the wizard step to Mount an RSI
    /// </summary>
    public class WizardMountRsiToolStepViewModel : WizardStepViewModelImage
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(WizardMountRsiToolStepViewModel).FullName);

        /// <summary>
        /// Supplies the connection (DataSource) and the RobotArm used by every robot action in this
        /// step.
        /// </summary>
        private readonly IWizardViewModelBase parent;

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardMountRsiToolStepViewModel"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="title">Title of the wizard step.</param>
        /// <param name="text">The text of the wizard step.</param>
        /// <param name="nextLinkText">The next ink text.</param>
        /// <param name="previousLinkText">The previous link text.</param>
        /// <param name="image">The image.</param>
        /// <param name="isNextVisible">if set to <c>true</c> [is next visible].</param>
        /// <param name="isPreviousVisible">if set to <c>true</c> [is previous visible].</param>
        /// <param name="isCancelVisible">if set to <c>true</c> [is cancel visible].</param>
        public WizardMountRsiToolStepViewModel(IWizardViewModelBase parent, string title, string text, string nextLinkText, string previousLinkText, object image, bool isNextVisible, bool isPreviousVisible, bool isCancelVisible)
        {
            this.parent = parent;
            Title = title;
            Text = text;
            NextLinkText = nextLinkText;
            PreviousLinkText = previousLinkText;
            Image = image;
            IsNextVisible = isNextVisible;
            IsPreviousVisible = isPreviousVisible;
            IsCancelVisible = isCancelVisible;
        }

        /// <summary>
        /// Entering this step starts no robot action and always succeeds.
        /// </summary>
        public override bool Activate()
        {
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

            // Only Next can succeed here. Any direction other than Next or Cancel returns false,
            // so the wizard cannot leave the step that way.
            return stepDirection == WizardButtonEnum.Next && Next();
        }

        /// <summary>
        /// Cancel the Mounting of an RSI by reset the robot. The RSI is not mounted.
        /// </summary>
        private bool Cancel()
        {
            // Cancelling is refused while disconnected, because the reset cannot be sent to the
            // robot.
            if (!parent.DataSource.IsConnected)
            {
                MessageBox.Show(ControlsResources.ToolConfiguration_MessageStateNotConnected, ControlsResources.ChangeNeedleTypeWizard_Label_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                PalPlusObjects.ActivityExecutorHelper helper = new PalPlusObjects.ActivityExecutorHelper(parent.DataSource.GetServices());
                using (var session = helper.BeginSession(parent.RobotArm.Orientation, "Cancel: Wizard Mount RSI Tool Step"))
                {
                    PalPlusObjects.Activities.HomeAxisUtility homeDriveW = helper.Create<PalPlusObjects.Activities.HomeAxisUtility>();
                    // Takes the first arm child whose DescriptionName starts with "DriveW". If no
                    // child matches, the value is null.
                    homeDriveW.MachineObject.Value = parent.RobotArm.Arm.Children.FirstOrDefault(c => c.DescriptionName.StartsWith("DriveW"));
                    // Calling End straight after Begin waits for the activity to finish, so homing
                    // completes before the reset starts.
                    session.EndExecuteActivity(session.BeginExecuteActivity(homeDriveW, null));

                    PalPlusObjects.Activities.Reset reset = helper.Create<PalPlusObjects.Activities.Reset>();
                    session.EndExecuteActivity(session.BeginExecuteActivity(reset, null));
                }
            }
            catch (PalException exception)
            {
                // A failed reset is only logged. Returning true still lets the wizard cancel.
                logger.ErrorException("Error while executing cancel activity to reset the robot.", exception);
                return true;
            }
            return true;
        }

        /// <summary>
        /// Ask the Robot to mount the new Tool
        /// </summary>
        private bool Next()
        {
            // Advancing is refused while disconnected.
            if (!parent.DataSource.IsConnected)
            {
                MessageBox.Show(ControlsResources.ToolConfiguration_MessageStateNotConnected, ControlsResources.ChangeNeedleTypeWizard_Label_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                PalPlusObjects.ActivityExecutorHelper helper = new PalPlusObjects.ActivityExecutorHelper(parent.DataSource.GetServices());
                using (var session = helper.BeginSession(parent.RobotArm.Orientation, "Next: Wizard Mount RSI Tool Step"))
                {
                    // Next only homes the DriveW axis and then lets the wizard move on.
                    PalPlusObjects.Activities.HomeAxisUtility homeDriveW = helper.Create<PalPlusObjects.Activities.HomeAxisUtility>();
                    homeDriveW.MachineObject.Value = parent.RobotArm.Arm.Children.FirstOrDefault(c => c.DescriptionName.StartsWith("DriveW"));
                    session.EndExecuteActivity(session.BeginExecuteActivity(homeDriveW, null));
                }
            }
            catch (PalException exception)
            {
                // The user sees the error, and returning false keeps the wizard on this step.
                logger.ErrorException("Error while executing activity to mount the RSI Tool.", exception);
                MessageBox.Show(exception.Message, ControlsResources.ChangeNeedleTypeWizard_Label_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
    }
}
