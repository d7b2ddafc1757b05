using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    ///     A teaching screen model for a robot arm.
    /// </summary>
    public class TeachRobotPositionScreenModelBase : TeachScreenModelBase
    {
        #region fields

        private Image teachingImage;

        private readonly IMachineObjectData machineObject;

        private readonly List<IUserAction> userActions = new List<IUserAction>();

        #endregion

        #region constructors

        /// <summary>
        ///     Creates a new screen model with the specified parameters.
        /// </summary>
        /// <param name="workflowBase">The parent workflow.</param>
        /// <param name="robotArmModel">The model of the robot arm.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="robotArmModel"/> is <c>null</c>.</exception>
        public TeachRobotPositionScreenModelBase(TeachingWorkflowBase workflowBase, IRobotArmModel robotArmModel) :
            base(workflowBase)
        {
            if (robotArmModel == null)
                throw new ArgumentNullException("robotArmModel");
            
            RobotArmModel = robotArmModel;
            machineObject = robotArmModel.GetRobotArm();

            SaveTeachPointUserAction = new GenericUserAction
            {
                Name = "Save",
                Text = TerminalResources.MenuItem_StopAndSaveTeaching,
                ActionMethod = () => StopTeachingByRobotArm(true),
                IsAvailableMethod = () => true,
                IsExecutableMethod = () => IsMachineIdleOrWaiting() && TeachState == TeachingState.InRobotArmTeaching
            };

            ActivateNextScreenUserAction = new GenericUserAction("Next", TerminalResources.MenuItem_Ok,
                () => MoveToHomeAndCloseWorkflowAsync(new TaskListScreenModel.TaskStatus { IsClosed = true }, false),
                () => true, () => IsMachineIdleOrWaiting() && !IsUtilityActivityRunning);

            ClearHomePositionUserAction = new GenericUserAction("Clear", TerminalResources.MenuItem_ClearTeachPoint, 
                ClearPosition, () => true, () => IsMachineIdleOrWaiting() && !IsUtilityActivityRunning && TeachState != TeachingState.InRobotArmTeaching);
        }

        #endregion

        #region overrides

        /// <summary>
        ///     Gets the status text for this screen model.
        /// </summary>
        public override string StatusText
        {
            get { return machineObject.Name; }
        }

        /// <summary>
        ///     Handles the screen model was shown.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Arguments of the event.</param>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }

        /// <summary>
        ///     Handles the screen model was activated.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Arguments of the event.</param>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        ///     Handles the screen model was deactivated.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Arguments of the event.</param>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
            base.HandleScreenDeactivated(sender, e);
            // Leaving the screen resets the state, so returning to it starts a fresh teaching
            // cycle even if the last one was left unfinished.
            teachState = TeachingState.StartTeaching;
        }

        /// <summary>
        ///     Handles the screen model was created.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Arguments of the event.</param>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            var controller = Controller;
            if (controller == null)
                return;
            
            CanBeEdited = false;

            // The list is rebuilt from scratch on each creation, so actions never appear twice
            // when the screen is created again.
            userActions.Clear();

            // Group 1 puts Clear in its own group, apart from the actions that CreateUserActions
            // returns.
            ClearHomePositionUserAction.Group = 1;

            userActions.Add(ClearHomePositionUserAction);
            userActions.AddRange(CreateUserActions());

            // With no arm model from the constructor, a single-head robot falls back to the
            // controller's default arm. A dual-head robot has no unambiguous default and fails
            // here instead.
            if (RobotArmModel == null)
            {
                if (!controller.RobotResources.IsDualHeadRobot)
                {
                    RobotArmModel = controller.DefaultRobotArmModel;
                    RobotArmModel.Reload();
                }
                else
                    throw new PalInvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Class '{0}': No robot-arm model assigned!", GetType().Name));
            }

            // Axis limits are fetched on every screen creation, so teaching always runs against
            // the robot's current limits.
            RobotArmModel.RetrieveAxesLimits();

            SetTeachingImage();

            // This token is linked to the controller's token, so cancelling the controller also
            // cancels operations started from this screen.
            CancellationToken =
                Telbezo.Palplus.PalPlusApi.Task.CancellationTokenSource.CreateLinkedTokenSource(new[] { controller.CancellationToken }).Token;
        }

        #endregion

        #region public members
        
        /// <summary>
        ///     Sets the teaching image according to the machine object.
        /// </summary>
        public virtual void SetTeachingImage()
        {
            var controller = Controller;
            if (controller == null)
                return;

            TeachingImage = controller.ImageLocator.GetMachineobjectImage(machineObject);
        }

        /// <summary>
        ///     Gets a value indicating whether the screen is in the edit mode for a teaching point.
        /// </summary>
        public bool IsInEditMode
        {
            get { return false; }
        }

        /// <summary>
        ///     Gets the user action for saving the teach point.
        /// </summary>
        public IUserAction SaveTeachPointUserAction { get; private set; }

        #region TeachScreenModelBase

        /// <summary>
        ///     Gets the description of the title.
        /// </summary>
        public override string TitleDescription
        {
            get { return TerminalResources.TitleDescription_TeachStandbyPosition; }
        }

        /// <summary>
        ///     Gets the enumeration of supported user actions.
        /// </summary>
        public override IEnumerable<IUserAction> UserActions
        {
            get { return userActions; }
        }

        /// <summary>
        ///     Gets the user action for move to home after editing.
        /// </summary>
        public IUserAction ActivateNextScreenUserAction { get; private set; }

        /// <summary>
        ///     Get the user action for clear home position.
        /// </summary>
        public IUserAction ClearHomePositionUserAction { get; set; }

        /// <summary>
        ///     Gets or sets the teaching image.
        /// </summary>
        public override Image TeachingImage
        {
            get { return teachingImage; }
            set
            {
                // The change event is raised only when a different image instance is assigned, so
                // setting the same image again does not notify.
                if (teachingImage != value)
                {
                    teachingImage = value;
                    OnPropertyChanged(TeachingImageChanged);
                }
            }
        }

        /// <summary>
        ///     Gets the teaching module.
        /// </summary>
        public IRobotArm TeachModule { get { return machineObject.ToModelObject<IRobotArm>(); } }

        /// <summary>
        ///     Sets the associated robot arm in teaching mode.
        /// </summary>
        public override void StartTeachingByRobotArm()
        {
            var controller = Controller;
            if (controller == null)
                return;

            CanBeEdited = false;
            DefaultUserAction = SaveTeachPointUserAction;

            // Entering teaching mode can fail while the robot is busy. The operator gets a warning
            // and the whole workflow is aborted instead of leaving the screen half started.
            if (!EnterTeachingMode(TeachingMode.OnlyRobotArm, RobotArmModel.GetRobotArm().GetReference()))
            {
                ScreenHelper.ShowWarningDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy, new object[0]));
                controller.AbortWorkflow();
                return;
            }

            // The state changes only after teaching mode is entered, so Save becomes executable
            // only for an arm that is really in teaching.
            StartPositionTimer();
            teachState = TeachingState.InRobotArmTeaching;
            OnActionsChanged(EventArgs.Empty);
        }

        /// <summary>
        ///     Gets the robot part which is taught.
        /// </summary>
        public override RobotPart TeachingPart
        {
            get { return RobotPart.ArmA; }
        }

        /// <summary>
        ///     Stops the robot arm teaching.
        /// </summary>
        /// <param name="save">Value indicating whether the position must be saved.</param>
        public override void StopTeachingByRobotArm(bool save)
        {
            var controller = Controller;
            if (controller == null)
                return;

            // The timer is stopped and teaching mode left before the position is read, so the
            // stored position is the arm's final one and not a value from a pending timer tick.
            StopPositionTimer();
            LeaveTeachingMode(RobotArmModel.GetRobotArm().GetReference());

            UpdateCurrentPosition();

            // When saving fails, the arm goes back into teaching mode and the position timer
            // restarts, so the technician stays in teaching and can retry. The state stays
            // InRobotArmTeaching and the default action stays Save.
            if (save)
            {
                if (!SaveChangedTeachPoint())
                {
                    // If the arm cannot be put back into teaching mode after a failed save, the
                    // workflow is aborted, because the screen would otherwise claim to be teaching
                    // an arm that is not.
                    if (!EnterTeachingMode(TeachingMode.OnlyRobotArm, RobotArmModel.GetRobotArm().GetReference()))
                    {
                        ScreenHelper.ShowWarningDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                            ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy, new object[0]));
                        controller.AbortWorkflow();
                        return;
                    }

                    StartPositionTimer();

                    return;
                }

                // The saved point becomes the new restore point, so a later discard goes back to
                // this point, not to the one from before the first teaching.
                RestoreTeachPoint = TeachPoint;

                CanBeEdited = true;
            }
            else
            {
                // On discard, the teach point reverts to the last saved or initial point. Nothing
                // is written.
                TeachPoint = RestoreTeachPoint;
            }

            DefaultUserAction = ActivateNextScreenUserAction;
            teachState = TeachingState.Finished;
            InfoText = TerminalResources.InfoText_ReTeachInstruction;
        }

        #endregion

        /// <summary>
        ///     Starts the editing of the position.
        /// </summary>
        public override void StartEditingPosition()
        {
        }

        /// <summary>
        ///     Ends the editing of the position.
        /// </summary>
        /// <param name="save">Value indicating whether the position must be saved.</param>
        public override void EndEditingPosition(bool save)
        {
        }

        #endregion

        #region protected members

        /// <summary>
        ///     Saves the changed teach point.
        /// </summary>
        /// <returns>True if save change teach point was successful; otherwise, false.</returns>
        public virtual bool SaveChangedTeachPoint()
        {
            // The base implementation reports failure, so a derived class must override this for
            // Save to finish teaching. Otherwise Save always puts the arm back into teaching.
            return false;
        }

        /// <summary>
        ///     Clears the teach position.
        /// </summary>
        protected virtual void ClearPosition()
        {
        }

        #endregion
    }
}
