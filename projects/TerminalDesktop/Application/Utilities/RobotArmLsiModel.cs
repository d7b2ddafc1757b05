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

    /// <summary>The robot arm model</summary>
    public class RobotArmLsiModel : RobotArmModelBase
    {
        /// <summary>
        /// Filled in X, Y, Z order so that index 0, 1 and 2 match the X, Y and Z axes; both lists
        /// are empty until a default or retrieved set is added.
        /// </summary>
        private readonly List<Quantity> upperAxisLimits = new List<Quantity>();

        private readonly List<Quantity> lowerAxisLimits = new List<Quantity>();

        private IPalDriveLinear driveX;
        
        private IPalDriveLinear driveY;
        
        private IPalDriveLinear driveWLsiRsi;
        
        private IPalDriveLinear driveZLsiRsi;

        private Vector ejectPosition;

        private AdapterControl adapterControl;

        /// <summary>
        /// Subtracted from the arm's stored minimum retraction height on every reload, e.g. a
        /// stored 3 cm gives 2.5 cm.
        /// </summary>
        private readonly Quantity retractionHeightOffset = new Quantity(0.5, "cm");

        //------------ MetaInformation ------------

        private readonly bool[] isCalibrated = { false, false, false };

        /// <summary>
        /// One flag per axis, indexed by the axis value minus one (X at 0, Y at 1, Z at 2); the arm
        /// counts as homed only when all three are true.
        /// </summary>
        private readonly bool[] isHomed = { false, false, false };

        /// <summary>Initializes a new instance of the Telbezo.Palplus.LocalTerminal.Application.Utilities.RobotArmLsiModel class.</summary>
        /// <param name="dataService">        The data service.</param>
        /// <param name="robotArmReference">  The robot arm reference.</param>
        public RobotArmLsiModel(IMachineDataService dataService, MachineObjectReference robotArmReference)
            : base(dataService, robotArmReference)
        {
        }

        //---------------------- UPPER AND lower Axis limits ------

        /// <summary>Gets the upper axis limits of the Robot Arm as a Vector object</summary>
        public Vector UpperAxesLimit
        {
            // Expects at least three entries; while the lists are still empty this indexer
            // throws instead of returning a default.
            get { return new Vector(this.upperAxisLimits[0], this.upperAxisLimits[1], this.upperAxisLimits[2]); }
        }

        /// <summary>Gets the lower axis limits of the Robot Arm as a Vector object</summary>
        public Vector LowerAxesLimit
        {
            // Same three-entry requirement as the upper limits; the lower and upper lists are
            // always filled together.
            get { return new Vector(this.lowerAxisLimits[0], this.lowerAxisLimits[1], this.lowerAxisLimits[2]); }
        }

        /// <summary>Invalidates this robot arm model instance</summary>
        public void Invalidate()
        {
            this.IsValid = false;
        }

        /// <summary>Gets the adapter control.</summary>
        /// <value>The adapter control.</value>
        public IMachineObjectData AdapterControl
        {
            get
            { 
                return this.adapterControl;
            }
        }

        /// <summary>Gets the axis to move in axis direction up</summary>
        /// <param name="axis">axis number. 1=X, 2=Y, 3=Z</param>
        /// <returns>IMachineObjectData (IPalDriveLinear) of the axis.</returns>
        public override IMachineObjectData GetAxis(RobotAxis axis)
        {
            // Axes without a case here, such as T, return null, and callers like IsPartOf rely on
            // that null.
            var model = (IMachineObjectData)null;
            switch (axis)
            {
                case RobotAxis.W:
                    model = this.driveWLsiRsi;
                    break;
                case RobotAxis.X:
                    model = this.driveX;
                    break;
                case RobotAxis.Y:
                        model = this.driveY;
                        break;
                case RobotAxis.Z:
                    model = this.driveZLsiRsi;
                    break;
            }

            return model;
        }

        /// <summary>Gets axis upper limit in meter (m)</summary>
        /// <param name="axis">axis number. 1=X, 2=Y, 3=Z</param>
        /// <returns>upper axis limit</returns>
        public override Quantity GetUpperAxisLimit(RobotAxis axis)
        {
            // Returned unchanged for an empty list or for an axis without a case, such as W, so
            // callers get 0 m instead of an exception.
            Quantity result = new Quantity(0, "m");

            if (this.upperAxisLimits.Count != 0)
            {
                switch (axis)
                {
                    case RobotAxis.X:
                        // An index by position holds because a retrieval that misses a drive
                        // falls back to the full default set.
                        result = this.upperAxisLimits[0];
                        break;
                    case RobotAxis.Y:
                        result = this.upperAxisLimits[1];
                        break;
                    case RobotAxis.Z:
                        result = this.upperAxisLimits[2];
                        break;
                }
            }

            return result;
        }

        /// <summary>Gets axis lower limit in meter (m)</summary>
        /// <param name="axis">axis number. 1=X, 2=Y, 3=Z</param>
        /// <returns>lower axis limit</returns>
        public override Quantity GetLowerAxisLimit(RobotAxis axis)
        {
            Quantity result = new Quantity(0, "m");

            if (this.lowerAxisLimits.Count != 0)
            {
                switch (axis)
                {
                    case RobotAxis.X:
                        result = this.lowerAxisLimits[0];
                        break;
                    case RobotAxis.Y:
                        result = this.lowerAxisLimits[1];
                        break;
                    case RobotAxis.Z:
                        result = this.lowerAxisLimits[2];
                        break;
                }
            }

            return result;
        }

        /// <summary>Reloads this robot arm model.</summary>
        protected override void ReloadInternal()
        {
            try
            {
                // Cleared first so that an early return or a failed lookup leaves the model
                // invalid and its getters return zero vectors.
                IsValid = false;
                MountedTool = null;
                teachingReference = new Vector(0, 0, 0, "m");
                teachingReferenceRightArm = new Vector(0, 0, 0, "m");

                // The reference point reference is set once in the base constructor and stays null
                // when the service lists no reference point, which keeps the model invalid for
                // good.
                if (this.robotArmReference != null && this.referencePointReference != null)
                {
                    var robotArm = this.dataService.GetMachineObject(this.robotArmReference, ParameterFragment.Extended).ToModelObject<RobotArmLsi>();
                    this.referencePoint = this.dataService.GetMachineObject(this.referencePointReference, ParameterFragment.Extended).ToModelObject<IReferencePoint>();
                    if (robotArm == null || referencePoint == null)
                    {
                        // Leaves IsValid false and keeps any drives loaded earlier; those are only
                        // replaced when a matching child is found again.
                        return;
                    }

                    this.robotArm = robotArm;
                    this.teachingReference = this.referencePoint.TeachingReference.Value;
                    this.teachingReferenceRightArm = this.referencePoint.TeachingReferenceRightArm.Value;
                    this.referencePointId = this.referencePoint.ReferencePointId.Value;
                    this.ejectPosition = robotArm.EjectPosition.Value;
                    // Subtracting a Quantity here depends on both sides having compatible length
                    // units.
                    this.MinRetractionHeight = robotArm.MinRetrHeight.QuantityValue - retractionHeightOffset;
                    this.HomingStrategy = (HomingStrategy)robotArm.HomingStrategy.Value;
                    foreach (MachineObjectReference child in robotArm.Children)
                    {
                        // Children are matched by exact description name; a child with any other
                        // name is ignored and its drive field keeps its previous value.
                        if (child.DescriptionName.Equals("DriveXDescription"))
                        {
                            driveX = this.dataService.GetMachineObject(child, ParameterFragment.Default).ToModelObject<IPalDriveLinear>();
                        }
                        else if (child.DescriptionName.Equals("DriveYDescription"))
                        {
                            driveY = this.dataService.GetMachineObject(child, ParameterFragment.Default).ToModelObject<IPalDriveLinear>();
                        }
                        else if (child.DescriptionName.Equals("DriveZLsiRsiDescription"))
                        {
                            driveZLsiRsi = this.dataService.GetMachineObject(child, ParameterFragment.Default).ToModelObject<IPalDriveLinear>();
                        }
                        else if (child.DescriptionName.Equals("DriveWLsiRsiDescription"))
                        {
                            driveWLsiRsi = this.dataService.GetMachineObject(child, ParameterFragment.Default).ToModelObject<IPalDriveLinear>();
                        }
                        else if (child.DescriptionName.Equals("AdapterControlDescription"))
                        {
                            adapterControl = this.dataService.GetMachineObject(child, ParameterFragment.Extended).ToModelObject<AdapterControl>();
                            if (adapterControl != null)
                            {
                                // Reset again so that an adapter with no child of the tool
                                // capability reports no tool, even if another adapter child came
                                // before it.
                                this.MountedTool = null;
                                foreach (var toolMoc in adapterControl.Children)
                                {
                                    IMachineObjectDescriptionData toolMocDesc = this.dataService.GetMachineObjectDescription(toolMoc.DescriptionName);
                                    if (toolMocDesc != null && toolMocDesc.HasCapability("ITool"))
                                    {
                                        this.MountedTool = this.dataService.GetMachineObject(toolMoc, ParameterFragment.Extended);
                                        // Only the first child with the tool capability counts as
                                        // the mounted tool.
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Reached even when some drives were not found, so a valid model can still
                    // hold null drive fields.
                    IsValid = true;
                }
            }
            catch (PalException ex)
            {
                logger.ErrorException("Could not reload robotArm model. ", ex);
                IsValid = false;
            }
        }

        /// <summary>Retrieve axes limits of the mounted drives.</summary>
        public override void RetrieveAxesLimits()
        {
            // Needs the drive fields set by a successful reload; an invalid model keeps whatever
            // limits it already had.
            if (!this.IsValid)
            {
                return;
            }

            try
            {
                // Cleared before fetching; if a drive comes back null the full default set is
                // used instead, so each index keeps matching its axis.
                this.lowerAxisLimits.Clear();
                this.upperAxisLimits.Clear();

                // Reload is not required, because all referenced sub ojects are not changeable anyway
                var driveModelXAxis = this.dataService.GetMachineObject(this.driveX.GetReference(), ParameterFragment.Extended).ToModelObject<IPalDriveLinear>();
                if (driveModelXAxis != null)
                {
                    this.upperAxisLimits.Add(driveModelXAxis.UpperAxisLimit.QuantityValue);
                    this.lowerAxisLimits.Add(driveModelXAxis.LowerAxisLimit.QuantityValue);
                }

                var driveModelYAxis = this.dataService.GetMachineObject(this.driveY.GetReference(), ParameterFragment.Extended).ToModelObject<IPalDriveLinear>();
                if (driveModelYAxis != null)
                {
                    this.upperAxisLimits.Add(driveModelYAxis.UpperAxisLimit.QuantityValue);
                    this.lowerAxisLimits.Add(driveModelYAxis.LowerAxisLimit.QuantityValue);
                }

                var driveModelZAxis = this.dataService.GetMachineObject(this.driveZLsiRsi.GetReference(), ParameterFragment.Extended).ToModelObject<IPalDriveLinear>();
                if (driveModelZAxis != null)
                {
                    this.upperAxisLimits.Add(driveModelZAxis.UpperAxisLimit.QuantityValue);
                    this.lowerAxisLimits.Add(driveModelZAxis.LowerAxisLimit.QuantityValue);
                }

                if (driveModelXAxis == null || driveModelYAxis == null || driveModelZAxis == null)
                {
                    SetDefaultAxesLimits();
                }
            }
            catch (PalException ex)
            {
                this.logger.ErrorException("Couold not retrieve axis limits. ", ex);
                // Only a PalException restores the full default set; any other exception leaves
                // the lists partly filled.
                SetDefaultAxesLimits();
            }
        }

        /// <summary>
        /// Gets the embedded tool object
        /// </summary>
        protected override IToolControl ToolControl
        {
            get
            {
                // No tool control object exists for this arm, so UpdateToolMountingState in the
                // base never saves anything.
                return null;
            }
        }

        /// <summary>Sets the default axes limits.</summary>
        protected override void SetDefaultAxesLimits()
        {
            // Defaults are lower 0 m on each axis and upper 1.5 m for X and 1.0 m for Y and Z,
            // always three entries each.
            this.lowerAxisLimits.Clear();
            this.lowerAxisLimits.Add(new Quantity(0, "m"));
            this.lowerAxisLimits.Add(new Quantity(0, "m"));
            this.lowerAxisLimits.Add(new Quantity(0, "m"));

            this.upperAxisLimits.Clear();
            this.upperAxisLimits.Add(new Quantity(1.5, "m"));
            this.upperAxisLimits.Add(new Quantity(1.0, "m"));
            this.upperAxisLimits.Add(new Quantity(1.0, "m"));
        }

        /// <summary>
        /// Retrieves the calibration flags for all three drives and the overall robot 
        /// state. Access to the individual states is provided by the corresponding 
        /// properties.
        /// </summary>
        public override void RetrieveCalibrationAndHomingFlags()
        {
            // A failed lookup clears every flag, so a partly read state is never reported as
            // calibrated or homed.
            if (this.IsValid)
            {
                try
                {
                    var driveModelXAxis = this.dataService.GetMachineObject(this.driveX.GetReference(), ParameterFragment.Extended).ToModelObject<IPalDriveLinear>();
                    // A drive that comes back null keeps its previous flags rather than being
                    // reset.
                    if (driveModelXAxis != null)
                    {
                        this.isCalibrated[(int)RobotAxis.X - 1] = this.IsDriveCalibrated(driveModelXAxis);
                        this.isHomed[(int)RobotAxis.X - 1] = this.IsDriveHomed(driveModelXAxis);
                    }

                    var driveModelYAxis = this.dataService.GetMachineObject(this.driveY.GetReference(), ParameterFragment.Extended).ToModelObject<IPalDriveLinear>();
                    if (driveModelYAxis != null)
                    {
                        this.isCalibrated[(int)RobotAxis.Y - 1] = this.IsDriveCalibrated(driveModelYAxis);
                        this.isHomed[(int)RobotAxis.Y - 1] = this.IsDriveHomed(driveModelYAxis);
                    }

                    var driveModelZAxis = this.dataService.GetMachineObject(this.driveZLsiRsi.GetReference(), ParameterFragment.Extended).ToModelObject<IPalDriveLinear>();
                    if (driveModelZAxis != null)
                    {
                        this.isCalibrated[(int)RobotAxis.Z - 1] = this.IsDriveCalibrated(driveModelZAxis);
                        this.isHomed[(int)RobotAxis.Z - 1] = this.IsDriveHomed(driveModelZAxis);
                    }
                }
                catch (PalException ex)
                {
                    logger.ErrorException("Could not retrieve calibration flags. ", ex);
                    this.isCalibrated[(int)RobotAxis.X - 1] = false;
                    this.isCalibrated[(int)RobotAxis.Y - 1] = false;
                    this.isCalibrated[(int)RobotAxis.Z - 1] = false;
                    this.isHomed[(int)RobotAxis.X - 1] = false;
                    this.isHomed[(int)RobotAxis.Y - 1] = false;
                    this.isHomed[(int)RobotAxis.Z - 1] = false;
                }
            }
            else
            {
                this.isCalibrated[(int)RobotAxis.X - 1] = false;
                this.isCalibrated[(int)RobotAxis.Y - 1] = false;
                this.isCalibrated[(int)RobotAxis.Z - 1] = false;
                this.isHomed[(int)RobotAxis.X - 1] = false;
                this.isHomed[(int)RobotAxis.Y - 1] = false;
                this.isHomed[(int)RobotAxis.Z - 1] = false;
            }
        }

        /// <summary>Gets a value indicating if the robot arm is calibrated</summary>
        public override bool IsRobotArmCalibrated
        {
            // Only as current as the last RetrieveCalibrationAndHomingFlags call; the getter does
            // not read the service.
            get { return this.isCalibrated.All(x => x); }
        }

        /// <summary>Gets a value indicating if the robot arm is homed</summary>
        public override bool IsRobotArmHomed
        {
            get { return this.isHomed.All(x => x); }
        }
      
        /// <summary>Resets the teaching-reference-right-arm and the home position and persists both to the data service</summary>
        public override void ResetTeachingReferenceRightArm()
        {
            base.ResetTeachingReferenceRightArm();
        }

        /// <summary>Sets the calibration flag of a given axis</summary>
        /// <param name="axis">a Drive object</param>
        /// <param name="value">The flag value to set</param>
        public override void SetCalibrationFlag(IMachineObjectData axis, bool value)
        {
            try
            {
                if (axis == null)
                {
                    // Thrown inside the try, but it is not a PalException, so it passes the catch
                    // without being logged.
                    throw new ArgumentNullException(nameof(axis));
                }

                var mocUpdate = axis.CreateUpdateObject();
                mocUpdate.SetValue("IsCalibrated", value);

                this.dataService.SaveMachineObject(mocUpdate);
            }
            catch (PalException ex)
            {
                logger.ErrorException("Error while saving calibration flag: ", ex);
                // Rethrown after logging, so ClearCalibrationFlags stops at the first axis that
                // fails and later axes stay unchanged.
                throw;
            }
        }

        /// <summary>
        /// Gets a value indicating whether calibration of drives is doable without parkstation or not.
        /// </summary>
        public override bool NeedsParkstationToCalibrateDrives
        {
            get { return false; }
        }

        /// <summary>
        /// Reset all calibration state flags.
        /// </summary>
        public override void ClearCalibrationFlags()
        {
            // GetAxis returns null before a successful reload, and SetCalibrationFlag then throws
            // on that null.
            this.SetCalibrationFlag(this.GetAxis(RobotAxis.X), false);
            this.SetCalibrationFlag(this.GetAxis(RobotAxis.Y), false);
            this.SetCalibrationFlag(this.GetAxis(RobotAxis.Z), false);
        }

        /// <summary>
        /// Gets a value indicating whether a tool is mounted or not.
        /// </summary>
        public override bool IsToolAnyhowMounted
        {
            get 
            {
                // Reads through the base property, which reloads the model on every access.
                return this.IsToolMounted;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the mounted tool is calibrated or not.
        /// </summary>
        public override bool IsMountedToolCalibrated
        {
            // Overrides the base check of the tool's reference point id; this arm always reports
            // its tool as calibrated.
            get { return true; }
        }

        /// <summary>Gets the Ejet Position of the Rackin-Pushout including the site offset.</summary>
        public Vector EjectPosition
        {
            // Falls back to a zero vector while the model is invalid, so callers cannot tell a
            // real zero from missing data.
            get { return this.IsValid ? this.ejectPosition : new Vector(0, 0, 0, "m"); }
        }
   }
}
