/*
 * Drives the screen where the operator calibrates the mounted tool. The code finds the tool
 * compensation vector as the arm's teaching reference minus the taught point, checks it against a
 * 5 mm per-axis limit and the axis limits, and writes it to the tool with a reference point id.
 * HandleScreenCreated loads the stored compensation and reference point id from the tool's
 * parameters. Those fields are updated after each successful save and are written back on cancel
 * and before a check. Starting robot-arm or fine teaching first records RestoreTeachPoint and
 * clears the compensation, and the matching stop/end method then saves or reverts. The Check
 * action leaves teach mode if needed and runs an asynchronous reference-position check whose
 * continuations update the screen state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.Resources;
using NLog;
using Math = System.Math;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// The CalibrateToolScreen provides a user interface to calibrate gripper/weldgun.
    /// </summary>
    /// <seealso cref="CalibrateToolScreenModel"/>
    /// <seealso cref="CalibrateToolScreenView"/>
    /// <remarks>
    /// <para>This screen will be activated at:</para>
    /// <list type="bullet">
    /// <item></item>Start of workflow "ChangeTool"
    /// </list>
    /// <para>This screen will be deactivated at:</para>
    /// <list type="bullet">
    /// <item></item>End of screen "ChangeTool" was activated
    /// </list>
    /// </remarks>
    public class CalibrateToolScreenModel : ToolTeachScreenModelBase
    {
        #region Fields

        /// <summary>
        /// Backing field for TeachingImage; the setter raises TeachingImageChanged only when a
        /// different reference is assigned.
        /// </summary>
        private Image teachingImage;
        /// <summary>
        /// Machine object whose compensation and reference-point parameters are read and written;
        /// set once in the constructor and never null afterwards.
        /// </summary>
        private readonly IMachineObjectData tool;
        /// <summary>
        /// Rebuilt in HandleScreenCreated with the Check action first, followed by the actions from
        /// CreateUserActions; returned as-is by UserActions.
        /// </summary>
        private readonly List<IUserAction> userActions = new List<IUserAction>();
        /// <summary>
        /// Captured at construction and used to format TitleDescription.
        /// </summary>
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;
        /// <summary>
        /// Snapshot of the arm's calibration flag, taken in HandleScreenCreated; the Check action
        /// is executable only while it is true.
        /// </summary>
        private bool isMountedToolCalibrated;
        /// <summary>
        /// Set by ExecutePreviousPage just before the previous screen is activated; the next
        /// HandleScreenActivated consumes it and skips its normal work once.
        /// </summary>
        private bool showPreviousPage = false;
        /// <summary>
        /// Reference point id that belongs to toolCompensationValue; stays 0 when the tool has no
        /// such parameter, and is updated to the arm's id after a successful save.
        /// </summary>
        private int referencePointId;
        /// <summary>
        /// Last stored compensation, written back by RestoreToolCompensation; it is a zero vector
        /// when the tool has no compensation parameter.
        /// </summary>
        private Vector toolCompensationValue;

        #endregion

        #region Construction/Destruction
        /// <summary>
        /// Creates an instance of class CalibrateToolScreenModel.
        /// </summary>
        /// <param name="workflowBase"></param>
        /// <param name="calibrationTool"></param>
        public CalibrateToolScreenModel(TeachingWorkflowBase workflowBase, IMachineObjectData calibrationTool)
            : base(workflowBase)
        {
            // The tool is dereferenced throughout (name, parameters, compensation writes), so a
            // null tool is rejected at construction.
            if (calibrationTool == null)
                throw new ArgumentNullException("calibrationTool");

            tool = calibrationTool;

            // Save stops robot-arm teaching with save=true; it can only run while the machine is
            // idle or waiting and the state is InRobotArmTeaching, so it is inert during fine
            // teaching or after finishing.
            SaveTeachPointUserAction = new GenericUserAction
            {
                Name = "Save",
                Text = TerminalResources.MenuItem_StopAndSaveTeaching,
                ActionMethod = () => { StopTeachingByRobotArm(true); },
                IsAvailableMethod = () => true,
                IsExecutableMethod =
                    () => IsMachineIdleOrWaiting() && TeachState == TeachingState.InRobotArmTeaching,
            };

            // Check needs an arm model, a calibrated mounted tool, an idle or waiting machine, no
            // running utility activity, and a state other than InFineTeaching; Group 1 places it
            // apart from the default actions.
            CheckTeachPosition = new GenericUserAction
            {
                Name = "Check",
                Text = TerminalResources.MenuItem_Check,
                ActionMethod = ExecuteCheckTeachPosition,
                IsAvailableMethod = () => true,
                IsExecutableMethod =
                    () => robotArmModel != null && isMountedToolCalibrated && IsMachineIdleOrWaiting() &&
                          IsUtilityActivityRunning == false && TeachState != TeachingState.InFineTeaching,
                Group = 1,
            };
        }



        #endregion

        #region ApplicationScreenModelBase overrides

        /// <summary>
        /// Returns an status text for current screen.
        /// </summary>
        public override string StatusText
        {
            get { return TerminalResources.StatusText_CalibrateTools; }
        }

        /// <summary>
        /// Method to handle additional code after the screen has been shown.
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the ev args</param>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reference point of the arm in use. The left arm uses TeachingReference unchanged. The
        /// right arm takes X from TeachingReference but Y and Z from TeachingReferenceRightArm,
        /// e.g. (0.5, 0.2, 0.1) and (0.9, 0.3, 0.15) give (0.5, 0.3, 0.15) m.
        /// </summary>
        private Vector TeachingReference
        {
            get
            {
                if ((RobotArmModel != null) && RobotArmModel.IsLeftArm)
                {
                    return RobotArmModel.TeachingReference;
                }

                if ((RobotArmModel != null) && RobotArmModel.IsRightArm)
                {
                    return new Vector(RobotArmModel.TeachingReference.X,
                                      RobotArmModel.TeachingReferenceRightArm.Y,
                                      RobotArmModel.TeachingReferenceRightArm.Z,
                                      "m");
                }

                // With no arm model, or one flagged neither left nor right, the reference is zero,
                // so the teach point derived from it is just the negated compensation.
                return new Vector(0, 0, 0, "m");

            }
        }

        /// <summary>
        /// Method to handle additional code after the screen has been activated.
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the ev args</param>
        /// <remarks>
        /// Sets controls to the console screen.
        /// </remarks>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            // should return to the first page and not execute endless loop
            if (showPreviousPage)
            {
                // Clearing the flag first means only the single activation that follows
                // ExecutePreviousPage is skipped, including the base handling.
                showPreviousPage = false;
                // Returning here skips both the tool position check and base activation for this
                // one pass.
                return;
            }

            // Only a fresh start runs the tool position check; editing stays locked until teaching
            // or a check succeeds.
            if (TeachState == TeachingState.StartTeaching)
            {
                CanBeEdited = false;
                CheckToolPosition();
            }

            // Base activation runs after the position check has been started.
            base.HandleScreenActivated(sender, e);
        }

        /// <summary>
        /// Method to handle additional code after the screen has been deactivated.
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the ev args</param>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
            // Base deactivation runs first; the reset below makes the next activation take the
            // StartTeaching branch again.
            base.HandleScreenDeactivated(sender, e);

            // reset machine state
            teachState = TeachingState.StartTeaching;
        }

        /// <summary>
        /// Method to handle additional code after the screen has been created.
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the ev args</param>
        /// <remarks>
        /// Gets the current value from the plp parameter.
        /// </remarks>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            // Base creation runs first; without a controller the method stops, leaving the
            // compensation fields at their defaults.
            base.HandleScreenCreated(sender, e);

            if (Controller == null)
            {
                return;
            }

            // The shared start action is relabelled for calibration.
            StartTeachingUserAction.Text = TerminalResources.MenuItem_Calibrate;

            // Clearing first keeps repeated creation from duplicating entries; Check is added
            // before the generated actions.
            userActions.Clear();
            userActions.Add(CheckTeachPosition);
            userActions.AddRange(CreateUserActions());

            // The first instruction text and the image are set before the parameters are read.
            InfoText = TerminalResources.InfoText_CalibrateTools1;
            SetTeachingImage();

            // local names
            string compensationName;
            // Parameter names depend on the arm side so each head keeps its own compensation and
            // reference point id.
            string referencePointIdName;

            // pick based on the ots head type
            if (RobotArmModel.IsLeftArm)
            {
                // Only a left arm selects the left-head names; every other arm, including one
                // flagged neither side, falls to the right-head names.
                compensationName = ToolCompensationLeftHead;
                referencePointIdName = ReferencePointIdLeftHead;
            }
            else
            {
                // Right-head parameter names.
                compensationName = ToolCompensationRightHead;
                referencePointIdName = ReferencePointIdRightHead;
            }

            // get compensation parameter
            IParameter compensationParameter = tool.GetParameter(compensationName);
            // The zero default applies when the parameter is missing; a present parameter must
            // hold a Vector or the cast throws.
            toolCompensationValue = new Vector(0, 0, 0, "m");
            if (compensationParameter != null)
            {
                // The stored value replaces the zero default and becomes the target that
                // RestoreToolCompensation writes back.
                toolCompensationValue = (Vector)compensationParameter.Value;
            }

            // get reference parameter
            IParameter referenceParameter = tool.GetParameter(referencePointIdName);
            if (referenceParameter != null)
            {
                // The unboxing cast needs a boxed int; a missing parameter leaves the previous
                // value, initially 0.
                referencePointId = (int)referenceParameter.Value;
            }

            // The teach point is the reference minus the compensation, e.g. reference (0.500,
            // 0.200, 0.100) m minus compensation (0.002, 0, -0.001) m gives (0.498, 0.200, 0.101)
            // m.
            TeachPoint = TeachingReference - toolCompensationValue;
            // ActualTeachPoint starts equal to TeachPoint and is realigned after each successful
            // save.
            ActualTeachPoint = TeachPoint;

            // Read once here; later calibration changes on the arm are not picked up by the Check
            // action's condition.
            isMountedToolCalibrated = robotArmModel.IsMountedToolCalibrated;
        }

        #endregion

        /// <summary>
        /// remember the image that is used
        /// </summary>
        public void SetTeachingImage()
        {
            // Controller is read once into a local so all later uses see the same instance.
            var controller = Controller;
            if (controller == null)
                return;

            // LINQ All is true for an empty sequence, so an arm-model list with no models also
            // takes the RTC branch.
            var isRtc = controller.RobotArmModels.All(m => m is RobotArmRtcModel);
            if (isRtc)
            {
                // for rtc we have other pictures
                var firstChangeStation = ParkstationModel.GetAllParkStations().FirstOrDefault();
                // Only the first park station decides; the description name comparison is ordinal
                // and case-sensitive. Outside the RTC branch the image is left unchanged.
                if (firstChangeStation != null && (firstChangeStation.DescriptionName.Equals("ChangeStationDescription")))
                {
                    TeachingImage = controller.ImageLocator.GetImageByName("ChangeStation");
                }
                else
                {
                    TeachingImage = controller.ImageLocator.GetImageByName("ParkStation");
                }
            }
        }

        /// <summary>
        /// Gets the SaveTeachPoint user action for this screen view.
        /// </summary>
        public IUserAction SaveTeachPointUserAction { get; private set; }

        /// <summary>
        /// Gets the CheckTeachPosition user action for this screen view.
        /// </summary>
        public IUserAction CheckTeachPosition { get; private set; }

        /// <summary>
        /// Gets the title description for teart point edit window.
        /// This description tells the user which teaching point is edited.
        /// </summary>
        /// <value>The title for teart point edit window.</value>
        public override string TitleDescription
        {
            get
            {
                // The title combines the tool name, formatted with the culture captured at
                // construction, and the arm suffix.
                return String.Format(culture, TerminalResources.TitleDescription_CalibrateTool,
                                     tool.Name) + RobotArmSuffix;
            }

        }

        /// <summary>
        /// Gets the user actions.
        /// </summary>
        public override IEnumerable<IUserAction> UserActions { get { return userActions; } }

        /// <summary>
        /// Gets the image .
        /// </summary>
        public override Image TeachingImage
        {
            get { return teachingImage; }
            set
            {
                // This is a reference comparison, so assigning the same image again raises no
                // notification.
                if (teachingImage != value)
                {
                    teachingImage = value;
                    OnPropertyChanged(TeachingImageChanged);
                }
            }
        }

        /// <summary>
        /// Retrieves the gripper that is calibrated.
        /// </summary>
        public IMachineObjectData CalibrationTool
        {
            get { return tool; }
        }

        #region TeachScreenModelBase overrides

        /// <summary>
        /// Start fine tuning the teach point
        /// </summary>
        public override void StartTeachingByRobotArm()
        {
            // Controller is captured once; without one, teaching is not started.
            var controller = Controller;
            if (controller == null)
                return;

            // Manual editing is locked while the arm is being moved by hand.
            CanBeEdited = false;

            // Save becomes the default action for as long as robot-arm teaching is active.
            DefaultUserAction = SaveTeachPointUserAction;

            // If teach mode cannot be entered, a busy warning is shown and the workflow is
            // aborted; the state and compensation stay as they were.
            bool ready = EnterTeachingMode(TeachingMode.MovePositionNoChange, RobotArmModel.GetRobotArm().GetReference());

            if (!ready)
            {
                // oops something wrong
                ScreenHelper.ShowWarningDialog(controller.TerminalShell,
                    controller.DefaultDialogTitle,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));

                controller.AbortWorkflow();
                return;
            }

            // The position timer starts before the state changes to InRobotArmTeaching, which is
            // the state that enables Save.
            StartPositionTimer();
            teachState = TeachingState.InRobotArmTeaching;

            // save current position
            RestoreTeachPoint = TeachPoint;

            // clear compensation
            ClearToolCompensation();

            // Raising this makes the Save action's executability be re-evaluated for the new
            // state.
            OnActionsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Position readings on this screen refer to the mounted tool.
        /// </summary>
        public override RobotPart TeachingPart
        {
            get
            {
                return RobotPart.Mounted_Tool;
            }
        }

        /// <summary>
        /// Stop fine tuning the teach point
        /// </summary>
        public override void StopTeachingByRobotArm(bool save)
        {
            // Without a controller nothing is stopped and the state stays unchanged.
            if (Controller == null)
                return;

            // stop timer update
            StopPositionTimer();

            // leave teach mode
            LeaveTeachingMode(RobotArmModel.GetRobotArm().GetReference());

            // get current raw value
            UpdateCurrentPosition();

            // On save, a rejected value re-enters teach mode and restarts the timer with the state
            // still InRobotArmTeaching, so the operator can correct the position and save again.
            if (save)
            {
                if (!SaveChangedTeachPoint())
                {
                    // return editing
                    EnterTeachingMode(TeachingMode.MovePositionNoChange, RobotArmModel.GetRobotArm().GetReference());
                    StartPositionTimer();
                    return;
                }

                // After a successful save the new point becomes the restore target and editing is
                // unlocked.
                RestoreTeachPoint = TeachPoint;
                CanBeEdited = true;
            }
            else
            {
                // Cancel reverts the teach point and writes back the compensation and reference
                // point id loaded earlier or saved last.
                TeachPoint = RestoreTeachPoint;
                RestoreToolCompensation();
            }

            // After either outcome the next-screen action becomes the default, the state becomes
            // Finished and the second instruction is shown.
            DefaultUserAction = ActivateNextScreenUserAction;

            teachState = TeachingState.Finished;

            InfoText = TerminalResources.InfoText_CalibrateTools2;
        }

        /// <summary>
        /// Start editing a teach point
        /// </summary>
        public override void StartEditingPosition()
        {
            // Controller is captured once; without one, fine editing does not start.
            var controller = Controller;
            if (controller == null)
                return;

            // Stays false during fine editing; EndEditingPosition sets it back to true.
            WaitForTermination = false;

            // InFineTeaching disables the Check action and blocks Save, which needs
            // InRobotArmTeaching.
            teachState = TeachingState.InFineTeaching;

            // save current position
            RestoreTeachPoint = TeachPoint;

            // clear compensation
            ClearToolCompensation();

            // A failure to enter setup mode is only logged, and fine editing continues in the
            // state set above.
            try
            {
                // enter operation mode
                controller.MachineServices.ControlService.EnterOperationSetupMode(controller.ClientId);
            }
            catch (PalException exception)
            {
                logger.Error(Culture, "Could not enter operation mode to edit teach point: " + exception.Message);
            }
        }

        /// <summary>
        /// Stop editing a teach point
        /// </summary>
        /// <param name="save">save current teach point</param>
        public override void EndEditingPosition(bool save)
        {
            // Controller is captured once; without one, the edit is not ended.
            var controller = Controller;
            if (controller == null)
                return;

            // Restored here, having been cleared by StartEditingPosition.
            WaitForTermination = true;

            if (save)
            {
                // The arm is moved only when the edited point differs from the current tool
                // position beyond the epsilon tolerance.
                Vector current = GetCurrentPosition(RobotPart.Mounted_Tool);

                if (!current.EpsilonEquals(TeachPoint))
                {
                    TeachPoint = current;
                    MoveRobotArm();
                }

                // The save result is not checked here, so the code below returns to activity mode
                // and finishes either way.
                SaveChangedTeachPoint();
            }
            else
            {
                // Cancel goes through SaveChangedTeachPoint, which recomputes the compensation
                // from the restored point instead of writing back the stored value.
                TeachPoint = RestoreTeachPoint;
                SaveChangedTeachPoint();
            }

            // A failure to return to activity mode is only logged; the state still becomes
            // Finished.
            try
            {
                // enter activity execution mode
                controller.MachineServices.ControlService.EnterActivityExecutionMode(controller.ClientId);
            }
            catch (PalException exception)
            {
                logger.Error(Culture, "Could not start activity mode after finishing edit teach point: " + exception.Message);
            }

            teachState = TeachingState.Finished;

            // set new position changed
            OnPropertyChanged(TeachPointChanged);
            OnActionsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Writes a zero compensation with reference point id 0 to the tool. A PalException is
        /// logged and shown in a dialog but not rethrown, so callers carry on.
        /// </summary>
        private void ClearToolCompensation()
        {
            var controller = Controller;
            if (controller == null)
                return;

            try
            {
                SetToolCompensation(tool, new Vector(0, 0, 0, "m"), 0);
            }
            catch (PalException exception)
            {
                logger.Error(CultureInfo.InvariantCulture, "Internal error while clearing the tool compensation: " + exception.Message);

                string valueString = exception.IsLocalized()
                    ? ModelTranslations.FormatMessage(exception.LocalizationKey, exception.LocalizationArguments)
                    : ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed);

                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, valueString);
            }
        }

        /// <summary>
        /// Writes toolCompensationValue and referencePointId back to the tool; it is used on cancel
        /// and before a calibration check, and errors are shown but not rethrown.
        /// </summary>
        private void RestoreToolCompensation()
        {
            var controller = Controller;
            if (controller == null)
                return;

            try
            {
                SetToolCompensation(tool, toolCompensationValue, referencePointId);

                logger.Info("tool compensation was restored to {0}", toolCompensationValue);
            }
            catch (PalException exception)
            {
                logger.Error(CultureInfo.InvariantCulture, "Internal Error while restoring the tool compensation: " + exception.Message);

                string valueString = exception.IsLocalized()
                    ? ModelTranslations.FormatMessage(exception.LocalizationKey, exception.LocalizationArguments)
                    : ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed);

                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, valueString);
            }
        }

        /// <summary>
        /// Save the new teach point in GT180
        /// </summary>
        /// <returns>True if the value had been save, false if an error has occured</returns>
        public bool SaveChangedTeachPoint()
        {
            // Returns false without a controller, on an out-of-range value, or when the write
            // fails; true only after the compensation is written and the fields are updated.
            var controller = Controller;
            if (controller == null)
                return false;

            try
            {
                // get the teach reference from the robot arm
                Vector newCompensation = TeachingReference - new Vector(TeachPoint, TeachPointUnit.SIUnit);

                logger.Info(string.Format("new tool compensation {0}", newCompensation));

                // Each compensation axis must be within 5 mm (0.005 m SI) in absolute value and
                // each teach point axis within its axis limit; an X offset of 0.006 m is rejected.
                Quantity maxCompensationValue = new Quantity(5.0, "mm");

                // check compensation vector
                if ((Math.Abs(newCompensation.QuantityX.ValueSI) > maxCompensationValue.ValueSI) ||
                    (Math.Abs(newCompensation.QuantityY.ValueSI) > maxCompensationValue.ValueSI) ||
                    (Math.Abs(newCompensation.QuantityZ.ValueSI) > maxCompensationValue.ValueSI) ||
                    !CheckAxisLimit(TeachPoint.QuantityX, RobotAxis.RTC_AXIS1) ||
                    !CheckAxisLimit(TeachPoint.QuantityY, RobotAxis.RTC_AXIS2) ||
                    !CheckAxisLimit(TeachPoint.QuantityZ, RobotAxis.RTC_AXIS3))
                {
                    // An out-of-range value is logged, shown as a tolerance error, and nothing is
                    // written to the tool.
                    logger.Info(CultureInfo.InvariantCulture, "tool compensation vector out of range {0}: ",
                        newCompensation);

                    ScreenHelper.ShowErrorDialog(controller.TerminalShell,
                       controller.DefaultDialogTitle,
                                        ModelTranslations.FormatMessage(MessagesKeys.MessageToolCalibrationOutOfTolerance));

                    return false;
                }

                try
                {
                    // The compensation is written with the arm's current reference point id; a
                    // failure here is shown without logging and returns false.
                    SetToolCompensation(tool, newCompensation, RobotArmModel.ReferencePointId);
                }
                catch (PalException exception)
                {
                    string valueString = exception.IsLocalized()
                        ? ModelTranslations.FormatMessage(exception.LocalizationKey, exception.LocalizationArguments)
                        : ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed);

                    ScreenHelper.ShowErrorDialog(controller.TerminalShell,
                        controller.DefaultDialogTitle,
                        valueString);

                    return false;
                }

                // remember new reference point id 
                toolCompensationValue = newCompensation;
                // The fields are updated only after a successful write, so later restores use the
                // last value actually stored.
                referencePointId = RobotArmModel.ReferencePointId;

                // update actual teach point after change
                ActualTeachPoint = TeachPoint;

                // Success is logged with the tool name before returning true.
                logger.Info(string.Format("new tool compensation saved for tool {0}", tool.Name));
                return true;
            }
            catch (PalException exception)
            {
                // The outer catch covers PalExceptions from the calculation and limit checks; it
                // logs, shows the error and falls through to false.
                logger.Error(CultureInfo.InvariantCulture, "Internal Error during saving new teaching reference: " + exception.Message);

                string valueString = exception.IsLocalized()
                    ? ModelTranslations.FormatMessage(exception.LocalizationKey, exception.LocalizationArguments)
                    : ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed);

                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, valueString);
            }

            // Reached only through the outer catch.
            return false;
        }

        /// <summary>
        /// Leaves robot-arm teaching first, if it is active, and then starts the asynchronous
        /// calibration check.
        /// </summary>
        private void ExecuteCheckTeachPosition()
        {
            if (Controller == null)
                return;

            // leave teach mode when already in teach
            if (TeachState == TeachingState.InRobotArmTeaching)
            {
                // stop timer update
                StopPositionTimer();

                // leave teach mode
                if (!LeaveTeachingMode(RobotArmModel.GetRobotArm().GetReference()))
                    return;
                // The state becomes Finished only when leaving teach mode succeeds; on failure the
                // method returns with the timer stopped and the state unchanged.
                teachState = TeachingState.Finished;
            }

            CheckCalibrationAsync();
        }

        /// <summary>
        /// Writes the stored compensation back, then builds a reference-position check task whose
        /// continuations run through a scheduler taken from the current synchronization context.
        /// </summary>
        private void CheckCalibrationAsync()
        {
            var controller = Controller;
            if (controller == null)
                return;

            try
            {
                RestoreToolCompensation();

                TaskScheduler executor = TaskScheduler.FromCurrentSynchronizationContext();

                var workflow = new WorkflowAssistant(controller.MachineServices.DataService, RobotArmModel);

                // The task is created unstarted so the continuations below can be attached before
                // it runs.
                Task<IActivityResultData> task_CheckReferencePosition = workflow.CreateCheckReferencePositionTask(RobotArmModel.ReferencePointReference);
                task_CheckReferencePosition.ContinueWith(new Continuation<IActivityResultData>
                {
                    OnRefuse =
                        (task) =>
                        {
                            // Each handler first checks the cancellation token so that a cancelled
                            // check shows no messages.
                            if (!CancellationToken.IsCancellationRequested)
                            {
                                ShowErrorMessage(MessagesKeys.MessageCommonCheckPositionFailure);
                            }
                        },

                    OnFail =
                        (task) =>
                        {
                            if (!CancellationToken.IsCancellationRequested)
                            {
                                // A localized runtime error from the task is preferred; the
                                // generic check-failure message is the fallback.
                                String message = task.GetLocalizedRuntimeError();

                                if (message != null)
                                {
                                    ScreenHelper.ShowErrorDialog(controller.TerminalShell,
                                                                  controller.DefaultDialogTitle,
                                                                  message);
                                }
                                else
                                {
                                    ShowErrorMessage(
                                        MessagesKeys.MessageCommonCheckPositionFailure);
                                }
                            }
                        },

                    OnSucceed =
                        (task) =>
                        {
                            if (!CancellationToken.IsCancellationRequested)
                            {
                                // A successful check unlocks editing and shows the second
                                // instruction.
                                CanBeEdited = true;
                                InfoText = TerminalResources.InfoText_CalibrateTools2;
                            }
                        },

                    OnTerminate =
                        (task) =>
                        {
                            // A cancelled check locks editing and closes the workflow; otherwise
                            // the position is reread and the compensation subtracted, e.g.
                            // position (0.500, 0.200, 0.100) m minus (0.002, 0, -0.001) m gives
                            // (0.498, 0.200, 0.101) m.
                            if (CancellationToken.IsCancellationRequested)
                            {
                                // interrupting or aborting is the same here
                                CanBeEdited = false;
                                CleanupAndCloseWorkflowAsync(true);
                            }
                            else
                            {
                                UpdateCurrentPosition();
                                TeachPoint = TeachPoint - toolCompensationValue;

                                DefaultUserAction = ActivateNextScreenUserAction;
                                OnActionsChanged(EventArgs.Empty);
                            }
                        },
                }, executor);

                // The arm must be acquired before the task starts; if it is busy, an info dialog
                // is shown and the home screen is activated.
                if (AcquireResource(RobotArmModel))
                {
                    CanBeEdited = false;
                    task_CheckReferencePosition.Start(GetAppropriateExecutor(RobotArmModel));
                }
                else
                {
                    ScreenHelper.ShowInfoDialog(controller.TerminalShell,
                        controller.DefaultDialogTitle,
                        ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));

                    controller.ActivateHomeScreen();
                }
            }
            catch (PalException exception)
            {
                // A PalException while building or starting the check is logged and reported as a
                // save failure.
                logger.Error(CultureInfo.InvariantCulture, "Internal Error during saving new teaching reference: " + exception.Message);
              ScreenHelper.ShowErrorDialog(controller.TerminalShell,
                   controller.DefaultDialogTitle,
                                    ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed));
            }
        }

        /// <summary>
        /// Closes the workflow when no previous page exists; otherwise it sets the flag that makes
        /// the next activation of this screen return early, then goes back.
        /// </summary>
        protected override void ExecutePreviousPage()
        {
            var controller = Controller;
            if (controller == null)
            {
                return;
            }

            if (!Workflow.CanActivatePreviousPage)
            {
                CleanupAndCloseWorkflowAsync(true);
                return;
            }

            showPreviousPage = true;
            controller.ActivatePreviousScreen();
        }

        #endregion
    }
}
