namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.Mathematics;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Units;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusObjects;
    using Telbezo.Palplus.PalPlusObjects.MachineObjects;
    using NLog;

    /// <summary>The robot arm model</summary>
    public abstract class RobotArmModelBase : BulkyProxy, IRobotArmModel
    {
        /// <summary>The logger object instance (needed in derived classes as well)</summary>
        protected Logger logger;

        /// <summary>Reference Position</summary>
        protected Vector teachingReference;

        /// <summary>Reference Position</summary>
        protected Vector teachingReferenceRightArm;

        /// <summary>The reference point identifier</summary>
        protected int referencePointId;

        /// <summary>The robot arm reference.</summary>
        protected readonly MachineObjectReference robotArmReference;

        /// <summary>The reference point reference.</summary>
        protected readonly MachineObjectReference referencePointReference;

        /// <summary>The robot arm.</summary>
        protected IRobotArm robotArm;

        /// <summary>The data service for retrieving machine object data.</summary>
        protected readonly IMachineDataService dataService;

        /// <summary>The robot arm reference point.</summary>
        protected IReferencePoint referencePoint;
        
        /// <summary>MountedTool may be null if none is mounted at the moment</summary>
        protected IMachineObjectData mountedTool;

        /// <summary>
        /// Gets the embedded tool object
        /// </summary>
        protected abstract IToolControl ToolControl { get; }

        /// <summary>Sets the default axes limits.</summary>
        protected abstract void SetDefaultAxesLimits();

        /// <summary>Sets the calibration flag of a given axis</summary>
        /// <param name="axis">a Drive object</param>
        /// <param name="value">The flag value to set</param>
        public abstract void SetCalibrationFlag(IMachineObjectData axis, bool value);

        /// <summary>Gets the axis to move in axis direction up
        /// for RSI LSI it will always return the vertical axis using LSI move</summary>
        /// <param name="axis">axis number. 1=X, 2=Y, 3=Z</param>
        /// <returns>IMachineObjectData (IPalDriveLinear) of the axis.</returns>
        public abstract IMachineObjectData GetAxis(RobotAxis axis);

        /// <summary>Gets axis upper limit in meter (m)</summary>
        /// <param name="axis">axis number. 1=X, 2=Y, 3=Z</param>
        /// <returns>upper axis limit</returns>
        public abstract Quantity GetUpperAxisLimit(RobotAxis axis);

        /// <summary>Gets axis lower limit in meter (m)</summary>
        /// <param name="axis">axis number. 1=X, 2=Y, 3=Z</param>
        /// <returns>lower axis limit</returns>
        public abstract Quantity GetLowerAxisLimit(RobotAxis axis);

        /// <summary>Retrieve axes limits of the mounted drives.</summary>
        public abstract void RetrieveAxesLimits();

        /// <summary>
        /// Retrieves the calibration flags for all three drives and the overall robot 
        /// state. Access to the individual states is provided by the corresponding 
        /// properties.
        /// </summary>
        public abstract void RetrieveCalibrationAndHomingFlags();

        /// <summary>Gets a value indicating if the robot arm is calibrated</summary>
        public abstract bool IsRobotArmCalibrated { get; }

        /// <summary>Gets a value indicating if the robot arm is homed</summary>
        public abstract bool IsRobotArmHomed { get; }

        /// <summary>
        /// Gets a value indicating whether a tool is mounted or not.
        /// </summary>
        public abstract bool IsToolAnyhowMounted { get; }

        /// <summary>
        /// Gets a value indicating whether calibration of drives is doable without parkstation or not.
        /// </summary>
        public abstract bool NeedsParkstationToCalibrateDrives { get; }

        /// <summary>
        /// Reset all calibration state flags.
        /// </summary>
        public abstract void ClearCalibrationFlags();

        /// <summary>Initializes a new instance of the Telbezo.Palplus.LocalTerminal.Application.Utilities.RobotArmModelBase class.</summary>
        /// <param name="dataService">        The data service.</param>
        /// <param name="robotArmReference">  The robot arm reference.</param>
        protected RobotArmModelBase(IMachineDataService dataService, MachineObjectReference robotArmReference)
        {
            // Set before the argument checks so that the catch below can always log.
            this.logger = NLog.LogManager.GetLogger(this.GetType().FullName);

            if (dataService == null)
            {
                throw new ArgumentNullException(nameof(dataService));
            }

            if (robotArmReference == null)
            {
                throw new ArgumentNullException(nameof(robotArmReference));
            }

            this.dataService = dataService;

            try
            {
                this.robotArmReference = robotArmReference;

                var referencePoint = dataService.GetMachineObjects(MachineObjectReference.FromCapability("IReferencePoint"), ParameterFragment.Default);
                if (referencePoint != null)
                {
                    // Reuses the result as a list if it already is one, so the sequence is not
                    // enumerated twice.
                    var list = referencePoint as IList<IMachineObjectData> ?? referencePoint.ToList();
                    if (list.Any())
                    {
                        // With several reference points only the first one returned is used.
                        this.referencePointReference = list.First().GetReference();
                    }
                }

                // Defaults go in before reloading so that the limit lists hold three entries even
                // when no drives get loaded.
                this.SetDefaultAxesLimits();
                // A virtual call from a base constructor, so the derived class runs its reload
                // before its own constructor body.
                this.Reload();
            }
            catch (PalException ex)
            {
                // Swallowed here, so a failed construction still returns an object that is left
                // invalid.
                this.logger.ErrorException(string.Format("Instantiating of '{0}' failed: ", this.GetType().Name), ex);
            }
        }

        /// <summary>Query if drive is calibrated.</summary>
        /// <param name="drive">The drive.</param>
        /// <returns>true if drive calibrated, false if not.</returns>
        protected bool IsDriveCalibrated(IPalDriveLinear drive)
        {
            // A drive whose description lacks the parameter counts as not calibrated.
            if (!drive.MachineObjectDescription.HasParameter("IsCalibrated"))
            {
                return false;
            }
            
            return drive.GetParameter<bool>("IsCalibrated").Value;
        }

        /// <summary>Query if drive is homed.</summary>
        /// <param name="drive">The drive.</param>
        /// <returns>true if drive homed, false if not.</returns>
        protected bool IsDriveHomed(IPalDriveLinear drive)
        {
            // A drive whose description lacks the parameter counts as not homed.
            if (!drive.MachineObjectDescription.HasParameter("IsHomed"))
            {
                return false;
            }

            return drive.GetParameter<bool>("IsHomed").Value;
        }

        //---------------------- PROPERTIES OF THE STRUCTURE ------

        /// <summary>Gets the reference point reference</summary>
        public virtual MachineObjectReference ReferencePointReference
        {
            get { return this.referencePointReference; }
        }

        /// <summary>Gets the reference to the robot arm (controller) object</summary>
        /// <returns>machine data object</returns>
        public virtual IMachineObjectData GetRobotArm()
        {
            return this.robotArm;
        }

        /// <summary>Gets a value indicating whether this model presents the left arm or not.</summary>
        public bool IsLeftArm
        {
            get
            {
                IMachineObjectData model = this.GetRobotArm();
                // Matched against exact object names; any other name is treated as neither left
                // nor right arm.
                return model != null ? model.Name.Equals("RobotArmLeft") : false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the model or the right robot arm is referened or not.
        /// </summary>
        public bool IsRightArm
        {
            get
            {
                IMachineObjectData model = this.GetRobotArm();
                return model != null ? model.Name.Equals("RobotArmRight") : false;
            }
        }

        /// <summary>Gets a value indicating whether the teaching of the right-arm reference is already done or not.</summary>
        public bool IsTeachingReferenceRightArmSet
        {
            // Reads the reference point directly, which is null if no reload ever succeeded.
            get
            {
                // Reload is required because it may happen that someone else has reset the
                // referencePoint object (e.g. service mode)
                Reload();

                // QuantityX will always be set
                return this.referencePoint.TeachingReferenceRightArm.Value.QuantityX.ValueSI < 0;
            }
        }

        /// <summary>Query if 'machineObjectReference' is part of the robot arm, ie. axis or another of its parts</summary>
        /// <param name="machineObjectReference">A reference to the machine object to check if it is part of the robot arm</param>
        /// <returns>True if the machine object is one of the axis of the robot arm.</returns>
        public bool IsPartOf(MachineObjectReference machineObjectReference)
        {
            var driveX = GetAxis(RobotAxis.X);
            if ((driveX != null) && driveX.GetReference().Equals(machineObjectReference))
            {
                return true;
            }

            var driveY = GetAxis(RobotAxis.Y);
            if ((driveY != null) && driveY.GetReference().Equals(machineObjectReference))
            {
                return true;
            }

            var driveZ = GetAxis(RobotAxis.Z);
            if ((driveZ != null) && driveZ.GetReference().Equals(machineObjectReference))
            {
                return true;
            }

            // Arms without a T or W axis return null from GetAxis, and the null checks skip them.
            var driveT = GetAxis(RobotAxis.T);
            if ((driveT != null) && driveT.GetReference().Equals(machineObjectReference))
            {
                return true;
            }

            var driveW = GetAxis(RobotAxis.W);
            if ((driveW != null) && driveW.GetReference().Equals(machineObjectReference))
            {
                return true;
            }

            return false;
        }

        /// <summary>Gets/sets a value indicating whether applying upper and lower limits is enabled or not.</summary>
        public virtual bool CheckXAxisLimits
        {
            get 
            {
                // refresh the drive moc from data service to get updated is value (IsValid is bypassed intentionally)
                return this.dataService.GetMachineObject(this.GetAxis(RobotAxis.X).GetReference(), ParameterFragment.DefaultWithMetadata).ToModelObject<IPalDriveLinear>().CheckAxisLimit.Value;
            }

            set
            {
                // refresh the drive moc from data service to get updated is value (IsValid is bypassed intentionally) befor adapting the value
                var mocUpdate = this.dataService.GetMachineObject(this.GetAxis(RobotAxis.X).GetReference(), ParameterFragment.Default).ToModelObject<IPalDriveLinear>().CreateUpdateObject().ToModelObject<IPalDriveLinear>();
                // The value goes onto an update copy because the loaded object cannot be saved
                // directly.
                mocUpdate.CheckAxisLimit.Value = value;
                this.dataService.SaveMachineObject(mocUpdate);
            }
        }

        /// <summary>Resets the teaching-reference-right-arm and the home position and persists both to the data service</summary>
        public virtual void ResetTeachingReferenceRightArm()
        {
            // The persist step that follows throws for any arm that is not the right arm, which
            // leaves the reference cleared in memory but the home position untouched.
            this.referencePoint.TeachingReferenceRightArm.Value = new Vector(0d, 0d, 0d, "m");
            this.PersistTeachingReferenceRightArm();

            // Prepare home to the reselect the storage position
            this.robotArm.HomePosition.Value = new Vector(0d, 0d, 0d, "m");
            this.PersistHomePosition();
        }

        /// <summary>
        /// Gets a value indicating whether this RobotArmModel instance is valid.
        /// </summary>
        public virtual bool IsValid { get; protected set; }

        /// <summary>
        /// Gets the mounted tool object or null
        /// </summary>
        public virtual IMachineObjectData MountedTool
        {
            get 
            {
                Reload();
                return this.mountedTool;
            }

            protected set
            {
                this.mountedTool = value;
            }
        }

        /// <summary>Sets the teaching reference to a new vector and dispatches the change to the data service</summary>
        /// <param name="teachingReference">a new teaching reference</param>
        /// <exception cref="PalInvalidOperationException">Thrown if this model presents the right arm</exception>
        public void SetTeachingReference(Vector teachingReference)
        {
            if (this.IsRightArm)
            {
                throw new PalInvalidOperationException("Storage of reference position is reserved to left-arm!");
            }

            // Saved only when the value changed; the reload below still runs, so the local value
            // is overwritten by what the service holds.
            if (!this.TeachingReference.Equals(teachingReference))
            {
                this.dataService.SetTeachingReference(teachingReference);
                this.teachingReference = teachingReference;
            }

            // Marks the model dirty so that the reload below refetches instead of reusing cached
            // data.
            IsDirty = true;

            // It is not reasonable to reload before, because otherwise the
            // has been so far by Gui changed reference becomes unchanged
            this.Reload();
        }

        /// <summary>Persists the given homing strategy into the data service</summary>
        /// <param name="homingStrategy">The value of the new homing strategy.</param>
        public virtual void PersistHomingStrategy(HomingStrategy homingStrategy)
        {
            // Create the update object
            var updateObject = this.robotArm.CreateUpdateObject();

            // Retrieve HomingStrategy parameter
            var paramHomingStrategy = this.robotArm.GetParameter<int>("HomingStrategy");

            // Set the new value
            paramHomingStrategy.Value = (int)homingStrategy;

            // Reinsert the parameter into the update moc
            updateObject.SetParameter(paramHomingStrategy);

            // Persist the change
            this.dataService.SaveMachineObject(updateObject);
        }

        /// <summary>Persists the home position of the robot arm.</summary>
        public virtual void PersistHomePosition()
        {
            // create a model object (you cannot use the original model object to update)
            var robotArm = this.robotArm.CreateUpdateObject().ToModelObject<IRobotArm>();

            // Copies the in-memory value onto a fresh update object, because the loaded object
            // cannot be saved directly.
            robotArm.HomePosition.Value = this.robotArm.HomePosition.Value;
            robotArm.HomePositionExplicitlySet.Value = true;

            this.dataService.SaveMachineObject(robotArm);
        }

        /// <summary>
        /// Persists the teaching reference right arm.
        /// </summary>
        /// <exception cref="PalInvalidOperationException">If call on other robot arm than the right is attempted.</exception>
        public virtual void PersistTeachingReferenceRightArm()
        {
            if (!this.IsRightArm)
            {
                throw new PalInvalidOperationException("Storage of right-arm reference position is reserved to right-arm!");
            }

            // create a model object (you cannot use the original model object to update)
            var referencePoint = this.referencePoint.CreateUpdateObject().ToModelObject<IReferencePoint>();

            // Copies only the right-arm reference; other reference point fields on the update
            // object are not changed.
            referencePoint.TeachingReferenceRightArm.Value = this.referencePoint.TeachingReferenceRightArm.Value;

            this.dataService.SaveMachineObject(referencePoint);
        }

        /// <summary>
        /// Gets a value indicating whether a tool is mounted or not.
        /// </summary>
        public virtual bool IsToolMounted
        {
            get
            {
                // this is a more offer-all solution to pull tool data to be refreshed, as all other code
                Reload();

                // Null after a reload that found no adapter or no child of the tool capability.
                return this.mountedTool != null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the mounted tool is calibrated for this arm's reference point or not.
        /// </summary>
        public virtual bool IsMountedToolCalibrated
        {
            get
            {
                // if not valid model then its not valid it is IsValid and to prevent IsToolMounted to reload the model
                if (this.IsToolMounted)
                {
                    // The parameter name depends on which arm this is; any arm not named as the
                    // left one reads the right-head id.
                    var prmRefIdIterface = MountedTool.GetParameter<int>(this.IsLeftArm ? "ReferencePointIdLeftHead" : "ReferencePointIdRightHead");
                    if (prmRefIdIterface != null)
                    {
                        // ReferencePointId is 0 while the model is invalid, so a tool that stores
                        // 0 would match it.
                        return prmRefIdIterface.Value == ReferencePointId;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the type how the robot arm moves into home
        /// </summary>
        public virtual HomingStrategy HomingStrategy { get; protected set; }

        /// <summary>
        /// Gets the minimum retraction height.
        /// </summary>
        public virtual Quantity MinRetractionHeight { get; protected set; }

        /// <summary>
        /// Gets the reference point identifier.
        /// </summary>
        public virtual int ReferencePointId
        {
            get
            {
                // Returns 0 while invalid, so a stale id from an earlier reload is never exposed.
                return !this.IsValid ? 0 : this.referencePointId;
            }
        }

        /// <summary>Gets the teaching reference</summary>
        public virtual Vector TeachingReference
        {
            get { return !this.IsValid ? new Vector(0, 0, 0, "m") : this.teachingReference; }
        }

        /// <summary>Gets the teaching reference</summary>
        public virtual Vector TeachingReferenceRightArm
        {
            get { return !this.IsValid ? new Vector(0, 0, 0, "m") : this.teachingReferenceRightArm; }
        }

        /// <summary>Updates the tool mounting state of the tool control and persists it to the data service.</summary>
        /// <param name="state">The state to set tools machine object to</param>
        public void UpdateToolMountingState(ToolMountingState state)
        {
            // Does nothing when the model has no tool control, and no error is raised.
            if (this.ToolControl != null)
            {
                // create a model object (you cannot use the original model object to update)
                var toolControl = this.ToolControl.CreateUpdateObject().ToModelObject<IToolControl>();
                toolControl.ToolMountingState.Value = (int)state;
                this.dataService.SaveMachineObject(toolControl);
            }
        }
    }
}
