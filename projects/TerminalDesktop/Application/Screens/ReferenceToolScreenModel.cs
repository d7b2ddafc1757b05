using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Screen model for teaching the reference position of the mounted tool: coarse teaching by
    /// moving the arm, optional fine editing, tolerance check and save. Tool compensation is held
    /// at zero while teaching and put back when the user cancels.
    /// </summary>
    public class ReferenceToolScreenModel : ToolTeachScreenModelBase
    {
        private Image teachingImage;

        /// <summary>
        /// Compensation and reference point id read from the tool when the screen is created. They
        /// are written back on cancel and reset to zero after a successful save.
        /// </summary>
        private Vector toolCompensationVector;
        private int referencePointId;
        private readonly List<IUserAction> userActions = new List<IUserAction>();
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;
        /// <summary>
        /// When false, a finished arm teaching moves straight on to the next screen and no fine
        /// editing is offered.
        /// </summary>
        private bool isFineTeachingAllowed = true;

        public ReferenceToolScreenModel(Telbezo.Palplus.LocalTerminal.Application.Main.TeachingWorkflowBase workflowBase)
            : base(workflowBase)
        {
            this.SaveTeachPointUserAction = new GenericUserAction(
                actionName: "Save",
                text: TerminalResources.MenuItem_StopAndSaveTeaching,
                action: this.SaveReferencePoint,
                isEnabled: () => true,
                isUserActionVisible: () => this.IsMachineIdleOrWaiting() && this.TeachState == TeachingState.InRobotArmTeaching);
        }

        /// <summary>
        /// Throws when no arm model is assigned or no tool is mounted, so every member that reads
        /// it needs a mounted tool.
        /// </summary>
        private PalPlusApi.IMachineObjectData Tool
        {
            get
            {
                if (this.robotArmModel != null && this.robotArmModel.IsToolMounted)
                {
                    return this.robotArmModel.MountedTool;
                }

                // The message tells the two failure cases apart: no arm model, or no mounted tool.
                throw new Base.Exceptions.PalInvalidResourceException(this.robotArmModel == null ? "RobotArmModel not assigned!" : "RobotArmModel no tool mounted!");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this screen model uses the skip button to skip a teaching point.
        /// </summary>
        protected override bool CanSkip
        {
            get { return false; }
        }

        public bool IsFineTeachingAllowed
        {
            set { this.isFineTeachingAllowed = value; }
        }

        /// <summary>
        /// Gets the status text of the reference tool teaching.
        /// </summary>
        public override string StatusText
        {
            get { return TerminalResources.StatusText_ReferenceTool; }
        }

        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            if (this.TeachState == TeachingState.StartTeaching)
            {
                // Editing stays blocked until the tool position check has run.
                this.CanBeEdited = false;
                // wait for the tool being unmounted before starting the teaching
                this.CheckToolPosition();
            }
        }

        /// <summary>
        /// ApplicationScreen Activation handler
        /// Set the CanBeEdited flag to true directly after load and execute standard ToolTeachScreenModel.Activate
        /// </summary>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            // Editing is enabled again on every activation, which undoes the block set in
            // HandleScreenShown.
            this.CanBeEdited = true;
            base.HandleScreenActivated(sender, e);
        }

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
            base.HandleScreenDeactivated(sender, e);

            // If user jumps between the edit teach point and the calibrate tools screen and does not save the teach point, he needs to be able to teach the next task properly
            this.teachState = TeachingState.StartTeaching;
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            // Without a controller nothing is set up, so user actions, info text and the teach
            // point stay unset.
            if (this.Controller == null)
            {
                return;
            }

            base.HandleScreenCreated(sender, e);

            this.StartTeachingUserAction.Text = TerminalResources.MenuItem_Calibrate;
            // Clearing first keeps actions from piling up if the screen is created more than once.
            this.userActions.Clear();
            this.userActions.AddRange(this.CreateUserActions());

            this.InfoText = TerminalResources.InfoText_CalibrateTools1;

            // Set Teaching Image
            this.SetTeachingImage();

            // get the reference compensation value of the current mounted tool
            string toolCompensationParamName;
            string toolReferencePointIdParamName;
            // Each arm keeps its own compensation and reference point parameters, so the names are
            // picked by arm side.
            if (this.RobotArmModel.IsLeftArm)
            {
                toolCompensationParamName = ToolCompensationLeftHead;
                toolReferencePointIdParamName = ReferencePointIdLeftHead;
            }
            else
            {
                toolCompensationParamName = ToolCompensationRightHead;
                toolReferencePointIdParamName = ReferencePointIdRightHead;
            }

            // Defaults to zero so that a tool without the capability, or without the parameter,
            // restores to zero.
            this.toolCompensationVector = new Vector(0, 0, 0, "m");

            if (this.Tool.MachineObjectDescription.HasCapability("ICalibratable"))
            {
                var toolCompensationParam = ((IParameterContainer)this.Tool).GetParameter<Vector>(toolCompensationParamName);
                if (toolCompensationParam != null)
                {
                    this.toolCompensationVector = toolCompensationParam.Value;
                }

                var referencePointIdParam = ((IParameterContainer)this.Tool).GetParameter<int>(toolReferencePointIdParamName);
                if (referencePointIdParam != null)
                {
                    this.referencePointId = referencePointIdParam.Value;
                }
            }

            // get the current teaching reference position
            this.RestoreTeachPoint = this.TeachPoint = this.RobotArmModel.TeachingReference;
        }

        /// <summary>
        /// Set the picture to the teachingImage
        /// </summary>
        public void SetTeachingImage()
        {
            TerminalController controller = this.Controller;

            if (controller != null)
            {
                // A picture is set only when every arm is an RTC model and at least one park
                // station exists. Otherwise the previous image is kept.
                if (controller.RobotArmModels.All(model => model is Utilities.RobotArmRtcModel)
                     && this.ParkstationModel.GetAllParkStations().Any())
                {
                    PalPlusApi.IMachineObjectData parkStation = this.ParkstationModel.GetAllParkStations().FirstOrDefault();

                    // Only the first park station is checked. Any description other than the
                    // change station gets the park station picture.
                    if (parkStation != null && parkStation.DescriptionName.Equals("ChangeStationDescription"))
                    {
                        this.TeachingImage = controller.ImageLocator.GetImageByName("ChangeStation");
                    }
                    else
                    {
                        this.TeachingImage = controller.ImageLocator.GetImageByName("ParkStation");
                    }
                }
            }
        }

        public IUserAction SaveTeachPointUserAction { get; private set; }

        public override string TitleDescription
        {
            get { return string.Format(culture, TerminalResources.TitleDescription_ReferenceTool, this.Tool.Name) + this.RobotArmSuffix; }
        }

        public override IEnumerable<IUserAction> UserActions
        {
            get { return this.userActions; }
        }

        public override Image TeachingImage
        {
            get
            {
                return this.teachingImage;
            }
            set
            {
                // The change event is raised only when the image reference actually changes.
                if (this.teachingImage != value)
                {
                    this.teachingImage = value;

                    this.OnPropertyChanged(TeachingImageChanged);
                }
            }
        }

        public override void StartTeachingByRobotArm()
        {
            if (this.Controller == null)
            {
                return;
            }

            // Disable the edit button to block use before saving the teach point
            this.CanBeEdited = false;

            // While teaching, the default action is Save so the confirm key stores the point.
            this.DefaultUserAction = this.SaveTeachPointUserAction;

            // Compensation must be zero before entering teaching mode. Otherwise the taught
            // position would include the old offset.
            this.ClearToolCompensation();

            // enter the teaching mode
            if (!this.EnterTeachingMode(Base.TeachingMode.PreciseMotion, this.RobotArmModel.GetRobotArm().GetReference()))
            {
                ScreenHelper.ShowWarningDialog(
                    this.Controller.TerminalShell,
                    this.Controller.DefaultDialogTitle,
                    Base.ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy, new object[0]));

                // If the arm cannot enter teaching mode, the whole workflow is aborted instead of
                // staying on this screen.
                this.RestoreToolCompensation();
                this.Controller.AbortWorkflow();
                return;
            }

            // get the current teaching reference position
            this.RobotArmModel.Reload();

            // start the timer to update the position indicator
            this.StartPositionTimer();

            // update the teaching indicator
            this.teachState = TeachingState.InRobotArmTeaching;

            this.OnActionsChanged(EventArgs.Empty);
        }

        public override Base.RobotPart TeachingPart
        {
            get { return Base.RobotPart.RobotArm; }
        }

        protected void SaveReferencePoint()
        {
            this.StopTeachingByRobotArm(true);
        }

        public override void StopTeachingByRobotArm(bool save)
        {
            TerminalController controller = this.Controller;

            if (controller != null)
            {
                // Stop timer
                this.StopPositionTimer();

                // leave the teaching mode
                this.LeaveTeachingMode(this.RobotArmModel.GetRobotArm().GetReference());

                // take the actual position as teaching position
                this.UpdateCurrentPosition();

                if (save)
                {
                    // save the teaching point
                    if (!this.SaveChangedTeachPoint())
                    {
                        // go back to RobotArm Button
                        this.EnterTeachingMode(Base.TeachingMode.PreciseMotion, this.RobotArmModel.GetRobotArm().GetReference());

                        return;
                    }
                    else
                    {
                        // update backup teach point because it has been saved to DB
                        this.RestoreTeachPoint = this.TeachPoint;

                        // clear the offsets of the tools because they have been considered during the teaching
                        this.toolCompensationVector = new Vector(0, 0, 0, "m");

                        // Enable the edit button to verify the teach point
                        this.CanBeEdited = true;
                    }
                }
                else
                {
                    // restore the tools offsets
                    this.RestoreToolCompensation();
                    this.TeachPoint = this.RestoreTeachPoint;
                }

                // Teaching finished
                this.teachState = TeachingState.Finished;

                // OK button is default user action if teaching with fine steps is allowed, otherwise the next screen is activated
                if (this.isFineTeachingAllowed)
                {
                    this.DefaultUserAction = this.ActivateNextScreenUserAction;
                    this.InfoText = TerminalResources.InfoText_CalibrateTools2;
                }
                else
                {
                    controller.ActivateNextScreen();
                }
            }
        }

        public override void StartEditingPosition()
        {
            if (this.Controller == null)
            {
                return;
            }

            // stop asynchronous operations
            this.WaitForTermination = false;

            this.teachState = TeachingState.InFineTeaching;

            // save the current teaching reference position
            this.RestoreTeachPoint = this.TeachPoint;

            this.ClearToolCompensation();

            // set stand still activity execution mode
            try
            {
                this.Controller.MachineServices.ControlService.EnterOperationSetupMode(this.Controller.ClientId);
            }
            catch (Base.Exceptions.PalException paex)
            {
                // A failure to enter setup mode is only logged and editing continues.
                this.logger.Error(this.Culture, "Could not enter operation mode to edit teach point: " + paex.Message);
                // continue edit teach point, this should not affect the behaviour
            }
        }

        public override void EndEditingPosition(bool save)
        {
            if (this.Controller == null)
            {
                return;
            }

            // allow asynchronous operations
            this.WaitForTermination = true;

            if (save)
            {
                // take the position as new teach position
                Vector currentPosition = this.GetCurrentPosition(Base.RobotPart.RobotArm);

                // The arm moves only when the edited value differs beyond epsilon. The save check
                // below uses exact Equals.
                if (!currentPosition.EpsilonEquals(this.TeachPoint))
                {
                    // move the arm to the set point if the position has been changed
                    this.TeachPoint = currentPosition;
                    this.MoveRobotArm();
                }

                // save the teaching point or restore the original one
                if (!this.TeachPoint.Equals(this.RestoreTeachPoint) && this.SaveChangedTeachPoint())
                {
                    // clear the offsets of the tools because they have been considered during the teaching
                    this.toolCompensationVector = new Vector(0, 0, 0, "m");
                }
                else
                {
                    // nothing saved: restore the tools offsets
                    this.RestoreToolCompensation();
                }
            }
            else
            {
                // restore the tools offsets
                this.RestoreToolCompensation();
                this.TeachPoint = this.RestoreTeachPoint;
            }

            // restore the original operation settings
            try
            {
                // Runs after both save and cancel. A failure is only logged.
                this.Controller.MachineServices.ControlService.EnterActivityExecutionMode(this.Controller.ClientId);
            }
            catch (Base.Exceptions.PalException paex)
            {
                this.logger.Error(this.Culture, "Could not start activity mode after finishing edit teach point: " + paex.Message);
            }

            // Teaching fine-tuned
            this.teachState = TeachingState.Finished;

            // The teach point may have been replaced above, so the view is refreshed.
            this.OnPropertyChanged(TeachPointChanged);
            this.OnActionsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Save given teaching point with check and error message :
        ///     - Check if the point do not exceed XY limit, return True
        ///     - Write the teaching point for current arm with task follow failure message is task can't do the job, return True if no error.
        /// </summary>
        public bool SaveChangedTeachPoint()
        {
            TerminalController controller = this.Controller;

            if (controller != null)
            {
                try
                {
                    // Each axis is checked in order X, Y, Z, and the first one out of limit stops
                    // the save before anything is written.
                    if (!this.CheckAxisLimit(TeachPoint.QuantityX, Base.RobotAxis.X)
                         || !this.CheckAxisLimit(TeachPoint.QuantityY, Base.RobotAxis.Y)
                         || !this.CheckAxisLimit(TeachPoint.QuantityZ, Base.RobotAxis.Z))
                    {
                        ScreenHelper.ShowErrorDialog(
                            controller.TerminalShell,
                            controller.DefaultDialogTitle,
                            Base.ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointOutOfTolerance, new object[0]));

                        return false;
                    }

                    if (this.RobotArmModel.IsLeftArm)
                    {
                        try
                        {
                            // The left arm writes the reference directly. The right arm is set
                            // through a machine task.
                            this.RobotArmModel.SetTeachingReference(this.TeachPoint);
                        }
                        catch (Base.Exceptions.PalException palException)
                        {
                            string message = palException.IsLocalized() ? Base.ModelTranslations.FormatMessage(palException.LocalizationKey, palException.LocalizationArguments) : Base.ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed, new object[0]);
                            ScreenHelper.ShowErrorDialog(
                                      controller.TerminalShell,
                                      controller.DefaultDialogTitle,
                                      message);

                            return false;
                        }

                        // Afterwards the tool's compensation is zero and tied to the new reference
                        // point id, which becomes the value to restore.
                        if (this.Tool.MachineObjectDescription.HasCapability("ICalibratable"))
                        {
                            // during teach in process, current mounted tool was considered as already added to teaching reference, so need to reset
                            this.SetToolCompensation(this.Tool, new Vector(0, 0, 0, TeachPointUnit.SIUnit), this.RobotArmModel.ReferencePointId);

                            this.referencePointId = this.RobotArmModel.ReferencePointId;
                        }
                    }
                    else if (this.RobotArmModel.IsRightArm)
                    {
                        var service = new WorkflowAssistant(controller.MachineServices.DataService, this.RobotArmModel);
                        // The task is started and waited on synchronously, so this call blocks
                        // until the right arm reference is set.
                        var task = (PalPlusApi.Task.Task)service.CreateRightArmSetupReferencePositionTask();

                        task.Start(controller.GetAppropriateExecutor(this.RobotArmModel));
                        task.Wait();

                        if (task.Failed)
                        {
                            ScreenHelper.ShowErrorDialog(
                                controller.TerminalShell,
                                controller.DefaultDialogTitle,
                                Base.ModelTranslations.FormatMessage(MessagesKeys.Activity_CanNotSetRightArmReference, new object[0]));
                            return false;
                        }
                    }

                    return true;
                }
                catch (Base.Exceptions.PalException ex)
                {
                    logger.Error(CultureInfo.InvariantCulture, "Internal Error during saving new teaching reference: " + ex.Message);

                    string errorMessage = ex.IsLocalized() ? Base.ModelTranslations.FormatMessage(ex.LocalizationKey, ex.LocalizationArguments) : Base.ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed, new object[0]);
                    ScreenHelper.ShowErrorDialog(
                              controller.TerminalShell,
                              controller.DefaultDialogTitle,
                              errorMessage);
                }
            }

            return false;
        }

        protected override void UpdateCurrentPosition()
        {
            if (this.RobotArmModel.IsLeftArm)
            {
                this.TeachPoint = this.GetCurrentPosition(this.TeachingPart);
            }
            else if (this.RobotArmModel.IsRightArm)
            {
                Vector currentPosition = this.GetCurrentPosition(this.TeachingPart);

                // Once the right arm has a reference, X keeps its existing value and only Y and Z
                // follow the arm. Example: reference X 0.12 m with arm at (0.15, 0.30, 0.05) gives
                // (0.12, 0.30, 0.05).
                if (!this.RobotArmModel.TeachingReference.IsZero)
                {
                    this.TeachPoint = new Vector(this.RobotArmModel.TeachingReference.QuantityX, currentPosition.QuantityY, currentPosition.QuantityZ);
                }
                else
                {
                    this.TeachPoint = currentPosition;
                }
            }
        }

        /// <summary>
        /// Zeroes the tool compensation with reference point id 0. Tools without the ICalibratable
        /// capability are left as they are.
        /// </summary>
        private void ClearToolCompensation()
        {
            if (this.Controller != null)
            {
                try
                {
                    // Reading Tool throws when no tool is mounted. That exception is not a
                    // PalException, so this catch does not handle it.
                    if (this.Tool.MachineObjectDescription.HasCapability("ICalibratable"))
                    {
                        // the tool compensation must be zero during the teaching -> save the current value
                        this.SetToolCompensation(this.Tool, new Vector(0, 0, 0, "m"), 0);

                        this.logger.Info("tool compensation was cleared");
                    }
                }
                catch (Base.Exceptions.PalException ex)
                {
                    logger.Error(CultureInfo.InvariantCulture, "Internal Error while clearing the tool compensation: " + ex.Message);

                    string errorMessage = ex.IsLocalized() ? Base.ModelTranslations.FormatMessage(ex.LocalizationKey, ex.LocalizationArguments) : Base.ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed, new object[0]);
                    ScreenHelper.ShowErrorDialog(
                              this.Controller.TerminalShell,
                              this.Controller.DefaultDialogTitle,
                              errorMessage);
                }
            }
        }

        /// <summary>
        /// Writes back the compensation and reference point id that were read at creation, or zero
        /// after a successful save.
        /// </summary>
        private void RestoreToolCompensation()
        {
            if (this.Controller != null)
            {
                try
                {
                    if (this.Tool.MachineObjectDescription.HasCapability("ICalibratable"))
                    {
                        // restore the original tool compensation value
                        this.SetToolCompensation(this.Tool, this.toolCompensationVector, this.referencePointId);

                        this.logger.Info("tool compensation was restored to {0}", this.toolCompensationVector);
                    }
                }
                catch (Base.Exceptions.PalException ex)
                {
                    logger.Error(CultureInfo.InvariantCulture, "Internal Error while clearing the tool compensation: " + ex.Message);

                    string errorMessage = ex.IsLocalized() ? Base.ModelTranslations.FormatMessage(ex.LocalizationKey, ex.LocalizationArguments) : Base.ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed, new object[0]);
                    ScreenHelper.ShowErrorDialog(
                              this.Controller.TerminalShell,
                              this.Controller.DefaultDialogTitle,
                              errorMessage);
                }
            }
        }
    }
}
