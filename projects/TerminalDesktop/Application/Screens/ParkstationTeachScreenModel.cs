/*
 * Drives the teaching of one park slot's or change slot's docking position for the current robot
 * arm. The constructor works out the slot index and builds the Save and Check actions. Screen
 * creation loads the stored left-head or right-head docking position into TeachPoint,
 * ActualTeachPoint and RestoreTeachPoint. Screen showing then either checks the tool (index 1) or
 * starts hand-guided robot-arm teaching. Saving always goes through SaveChangedTeachPoint, which
 * checks axis limits and writes the arm-specific position through the data service; a refused save
 * re-enters teaching mode. The teachState field moves from StartTeaching through
 * InRobotArmTeaching or InFineTeaching to Finished and gates which actions can run. Page
 * navigation to another park slot first runs a move activity, and a requested cancellation ends in
 * CancelWorkflow.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Screen model for teaching the docking position of a park slot or change slot.
    /// </summary>
    public class ParkstationTeachScreenModel : TeachScreenModelBase, IScreenModelRunningActivity
    {
        #region private fields
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(ParkstationTeachScreenModel).FullName);
        /// <summary>
        /// Rebuilt on every HandleScreenCreated, with the Check action always first, followed by
        /// the base-class actions.
        /// </summary>
        private readonly List<IUserAction> userActions = new List<IUserAction>();
        private Image teachingImage;
        /// <summary>
        /// Captured once at construction and used to format the info text and the title.
        /// </summary>
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;
        private readonly IMachineObjectData toolSlot;
        /// <summary>
        /// The default of 1 is always overwritten by the constructor; a value of 1 makes
        /// HandleScreenShown check the tool position instead of starting robot-arm teaching.
        /// </summary>
        private int toolSlotIndex = 1;
        /// <summary>
        /// Created in HandleScreenCreated; CheckTeachPositionAsync uses it, so the Check action
        /// depends on the screen having been created first.
        /// </summary>
        private WorkflowAssistant workflowAssistant;
        #endregion
        #region ctor

        /// <summary>
        /// Creates an instance of class <see cref="ParkstationTeachScreenModel"/>.
        /// </summary>
        /// <exception cref="System.ArgumentNullException"/>
        public ParkstationTeachScreenModel(TeachingWorkflowBase workflowBase, IMachineObjectData parkslot)
            : base(workflowBase)
        {
            if (parkslot == null)
            {
                throw new ArgumentNullException("parkslot");
            }
            this.toolSlot = parkslot;
            

            // A null park-slot model is taken to mean the object is a change slot, and the
            // change-slot index is read instead.
            var model = parkslot.ToModelObject<ParkSlot>();
            if (model == null)
            {
                var changeslotModel = parkslot.ToModelObject<ChangeSlot>();
                toolSlotIndex = (changeslotModel.ChangeSlotIndex.Value);
            }
            else
            {
                toolSlotIndex = model.ParkSlotIndex.Value;
            }

            


            // Save is executable only while the machine is idle or waiting and the arm is in
            // robot-arm teaching. It stops teaching and keeps the current arm position.
            SaveTeachPointUserAction =
               new GenericUserAction("Save", TerminalResources.MenuItem_StopAndSaveTeaching,
                   () => StopTeachingByRobotArm(true),
                   () => true,
                   () => IsMachineIdleOrWaiting() && TeachState == TeachingState.InRobotArmTeaching);

            // Check needs a taught slot, an idle or waiting machine, no running utility activity
            // and no fine teaching in progress. It sits in action group 1.
            CheckTeachPosition = new GenericUserAction()
            {
                Name = "Check",
                Text = TerminalResources.MenuItem_Check,
                ActionMethod = () => CheckTeachPositionAsync(),
                IsAvailableMethod = () => true,
                IsExecutableMethod = () => IsTaught && IsMachineIdleOrWaiting() && !this.IsUtilityActivityRunning && this.TeachState != TeachingState.InFineTeaching,
                Group = 1
            };
        }
        #endregion
        #region overwritten screen models

        /// <inheritdoc />
        public override string StatusText
        {
            get { return TerminalResources.StatusText_TeachParkstation; }
        }

        /// <summary>
        /// Returns, if the tool slot has yet been taught
        /// </summary>
        protected bool IsTaught
        {
            // A slot counts as taught when the Y component of the teach point, in SI units, is
            // positive. For example, Y = 0 (never taught) keeps the Check action disabled.
            get { return TeachPoint.QuantityY.ValueSI > 0; }
        }

        /// <inheritdoc />
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            // Runs only in the StartTeaching state. HandleScreenDeactivated resets that state, so
            // the start logic runs again each time the screen is shown anew.
            if (TeachState == TeachingState.StartTeaching)
            {
                if (toolSlotIndex == 1)
                {
                    CheckToolPosition();
                }
                else
                {
                    StartTeachingByRobotArm();
                }
                // Marks this slot as the workflow's last saved or checked object whichever start
                // path was taken.
                this.Workflow.LastSavedOrCheckedMachineObject = toolSlot;
            }
        }

        /// <inheritdoc />
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
            base.HandleScreenDeactivated(sender, e);
            // Resetting to StartTeaching lets the next HandleScreenShown repeat the start path;
            // clearing the default action removes a leftover Save or next-screen default.
            teachState = TeachingState.StartTeaching;
            DefaultUserAction = null;
        }

        /// <inheritdoc />
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            base.HandleScreenCreated(sender, e);
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // Clearing first keeps the list free of duplicates when the screen is created more
            // than once.
            this.userActions.Clear();
            this.userActions.Add(CheckTeachPosition);
            this.userActions.AddRange(this.CreateUserActions());

            this.TeachingImage = controller.ImageLocator.GetMachineobjectImage(toolSlot);

            this.InfoText = string.Format(culture, TerminalResources.InfoText_TeachParkstation1, toolSlot.Name);

            // Load pre-defined tool-slot teaching position for the robot-arm
            if (this.RobotArmModel.IsLeftArm)
            {
                // The description name "ChangeSlotDescription" selects the ChangeSlot model; any
                // other name is read as a ParkSlot. The arm side picks the left-head or right-head
                // field. If the arm is neither left nor right, TeachPoint keeps its previous
                // value.
                this.TeachPoint = toolSlot.DescriptionName.Equals("ChangeSlotDescription") ? toolSlot.ToModelObject<ChangeSlot>().DockingPositionLeftHead.Value : toolSlot.ToModelObject<ParkSlot>().DockingPositionLeftHead.Value;
            }
            else if (this.RobotArmModel.IsRightArm)
            {
                this.TeachPoint = toolSlot.DescriptionName.Equals("ChangeSlotDescription") ? toolSlot.ToModelObject<ChangeSlot>().DockingPositionRightHead.Value : toolSlot.ToModelObject<ParkSlot>().DockingPositionRightHead.Value;
            }

            // ActualTeachPoint tracks the last stored value, and RestoreTeachPoint is what a
            // discard or cancel returns to; all three start equal.
            this.ActualTeachPoint = this.TeachPoint;
            this.RestoreTeachPoint = this.TeachPoint;

            workflowAssistant = new WorkflowAssistant(controller.MachineServices.DataService, this.RobotArmModel);
        }
        #endregion
        #region IScreenModelRunningActivity Members

        /// <inheritdoc />
        public bool IsInEditMode
        {
            // Always false.
            get { return false; }
        }

        #endregion
        #region ParkstationTeachScreenModel properties

        /// <summary>
        /// Gets the user action to save the teach point.
        /// </summary>
        public IUserAction SaveTeachPointUserAction { get; private set; }

        /// <summary>
        /// Gets the parkstation to be teached.
        /// </summary>
        public IMachineObjectData MachineObject
        {
            get { return toolSlot; }
        }

        /// <summary>
        /// Gets or sets the <see cref="IMachineObjectData"/> parkstation
        /// </summary>
        public IMachineObjectData ParkStation { get; set; }

        /// <summary>
        /// Gets the user action to check the teach position of the slot.
        /// </summary>
        public IUserAction CheckTeachPosition { get; private set; }

        /// <summary>
        /// Gets the title description of this screen.
        /// </summary>
        public override string TitleDescription
        {
            get
            {
                var machineObject = toolSlot;
                var parkstation = ParkStation;
                // ParkStation is read without a null check, so it must be assigned before the
                // title is requested.
                return string.Format(culture, TerminalResources.TitleDescription_TeachParkstation, machineObject.Name, parkstation.Name) + RobotArmSuffix;
            }
        }

        /// <summary>
        /// Gets the list of <see cref="IUserAction"/> objects available for this screen.
        /// </summary>
        public override IEnumerable<IUserAction> UserActions
        {
            get
            {
                return userActions;
            }
        }

        /// <summary>
        /// Gets the <see cref="Image"/> for the slot that shall be teached.
        /// </summary>
        public override Image TeachingImage
        {
            get { return teachingImage; }
            set
            {
                // The change event is raised only when a different image is assigned.
                if (teachingImage != value)
                {
                    teachingImage = value;
                    this.OnPropertyChanged(TeachingImageChanged);
                }
            }
        }
        #endregion
        #region TeachScreenModelBase overrides

        /// <inheritdoc />
        public override void StartTeachingByRobotArm()
        {
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }
            // Editing is disabled and Save becomes the default action before the arm is put into
            // teaching mode.
            this.CanBeEdited = false;
            this.InfoText = string.Format(culture, TerminalResources.InfoText_TeachParkstation1, toolSlot.Name);
            this.DefaultUserAction = this.SaveTeachPointUserAction;
            // If the arm cannot enter teaching mode, a robot-busy warning is shown and the whole
            // workflow is cancelled rather than left half-started.
            if (!EnterTeachingMode(TeachingMode.None, RobotArmModel.GetRobotArm().GetReference()))
            {
                ScreenHelper.ShowWarningDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                CancelWorkflow();
                return;
            }
            // The position timer starts only after teaching mode is entered. Raising
            // ActionsChanged makes the Save action re-evaluate its executability against the new
            // state.
            this.StartPositionTimer();
            teachState = TeachingState.InRobotArmTeaching;
            this.OnActionsChanged(EventArgs.Empty);
        }

        /// <inheritdoc />
        public override RobotPart TeachingPart
        {
            get { return RobotPart.One; }
        }

        /// <summary>
        /// The tool expected in the slot. CheckSlot and FindToolInParkstation compare against it,
        /// so it has to be set before a park slot is saved.
        /// </summary>
        public IMachineObjectData TeachTool { get; set; }

        /// <inheritdoc />
        public override void StopTeachingByRobotArm(bool save)
        {
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // The timer is stopped and teaching mode left before UpdateCurrentPosition, so the
            // position read is the one where the operator left the arm.
            StopPositionTimer();

            LeaveTeachingMode(RobotArmModel.GetRobotArm().GetReference());

            UpdateCurrentPosition();

            if (save)
            {
                // Only park slots are checked for the right tool; change slots skip straight to
                // saving.
                if (toolSlot.DescriptionName.Equals("ParkSlotDescription"))
                {
                    if (!CheckSlot())
                    {
                        IMachineObjectData currentFoundSlot;
                        IMachineObjectData currentFoundStation;
                        // When the slot check fails, the tool's actual location decides the
                        // message. Not being found anywhere points to electrical contacts, and a
                        // different slot or station gives a wrong-slot warning naming both places.
                        ParkstationModel.FindToolInParkstation(this.TeachTool, out currentFoundSlot, out currentFoundStation);
                        string expectedParkstationName = string.Empty;
                        if (ParkStation != null)
                        {
                            expectedParkstationName = ParkStation.Name;
                        }
                        if (currentFoundSlot == null || currentFoundStation == null)
                        {
                            logger.Warn("Tool seems not to be on a (any) park-station! Check electrical contacts!");
                            ScreenHelper.ShowWarningDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageTeachingParkslotToolNotFound, toolSlot.Name, expectedParkstationName));
                        }
                        else
                        {
                            logger.Warn("Tool was found in a wrong park-slot or park-station!");
                            ScreenHelper.ShowWarningDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageTeachingWrongParkslot, currentFoundStation.Name, currentFoundSlot.Name, toolSlot.Name, expectedParkstationName));
                        }

					    // The dialog may have been up while cancellation was requested, so this
					    // check comes before teaching mode is re-entered.
					    if(CancellationToken.IsCancellationRequested)
					    {
					        CancelWorkflow();
							return;
					    }

                        // Teaching mode is re-entered so the operator can reposition the arm and
                        // save again. The method returns without storing anything.
                        if (!EnterTeachingMode(TeachingMode.None, RobotArmModel.GetRobotArm().GetReference()))
                        {
                            ScreenHelper.ShowWarningDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                            CancelWorkflow();
                            return;
                        }
                        teachState = TeachingState.InRobotArmTeaching;
                        this.StartPositionTimer();
                        return;
                    }
                }
                // A false result from the save (axis limit exceeded or PalException) also puts the
                // arm back into teaching mode. teachState is not reassigned here, so it keeps its
                // previous value.
                if (!SaveChangedTeachPoint())
                {
                    if (CancellationToken.IsCancellationRequested)
                    {
                        CancelWorkflow();
                        return;
                    }

                    if (!EnterTeachingMode(TeachingMode.None, RobotArmModel.GetRobotArm().GetReference()))
                    {
                        ScreenHelper.ShowWarningDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                        CancelWorkflow();
                        return;
                    }

                    this.StartPositionTimer();
                    return;
                }
                // After a successful save, the stored point becomes the new restore point, so a
                // later discard no longer reverts past it.
                RestoreTeachPoint = TeachPoint;
            }
            else
            {
                // Discarding returns the point to the last stored value.
                TeachPoint = RestoreTeachPoint;
            }
            // Both the save and discard paths end here with Finished and the next-screen action as
            // default.
            DefaultUserAction = ActivateNextScreenUserAction;

            teachState = TeachingState.Finished;

            InfoText = TerminalResources.InfoText_ReTeachInstruction;
        }

        /// <summary>
        /// Returns true for any slot that is not a park slot. For a park slot it returns true only
        /// if the tool currently in the slot has the same ObjectId as TeachTool; an empty slot or a
        /// different tool gives false.
        /// </summary>
        private bool CheckSlot()
        {
            if (toolSlot.DescriptionName.Equals("ParkSlotDescription"))
            {
                // Marking the model dirty before Reload forces fresh occupancy data instead of a
                // cached view.
                ParkstationModel.IsDirty = true;
                ParkstationModel.Reload();
                var toolInSlot = ParkstationModel.GetToolInParkSlot(toolSlot.ToModelObject<ParkSlot>());
                if (toolInSlot != null)
                {
                    if (toolInSlot.ObjectId.Equals(this.TeachTool.ObjectId))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }


        /// <inheritdoc />
        public override void StartEditingPosition()
        {
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }
            // The state and restore snapshot are set before entering teaching mode, so
            // EndEditingPosition(false) can roll back to this point if entry fails.
            this.teachState = TeachingState.InFineTeaching;
            this.RestoreTeachPoint = this.TeachPoint;
            if (!EnterTeachingMode(TeachingMode.None, this.RobotArmModel.GetRobotArm().GetReference()))
            {
                ScreenHelper.ShowWarningDialog(controller.TerminalShell,controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageStartEditingPositionFailed));
                // A failed entry ends editing without saving, which restores the snapshot and sets
                // Finished before any cancellation is handled.
                this.EndEditingPosition(false);
                if (CancellationToken.IsCancellationRequested)
                {
                    CancelWorkflow();
                }
                return;
            }
        }

        /// <inheritdoc />
        public override void EndEditingPosition(bool save)
        {
            if (Controller == null)
            {
                return;
            }

            if (save)
            {
                // Storing happens only when the point differs from the snapshot taken at
                // StartEditingPosition. The save's return value is not used; the state below
                // becomes Finished either way.
                if (!this.TeachPoint.Equals(this.RestoreTeachPoint))
                {
                    this.SaveChangedTeachPoint();
                    if (CancellationToken.IsCancellationRequested)
                    {
                        CancelWorkflow();
                        return;
                    }
                }
            }
            else
            {
                this.TeachPoint = this.RestoreTeachPoint;
            }
            this.teachState = TeachingState.Finished;
            // Raised so the view shows the restored point after a discard, or the kept point after
            // a save.
            this.OnPropertyChanged(TeachPointChanged);
        }

        /// <summary>
        /// Stores the changed teach point in the machine database.
        /// </summary>
        public bool SaveChangedTeachPoint()
        {
            var controller = this.Controller;
            if (controller == null)
            {
                return false;
            }
            logger.Info("Start saving teach point for module {0}", toolSlot.Name);
            var watch = new Stopwatch();
            watch.Start();
            try
            {
                // The vector is built in TeachPointUnit. All three axes must pass CheckAxisLimit;
                // one out-of-range axis shows the limit-exceeded error and nothing is written.
                var pos = new Vector(this.TeachPoint, this.TeachPointUnit);
                if (CheckAxisLimit(pos.QuantityX, RobotAxis.X) && CheckAxisLimit(pos.QuantityY, RobotAxis.Y) && CheckAxisLimit(pos.QuantityZ, RobotAxis.Z))
                {
                    if (this.toolSlot.DescriptionName.Equals("ChangeSlotDescription"))
                    {
                        // The change is applied to an update object created from the slot and then
                        // saved through the data service. Only the field for the current arm's
                        // head is changed; for an arm that is neither left nor right, the object
                        // is saved unchanged.
                        var changeSlot = toolSlot.CreateUpdateObject().ToModelObject<ChangeSlot>();
                        if (this.RobotArmModel.IsLeftArm)
                        {
                            changeSlot.DockingPositionLeftHead.Value = new Vector(pos, this.TeachPointUnit);
                        }
                        else if (this.RobotArmModel.IsRightArm)
                        {
                            changeSlot.DockingPositionRightHead.Value = new Vector(pos, this.TeachPointUnit);
                        }
                        controller.MachineServices.DataService.SaveMachineObject(changeSlot);

                        // ActualTeachPoint follows TeachPoint only after SaveMachineObject returns
                        // without throwing.
                        this.ActualTeachPoint = this.TeachPoint;
                    }
                    else
                    {
                        var parkSlot = toolSlot.CreateUpdateObject().ToModelObject<ParkSlot>();
                        if (this.RobotArmModel.IsLeftArm)
                        {
                            parkSlot.DockingPositionLeftHead.Value = new Vector(pos, this.TeachPointUnit);
                        }
                        else if (this.RobotArmModel.IsRightArm)
                        {
                            parkSlot.DockingPositionRightHead.Value = new Vector(pos, this.TeachPointUnit);
                        }
                        controller.MachineServices.DataService.SaveMachineObject(parkSlot);
                        this.ActualTeachPoint = this.TeachPoint;
                    }
                    watch.Stop();
                    logger.Info("Teachpoint successfully stored in {0} ms", watch.ElapsedMilliseconds);
                    return true;
                }
                else
                {
                    ScreenHelper.ShowErrorDialog(controller.TerminalShell,controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageAxisLimitExceeded));
                }
            }
            catch (PalException palexc)
            {
                logger.ErrorException("Internal error during save teachpoint of parkslot : ", palexc);
                ScreenHelper.ShowErrorDialog(controller.TerminalShell,controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed));
            }
            // Reached after both a limit failure and a caught exception, with the elapsed time
            // logged.
            watch.Stop();
            logger.Info("Teachpoint could not be stored. Elapsed time is {0} ms", watch.ElapsedMilliseconds);
            return false;
        }

        /// <summary>
        /// Runs a MoveToNextSlotTeachPosition activity from this slot to the given slot. On success
        /// it switches to the next screen when showNextPage is true and to the previous screen
        /// otherwise. Continuations run on the current synchronization context, so they can touch
        /// the UI.
        /// </summary>
        protected void MoveToNextSlotTeachPositionAsync(IMachineObjectData nextParkSlot, bool showNextPage)
        {
            if (nextParkSlot == null)
            {
                throw new ArgumentNullException("nextParkSlot");
            }
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }
            try
            {
                var scheduler = PalPlusApi.Task.TaskScheduler.FromCurrentSynchronizationContext();
                var activity = ActivityFactory.Create<PalPlusObjects.Activities.MoveToNextSlotTeachPosition>();
                activity.Source.Value = toolSlot.GetReference();
                activity.Target.Value = nextParkSlot.GetReference();

                var activityTask = ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken, TaskCreationOptions.PreferFairness);
                activityTask.ContinueWith(
                    new Continuation<IActivityResultData>
                       {
                           OnFail = (task) =>
                           {
                               if (!CancellationToken.IsCancellationRequested)
                               {
                                   var localizedMessage = task.GetLocalizedRuntimeError();
                                   if (localizedMessage != null)
                                   {
                                       ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, localizedMessage);
                                   }
                                   else
                                   {
                                       // Without a localized runtime error, the failure is
                                       // reported as the target park slot not being empty, naming
                                       // that slot.
                                       ShowErrorMessage(MessagesKeys.MoveToNextSlotTeachPosition_ParkslotNotEmpty, nextParkSlot.Name);
                                   }
                               }
                           },
                           OnSucceed = (task) =>
                           {
                               if (!CancellationToken.IsCancellationRequested)
                               {
                                   if (showNextPage)
                                   {
                                       controller.ActivateNextScreen();
                                   }
                                   else
                                   {
                                       controller.ActivatePreviousScreen();
                                   }
                               }
                           },
                           OnTerminate = (task) =>
                           {
                               if (CancellationToken.IsCancellationRequested)
                               {
                                   CancelWorkflow();
                                   return;
                               }
                           },
                       }, scheduler);
                // The activity starts only if the robot-arm resource is acquired; otherwise this
                // method starts nothing and shows nothing.
                if (AcquireResource(RobotArmModel))
                {
                    activityTask.Start(this.GetAppropriateExecutor(this.RobotArmModel));
                }
            }
            catch (PalException palexc)
            {
                logger.ErrorException("Operation failed: ", palexc);
                // A PalException while building or starting the activity is reported as no robot
                // arm being available, and the workflow is cancelled.
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage("MessageNoRobotArm"));
                CancelWorkflow();
            }
        }

        /// <summary>
        /// User action to check the teaching position of the slot.
        /// </summary>
        private void CheckTeachPositionAsync()
        {
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }
           
            // If Check is used during robot-arm teaching, teaching mode is left first. A failed
            // leave aborts the check and keeps the current state.
            if (this.TeachState == TeachingState.InRobotArmTeaching)
            {
                StopPositionTimer();
                if (!LeaveTeachingMode(RobotArmModel.GetRobotArm().GetReference()))
                {
                    return;
                }
                teachState = TeachingState.Finished;
            }

            try
            {
                var scheduler = PalPlusApi.Task.TaskScheduler.FromCurrentSynchronizationContext();

                // The check runs on the slot held in toolSlot, through the assistant built in
                // HandleScreenCreated.
                var activityTask = workflowAssistant.CreateCheckSlotPositionTask(MachineObject.GetReference());

                activityTask.ContinueWith(
                    new Continuation<IActivityResultData>
                    {
                        OnRefuse = (Task<IActivityResultData> task) =>
                        {
                            if (!CancellationToken.IsCancellationRequested)
                            {
                                this.ShowErrorMessage(MessagesKeys.MessageExecuteTaskFailedInfo, task.Exception.Message);
                            }
                        },
                        OnFail = (Task<IActivityResultData> task) =>
                        {
                            if (!CancellationToken.IsCancellationRequested)
                            {
                                var localizedMessage = task.GetLocalizedRuntimeError();
                                if (localizedMessage != null)
                                {
                                    ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, localizedMessage);
                                }
                                else
                                {
                                    this.ShowErrorMessage(MessagesKeys.MessageExecuteTaskFailedInfo, task.Exception.Message);
                                }
                            }
                        },
                        OnSucceed = (Task<IActivityResultData> task) =>
                        {
                            if (!CancellationToken.IsCancellationRequested)
                            {
                                // After a successful check the arm's reached position is read back
                                // and the re-teach hint is shown.
                                UpdateCurrentPosition();
                                this.InfoText = TerminalResources.InfoText_ReTeachInstruction;
                            }
                        },
                        OnTerminate = (Task<IActivityResultData> task) =>
                        {
                            if (CancellationToken.IsCancellationRequested)
                            {
                                this.CancelWorkflow();
                                return;
                            }
                            // Unless cancelled, every terminated check makes the next-screen
                            // action the default and refreshes action availability.
                            this.DefaultUserAction = this.ActivateNextScreenUserAction;
                            this.OnActionsChanged(EventArgs.Empty);
                        },
                    }, scheduler);
                if (AcquireResource(RobotArmModel))
                {
                    activityTask.Start(this.GetAppropriateExecutor(this.RobotArmModel));
                }
                else
                {
                    // Without the robot-arm resource, no check runs, but the next-screen action
                    // still becomes the default.
                    this.DefaultUserAction = this.ActivateNextScreenUserAction;
                }
            }
            catch (PalException palexc)
            {
                logger.ErrorException("An internal error occured: ", palexc);
                // A PalException here aborts through the controller directly, not through
                // CancelWorkflow.
                controller.AbortWorkflow();
            }
        }

        /// <inheritdoc />
        public override void ExecuteNextPage()
        {
            if (this.Controller == null)
            {
                return;
            }

            // If the next workflow object is a park slot, the arm is moved there first and the
            // move's success switches the screen. Any other object uses the base navigation.
            if (this.Workflow.GetNextWorkflowMachineObject() != null && this.Workflow.GetNextWorkflowMachineObject().ToModelObject<ParkSlot>() != null)
            {
                MoveToNextSlotTeachPositionAsync(Workflow.GetNextWorkflowMachineObject(), true);
            }
            else
            {
                base.ExecuteNextPage();
            }
            this.OnActionsChanged(EventArgs.Empty);
        }

        /// <inheritdoc />
        protected override void ExecutePreviousPage()
        {
            if (this.Controller == null)
            {
                return;
            }
            // Same scheme as ExecuteNextPage for the previous object, with the extra requirement
            // that the workflow allows going back.
            if (this.Workflow.CanActivatePreviousPage && this.Workflow.GetPreviousWorkflowMachineObject() != null && this.Workflow.GetPreviousWorkflowMachineObject().ToModelObject<ParkSlot>() != null)
            {
                MoveToNextSlotTeachPositionAsync(Workflow.GetPreviousWorkflowMachineObject(), false);
                this.OnActionsChanged(EventArgs.Empty);
            }
            else
            {
                base.ExecutePreviousPage();
            }
        }

        protected override void CleanupAndCloseWorkflowAsync(bool isAbortive)
        {
            // Cleanup always moves the arm home before closing, passing null for the first
            // argument.
            MoveToHomeAndCloseWorkflowAsync(null, isAbortive);
        }

        private void CancelWorkflow()
        {
            // Disables editing first so no input is taken while the abortive close runs.
            this.CanBeEdited = false;
            CleanupAndCloseWorkflowAsync(true);
        }
        #endregion
    }
}
