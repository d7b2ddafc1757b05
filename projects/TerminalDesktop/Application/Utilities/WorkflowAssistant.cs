using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;

namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    /// <summary>
    /// This class provides protected members and some utility methods that can
    /// be used by module specific implementations of the IWorkflowAssistant interface.
    /// </summary>
    public class WorkflowAssistant
    {
        #region Fields

        /// <summary>
        /// All three dependencies are set once in the constructor and never null afterwards, so
        /// derived classes can use the protected properties without checks.
        /// </summary>
        private readonly IMachineDataService dataService;
        private readonly ActivityFactory activityFactory;
        private readonly IRobotArmModel robotArmModel;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of WorkflowAssistant with the given IMachineDataService instance.
        /// </summary>
        public WorkflowAssistant(IMachineDataService machineDataService, IRobotArmModel robotArmModel)
        {
            if (machineDataService == null)
            {
                throw new System.ArgumentNullException("machineDataService");
            }

            if (robotArmModel == null)
            {
                throw new System.ArgumentNullException("robotArmModel");
            }

            this.dataService = machineDataService;
            this.robotArmModel = robotArmModel;
            // The factory is bound to the same data service passed in, so activities created here
            // see the same machine data as the caller.
            activityFactory = new ActivityFactory(this.dataService);
        }

        #endregion

        #region Public Methods

        protected IMachineDataService DataService
        {
            get { return dataService; }
        }

        protected ActivityFactory ActivityFactory
        {
            get { return activityFactory; }
        }

        protected IRobotArmModel RobotArmModel
        {
            get { return robotArmModel; }
        }

        /// <summary>
        /// Creates an activity task for moving the robot arm to the home position.
        /// </summary>
        /// <returns>The task object.</returns>
        public Task<IActivityResultData> CreateMoveToHomeTask()
        {
            // Every factory method here only builds the task; each passes CancellationToken.None,
            // so a task cannot be cancelled through its token once started, and LongRunning hints
            // that it gets its own thread rather than a pool slot.
            var activity = ActivityFactory.Create<MoveToHomeUtility>();
            // The arm reference is read from the model each time a task is built, so a model that
            // switches arms between calls yields tasks for different arms.
            activity.MachineObject.Value = robotArmModel.GetRobotArm().GetReference();

            // The caller must start or schedule the returned task; nothing runs until then.
            return Application.Main.ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Creates an activity task for check pen position on check load.
        /// </summary>
        /// <returns>The task object.</returns>
        public Task<IActivityResultData> CreateCheckPenetrationPositionTask(MachineObjectReference machineObjectReference)
        {
            if (machineObjectReference == null)
            {
                throw new System.ArgumentNullException("machineObjectReference");
            }

            // The robot arm is supplied in addition to the target object, unlike the
            // eject-position task below, which sets only the held object.
            var activity = ActivityFactory.Create<CheckPenetrationPositionUtility>();
            activity.MachineObject.Value = machineObjectReference;
            activity.RobotArm.Value = RobotArmModel.GetRobotArm().GetReference();

            return Application.Main.ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Creates an activity task for moving the currently held object to the eject position.
        /// </summary>
        /// <returns>The task object.</returns>
        public Task<IActivityResultData> CreateMoveToEjectPositionTask(MachineObjectReference machineObjectReference)
        {
            if (machineObjectReference == null)
            {
                throw new System.ArgumentNullException("machineObjectReference");
            }

            var activity = ActivityFactory.Create<MoveToEjectPositionUtility>();
            activity.MachineObject.Value = machineObjectReference;

            return Application.Main.ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Creates an activity task for parking the tool.
        /// </summary>
        /// <returns>The task object.</returns>
        public Task<IActivityResultData> CreateParkToolTask()
        {
            // No slot is set, so the activity keeps whatever slot default the factory gives it.
            var activity = ActivityFactory.Create<ParkTool>();

            return Application.Main.ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Creates an activity task for parking the tool in the given slot.
        /// </summary>
        /// <param name="slot">The reference on the slot object.</param>
        /// <returns>The task object.</returns>
        public Task<IActivityResultData> CreateParkToolTask(MachineObjectReference slot)
        {
            // Slot is not checked for null here, unlike most other builders; a null slot is passed
            // to the activity as given.
            var activity = ActivityFactory.Create<ParkTool>();
            activity.Slot.Value = slot;

            return Application.Main.ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Creates an activity task for leaving a specific measurement position of a machine object.
        /// </summary>
        /// <param name="machineObjectReference">The reference on the machine object.</param>
        /// <param name="teachPosition">The index on the machine teach position.</param>
        /// <param name="negativeDirection">Negative or positive direction to meas position.</param>
        /// <param name="moveToHome">Automatic move drives to their home positions.</param>
        /// <returns>The created task object.</returns>
        public Task<IActivityResultData> CreateLeaveTeachPositionTask(MachineObjectReference machineObjectReference, int teachPosition, bool negativeDirection, bool moveToHome)
        {
            // Defaults isLastTeachPosition to true, so callers of this overload always mark the
            // position as the last one.
            return CreateLeaveTeachPositionTask(machineObjectReference, teachPosition, negativeDirection, moveToHome, true);
        }

        /// <summary>
        /// Creates an activity task for leaving a specific measurement position of a machine object.
        /// </summary>
        /// <param name="machineObjectReference">The reference on the machine object.</param>
        /// <param name="teachPosition">The index on the machine teach position.</param>
        /// <param name="negativeDirection">Negative or positive direction to meas position.</param>
        /// <param name="moveToHome">Automatic move drives to their home positions.</param>
        /// <param name="isLastTeachPosition">Signals that the last position of an method has been reached.</param>
        /// <returns>The created task object.</returns>
        public Task<IActivityResultData> CreateLeaveTeachPositionTask(MachineObjectReference machineObjectReference, int teachPosition, bool negativeDirection, bool moveToHome, bool isLastTeachPosition)
        {
            if (machineObjectReference == null)
            {
                throw new System.ArgumentNullException("machineObjectReference");
            }

            var activity = ActivityFactory.Create<LeaveTeachPosition>();
            activity.Target.Value = machineObjectReference;
            activity.TeachPosition.Value = teachPosition;
            activity.NegativeDirection.Value = negativeDirection;
            activity.MoveHome.Value = moveToHome;
            activity.IsLastTeachPosition.Value = isLastTeachPosition;
            // Workflow 0 is what distinguishes this task from the check-teaching variant below,
            // which sets 1; the two methods are otherwise identical.
            activity.Workflow.Value = 0;
            return Application.Main.ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Creates an activity task for leaving a specific measurement position for check teaching.
        /// </summary>
        /// <param name="machineObjectReference">The reference on the machine object.</param>
        /// <param name="teachPosition">The index on the machine teach position.</param>
        /// <param name="negativeDirection">Negative or positive direction to meas position.</param>
        /// <param name="moveToHome">Automatic move drives to their home positions.</param>
        /// <param name="isLastTeachPosition">Signals that the last position of an method has been reached.</param>
        /// <returns>The created task object.</returns>
        public Task<IActivityResultData> CreateLeaveCheckTeachPositionTask(MachineObjectReference machineObjectReference, int teachPosition, bool negativeDirection, bool moveToHome, bool isLastTeachPosition)
        {
            if (machineObjectReference == null)
            {
                throw new System.ArgumentNullException("machineObjectReference");
            }

            var activity = ActivityFactory.Create<LeaveTeachPosition>();
            activity.Target.Value = machineObjectReference;
            activity.TeachPosition.Value = teachPosition;
            activity.NegativeDirection.Value = negativeDirection;
            activity.MoveHome.Value = moveToHome;
            activity.IsLastTeachPosition.Value = isLastTeachPosition;
            // Workflow 1 marks the leave step as part of check teaching; keep it different from
            // the value used by CreateLeaveTeachPositionTask.
            activity.Workflow.Value = 1;
            return Application.Main.ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Creates an activity task for check a specific measurement position of a machine object.
        /// </summary>
        /// <param name="machineObjectReference">The reference on the machine object.</param>
        /// <param name="teachPosition">The position to be checked.</param>
        /// <param name="openCoverPlate">Whether the cover plate is opened; left unchanged when null.</param>
        /// <returns>The created task object.</returns>
        public Task<IActivityResultData> CreateCheckTeachPositionTask(MachineObjectReference machineObjectReference, int teachPosition, bool? openCoverPlate)
        {
            if (machineObjectReference == null)
            {
                throw new System.ArgumentNullException("machineObjectReference");
            }

            var activity = ActivityFactory.Create<CheckTeachPosition>();
            activity.Target.Value = machineObjectReference;
            activity.TeachPosition.Value = teachPosition;

            // Only an explicit true or false overrides the activity's cover plate setting; null
            // keeps the value the factory created.
            if (openCoverPlate.HasValue)
                activity.OpenCoverPlate.Value = openCoverPlate.Value;

            return Application.Main.ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Creates an activity task for check the original teach posiiton for a machine object at reference point.
        /// </summary>
        /// <param name="referencePoint">The reference on the machine object.</param>
        /// <returns>The created task object.</returns>
        public Task<IActivityResultData> CreateCheckReferencePositionTask(MachineObjectReference referencePoint)
        {
            if (referencePoint == null)
            {
                throw new System.ArgumentNullException("referencePoint");
            }

            var activity = ActivityFactory.Create<CheckReferencePositionUtility>();
            activity.MachineObject.Value = referencePoint;
            activity.RobotArm.Value = RobotArmModel.GetRobotArm().GetReference();

            return Application.Main.ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Creates an activity task for checking the original teach posiiton for a tool slot.
        /// </summary>
        /// <param name="toolSlot">The reference on the tool slot object.</param>
        /// <returns>The created task object.</returns>
        public Task<IActivityResultData> CreateCheckSlotPositionTask(MachineObjectReference toolSlot)
        {
            if (toolSlot == null)
            {
                throw new System.ArgumentNullException("toolSlot");
            }

            var activity = ActivityFactory.Create<CheckSlotPositionUtility>();
            activity.MachineObject.Value = toolSlot;
            activity.RobotArm.Value = RobotArmModel.GetRobotArm().GetReference();

            return Application.Main.ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Creates an activity task for disabling a PAL drive.
        /// </summary>
        /// <param name="palDrive">The reference on the PAL drive object.</param>
        /// <returns>Returns an activity task that can be scheduled.</returns>
        public Task<IActivityResultData> CreateDisableDriveTask(MachineObjectReference palDrive)
        {
            if (palDrive == null)
            {
                throw new System.ArgumentNullException("palDrive");
            }

            var activity = ActivityFactory.Create<DisablePalDriveUtility>();
            activity.MachineObject.Value = palDrive;

            return Application.Main.ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Creates an activity task for enabling a PAL drive.
        /// </summary>
        /// <param name="palDrive">The reference on the PAL drive object.</param>
        /// <returns>Returns an activity task that can be scheduled.</returns>
        public Task<IActivityResultData> CreateEnableDriveTask(MachineObjectReference palDrive)
        {
            if (palDrive == null)
            {
                throw new System.ArgumentNullException("palDrive");
            }

            var activity = ActivityFactory.Create<EnablePalDriveUtility>();
            activity.MachineObject.Value = palDrive;

            return Application.Main.ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Creates an activity task for moving the agitator to the home position.
        /// </summary>
        /// <returns>Returns an activity task that can be scheduled.</returns>
        public Task<IActivityResultData> CreateHomeAgitatorTask()
        {
            var activity = ActivityFactory.Create<HomeAgitator>();

            return Application.Main.ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Creates an activity task for moving the vortex mixer to the home position.
        /// </summary>
        /// <returns>Returns an activity task that can be scheduled.</returns>
        public Task<IActivityResultData> CreateHomeVortexMixerTask()
        {
            var activity = ActivityFactory.Create<HomeVortexMixer>();

            return Application.Main.ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Creates an activity task for moving the PalDrive to the home position.
        /// </summary>
        /// <param name="palDrive">The reference on the PAL drive object.</param>
        /// <returns>Returns an activity task that can be scheduled.</returns>
        public Task<IActivityResultData> CreateHomeDriveUtilityTask(MachineObjectReference palDrive)
        {
            // The drive reference is not checked for null here, in contrast to the enable and
            // disable builders.
            var activity = ActivityFactory.Create<HomeAxisUtility>();
            activity.MachineObject.Value = palDrive;

            return Application.Main.ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Creates an activity task for checking the SPME fiber exposure.
        /// </summary>
        /// <param name="target">The reference to the target object.</param>
        /// <param name="index">The index of the measurment slot.</param>
        /// <param name="fiberPenetrationDepth">The penetration depth.</param>
        /// <returns>Returns an activity task that can be scheduled.</returns>
        public Task<IActivityResultData> CreateSpmeCheckFiberExposureTask(MachineObjectReference target, int index, Base.Units.Quantity fiberPenetrationDepth)
        {
            // Target is not checked for null in this builder.
            var activity = ActivityFactory.Create<SpmeCheckFiberExposure>();
            activity.Target.Value = target;
            activity.Index.Value = index;
            // The depth is stored in SI units, so a quantity given in millimetres, for example 25
            // mm, arrives as 0.025.
            activity.FiberPenetrationDepth.Value = fiberPenetrationDepth.ValueSI;

            return Application.Main.ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Creates an activity task for leaving the current object.
        /// </summary>
        /// <returns>The created task object.</returns>
        public Task<IActivityResultData> CreateSpmeLeaveObjectTask()
        {
            var activity = ActivityFactory.Create<LeaveObject>();

            return Application.Main.ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Creates an activity task for homing the X-Axis with a home position of zero.
        /// </summary>
        /// <returns>The task object.</returns>
        public Task<IActivityResultData> CreateHomeAndResetXAxisTask()
        {
            var activity = ActivityFactory.Create<HomeXAxis>();
            // Homing sets the X axis home to zero, so positions after this task are measured from
            // the homed point.
            activity.HomePosition.Value = 0;

            return Application.Main.ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        ///     Creates an activity task for moving the right robot arm to the reference position.
        /// </summary>
        /// <returns>The task object.</returns>
        public Task<IActivityResultData> CreateRightArmSetupReferencePositionTask()
        {
            var activity = ActivityFactory.Create<RightArmSetupReferencePosition>();

            return Application.Main.ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Creates an activity task for setting the standby temperature of the target, committed immediately.
        /// </summary>
        /// <param name="target">Machine object reference on the intended target.</param>
        /// <returns>The created task object.</returns>
        public Task<IActivityResultData> CreateSetStandbyTemperatureTask(MachineObjectReference target)
        {
            var activity = ActivityFactory.Create<SetStandbyTemperature>();
            activity.Target.Value = target;
            // CommitImmediately is always true, so the standby temperature is applied when the
            // task runs and not held back.
            activity.CommitImmediately.Value = true;

            return Application.Main.ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Creates an activity task for checking the positions of the vials of the target.
        /// </summary>
        /// <param name="target">Machine object reference on the plannded vial magazine object.</param>
        /// <returns>The created task object.</returns>
        public Task<IActivityResultData> CreateCheckVialPositionsTask(MachineObjectReference target)
        {
            // Target is not checked for null here; a null reference goes to the activity
            // unchanged.
            var activity = ActivityFactory.Create<CheckVialPositions>();
            activity.Target.Value = target;

            return Application.Main.ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Creates an activity task for retracting the needle guide above the teach target.
        /// </summary>
        /// <param name="target">Machine object reference on the plannded vial magazine object.</param>
        /// <returns>The created task object.</returns>
        public Task<IActivityResultData> CreateRetractNeedleGuideTask(MachineObjectReference target)
        {
            if (target == null)
            {
                throw new System.ArgumentNullException("target");
            }

            // Unlike several builders above, this one rejects a null target before creating the
            // activity.
            var activity = ActivityFactory.Create<RetractNeedleGuideAboveTeachTarget>();
            activity.Target.Value = target;

            return Application.Main.ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
        }
        #endregion
    }
}
