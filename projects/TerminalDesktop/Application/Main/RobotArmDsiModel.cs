/*
 * Models a gantry robot arm with X, Y, Z and V linear drives, an adapter control and a possibly
 * mounted tool, all loaded through the machine data service. ReloadInternal reads the arm, its
 * reference point and its child objects, and sets IsValid only when all of that succeeds.
 * RetrieveAxesLimits and RetrieveCalibrationAndHomingFlags belong after it, because both check
 * IsValid and use the drive references it stores. Those two methods fetch the X, Y and Z drives
 * again and cache their limits and flags in three-slot collections, which the getters and the
 * IsRobotArm properties read. Calibration writes go straight to the data service and leave the
 * cached flags unchanged until the next retrieval.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using RobotArmModelDsiGantry = Telbezo.Palplus.PalPlusObjects.MachineObjects.RobotArmDsiGantry;

namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
    public class RobotArmDsiModel : RobotArmModelBase
    {
        /// <summary>
        /// Limits are cached in X, Y, Z order and filled by RetrieveAxesLimits or
        /// SetDefaultAxesLimits; the list stays empty until one of them has run.
        /// </summary>
        private readonly List<Quantity> upperAxisLimits = new List<Quantity>();
        private readonly List<Quantity> lowerAxisLimits = new List<Quantity>();
        /// <summary>
        /// Per-axis flags use index 0 for X, 1 for Y and 2 for Z; the V drive has no slot, so it
        /// never affects IsRobotArmCalibrated or IsRobotArmHomed.
        /// </summary>
        private readonly bool[] isCalibrated = new bool[3];
        private readonly bool[] isHomed = new bool[3];

        /// <summary>
        /// ReloadInternal assigns the drive fields but never clears them, so a drive missing from
        /// the arm's children keeps the reference from an earlier reload, or stays null.
        /// </summary>
        private IPalDriveLinear driveX;
        private IPalDriveLinear driveY;
        private IPalDriveLinear driveV;
        private IPalDriveLinear driveZ;
        private readonly Quantity retractionHeightOffset = new Quantity(0.5, "cm"); //the retraction height in DB is slightly less than the actual retraction height for DSI
        private Vector ejectPosition;
        private AdapterControl adapterControl;

        public RobotArmDsiModel(IMachineDataService dataService, MachineObjectReference robotArmReference)
            : base(dataService, robotArmReference)
        {
        }

        /// <summary>
        /// This indexes the list directly, so it needs three entries; before the limits are filled,
        /// the List indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public Vector UpperAxesLimit
        {
            get { return new Vector(upperAxisLimits[0], upperAxisLimits[1], upperAxisLimits[2]); }
        }

        public Vector LowerAxesLimit
        {
            get { return new Vector(lowerAxisLimits[0], lowerAxisLimits[1], lowerAxisLimits[2]); }
        }

        /// <summary>
        /// Once invalid, EjectPosition returns a zero vector, RetrieveAxesLimits returns without
        /// change and RetrieveCalibrationAndHomingFlags clears every flag, until a successful
        /// reload sets IsValid again.
        /// </summary>
        public void Invalidate()
        {
            this.IsValid = false;
        }

        public IMachineObjectData AdapterControl
        {
            get { return this.adapterControl; }
        }

        /// <summary>
        /// Returns the drive object cached by the last reload; this is null for an unlisted axis or
        /// for a drive not found among the children.
        /// </summary>
        public override IMachineObjectData GetAxis(RobotAxis axis)
        {
            IMachineObjectData axisObject = null;
            switch (axis)
            {
                case RobotAxis.V:
                    axisObject = this.driveV;
                    break;
                case RobotAxis.X:
                    axisObject = this.driveX;
                    break;
                case RobotAxis.Y:
                    axisObject = this.driveY;
                    break;
                case RobotAxis.Z:
                    axisObject = this.driveZ;
                    break;
                default:
                    axisObject = null;
                    break;
            }
            return axisObject;
        }

        /// <summary>
        /// Falls back to 0 m when no limits are cached or for an axis without a slot; with the
        /// defaults loaded, Y gives 1.0 m and V gives 0 m.
        /// </summary>
        public override Quantity GetUpperAxisLimit(RobotAxis axis)
        {
            Quantity limit = new Quantity(0, "m");
            if (this.upperAxisLimits.Count > 0)
            {
                switch (axis)
                {
                    case RobotAxis.X:
                        limit = this.upperAxisLimits[0];
                        break;
                    case RobotAxis.Y:
                        limit = this.upperAxisLimits[1];
                        break;
                    case RobotAxis.Z:
                        limit = this.upperAxisLimits[2];
                        break;
                        
                }
            }
            return limit;
        }

        /// <summary>
        /// Works like GetUpperAxisLimit on the lower list; with the defaults loaded, every axis
        /// gives 0 m.
        /// </summary>
        public override Quantity GetLowerAxisLimit(RobotAxis axis)
        {
            Quantity limit = new Quantity(0, "m");
            if (this.lowerAxisLimits.Count > 0)
            {
                switch (axis)
                {
                    case RobotAxis.X:
                        limit = this.lowerAxisLimits[0];
                        break;
                    case RobotAxis.Y:
                        limit = this.lowerAxisLimits[1];
                        break;
                    case RobotAxis.Z:
                        limit = this.lowerAxisLimits[2];
                        break;
                }
            }
            return limit;
        }

        protected override void ReloadInternal()
        {
            try
            {
                // These are reset first, so an early return or a PalException leaves the model
                // invalid, with zeroed teaching references and no mounted tool.
                this.IsValid = false;
                this.MountedTool = null;
                this.teachingReference = new Vector(0, 0, 0, "m");
                this.teachingReferenceRightArm = new Vector(0, 0, 0, "m");
                if ((this.robotArmReference != null) && (this.referencePointReference != null))
                {
                    RobotArmModelDsiGantry tempRobotArm = this.dataService.GetMachineObject(this.robotArmReference, ParameterFragment.DescriptionAndParameterValues).ToModelObject<RobotArmModelDsiGantry>();
                    this.referencePoint = this.dataService.GetMachineObject(this.referencePointReference, ParameterFragment.DescriptionAndParameterValues).ToModelObject<IReferencePoint>();
                    // If either the arm or the reference point is missing, the reload stops here
                    // and IsValid stays false.
                    if ((tempRobotArm == null) || (this.referencePoint == null))
                    {
                        return;
                    }
                    robotArm = tempRobotArm;
                    this.teachingReference = this.referencePoint.TeachingReference.Value;
                    //HINT: always update right arm reference as we are constantly updating teaching reference
                    this.teachingReferenceRightArm = this.referencePoint.TeachingReferenceRightArm.Value;
                    this.referencePointId = this.referencePoint.ReferencePointId.Value;
                    ejectPosition = tempRobotArm.EjectPosition.Value;
                    // Example: a stored height of 10 cm becomes 10.5 cm.
                    this.MinRetractionHeight = tempRobotArm.MinRetrHeight.QuantityValue + retractionHeightOffset;
                    // The stored value is turned into the enum by a plain cast, without a range
                    // check.
                    this.HomingStrategy = (HomingStrategy)tempRobotArm.HomingStrategy.Value;

                    // Children are matched by their exact description name; any other name is
                    // ignored, and a later child with the same name overwrites the earlier one.
                    foreach (MachineObjectReference child in this.robotArm.Children)
                    {
                        if (child.DescriptionName.Equals("DriveXGantryDescription"))
                        {
                            this.driveX = this.dataService.GetMachineObject(child).ToModelObject<IPalDriveLinear>();
                        }
                        else if (child.DescriptionName.Equals("DriveYGantryDescription"))
                        {
                            this.driveY = this.dataService.GetMachineObject(child).ToModelObject<IPalDriveLinear>();
                        }
                        else if (child.DescriptionName.Equals("DriveZGantryDescription"))
                        {
                            this.driveZ = this.dataService.GetMachineObject(child).ToModelObject<IPalDriveLinear>();
                        }
                        else if (child.DescriptionName.Equals("DriveVDsiGantryDescription"))
                        {
                            this.driveV = this.dataService.GetMachineObject(child).ToModelObject<IPalDriveLinear>();
                        }
                        else if (child.DescriptionName.Equals("AdapterControlDescription"))
                        {
                            // The adapter control is loaded with its parameter values because its
                            // children are scanned for the tool.
                            this.adapterControl = this.dataService.GetMachineObject(child, ParameterFragment.DescriptionAndParameterValues).ToModelObject<AdapterControl>();
                            if (this.adapterControl != null)
                            {
                                //search child of the adapter control for a tool (object with capability ITool)
                                this.MountedTool = null;
                                // The first child whose description has the ITool capability
                                // becomes the mounted tool; if no child has it, MountedTool stays
                                // null.
                                foreach (MachineObjectReference toolChild in this.adapterControl.Children)
                                {
                                    IMachineObjectDescriptionData toolDescription = this.dataService.GetMachineObjectDescription(toolChild.DescriptionName);
                                    if (toolDescription != null && toolDescription.HasCapability("ITool"))
                                    {
                                        this.MountedTool = this.dataService.GetMachineObject(toolChild, ParameterFragment.DescriptionAndParameterValues);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Reached only after every child has been processed without a PalException.
                    this.IsValid = true;
                }
            }
            catch (PalException ex)
            {
                // Only PalException is caught here; other exception types propagate to the caller.
                logger.ErrorException("Could not reload robotArm model. ", ex);
                this.IsValid = false;
            }
        }

        /// <summary>
        /// Each drive is fetched again by its reference with parameter values, so the limits come
        /// from the stored parameters rather than from the drive objects cached at reload.
        /// </summary>
        public override void RetrieveAxesLimits()
        {
            if (!this.IsValid)
            {
                return;
            }
            try
            {
                //DSI has three axes - gantries
                this.lowerAxisLimits.Clear();
                this.upperAxisLimits.Clear();
                IPalDriveLinear tempAxis1 = this.dataService.GetMachineObject(this.driveX.GetReference(), ParameterFragment.DescriptionAndParameterValues).ToModelObject<IPalDriveLinear>();
                if (tempAxis1 != null)
                {
                    this.upperAxisLimits.Add(tempAxis1.UpperAxisLimit.QuantityValue);
                    this.lowerAxisLimits.Add(tempAxis1.LowerAxisLimit.QuantityValue);
                }

                IPalDriveLinear tempAxis2 = this.dataService.GetMachineObject(this.driveY.GetReference(), ParameterFragment.DescriptionAndParameterValues).ToModelObject<IPalDriveLinear>();
                if (tempAxis2 != null)
                {
                    this.upperAxisLimits.Add(tempAxis2.UpperAxisLimit.QuantityValue);
                    this.lowerAxisLimits.Add(tempAxis2.LowerAxisLimit.QuantityValue);
                }

                IPalDriveLinear tempAxis3 = this.dataService.GetMachineObject(this.driveZ.GetReference(), ParameterFragment.DescriptionAndParameterValues).ToModelObject<IPalDriveLinear>();
                if (tempAxis3 != null)
                {
                    this.upperAxisLimits.Add(tempAxis3.UpperAxisLimit.QuantityValue);
                    this.lowerAxisLimits.Add(tempAxis3.LowerAxisLimit.QuantityValue);
                }

                // A single missing drive replaces the whole set, dropping the limits just read for
                // the others: if only Y returns null, the result is lower 0, 0, 0 m and upper 1.5,
                // 1.0, 1.0 m.
                if (tempAxis1 == null || tempAxis2 == null || tempAxis3 == null)
                {
                    SetDefaultAxesLimits();
                }
            }
            catch (PalException ex)
            {
                logger.ErrorException("Couold not retrieve axis limits. ", ex);
                SetDefaultAxesLimits();
            }
        }

        protected override IToolControl ToolControl
        {
            get { return null; }
        }

        /// <summary>
        /// Fallback limits are lower 0 m on all three axes, and upper 1.5 m for X and 1.0 m for Y
        /// and Z.
        /// </summary>
        protected override void SetDefaultAxesLimits()
        {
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
        /// Each drive is fetched again; a drive whose fetch returns null keeps its earlier
        /// calibration and homing flags in the arrays.
        /// </summary>
        public override void RetrieveCalibrationAndHomingFlags()
        {
            if (this.IsValid)
            {
                try
                {
                    // Drive X
                    IPalDriveLinear axis = this.dataService.GetMachineObject(this.driveX.GetReference(), ParameterFragment.DescriptionAndParameterValues).ToModelObject<IPalDriveLinear>();
                    if (axis != null)
                    {
                        this.isCalibrated[0] = this.IsDriveCalibrated(axis);
                        this.isHomed[0] = this.IsDriveHomed(axis);
                    }

                    // Drive Y
                    axis = this.dataService.GetMachineObject(this.driveY.GetReference(), ParameterFragment.DescriptionAndParameterValues).ToModelObject<IPalDriveLinear>();
                    if (axis != null)
                    {
                        this.isCalibrated[1] = this.IsDriveCalibrated(axis);
                        this.isHomed[1] = this.IsDriveHomed(axis);
                    }

                    // Drive Z
                    axis = this.dataService.GetMachineObject(this.driveZ.GetReference(), ParameterFragment.DescriptionAndParameterValues).ToModelObject<IPalDriveLinear>();
                    if (axis != null)
                    {
                        this.isCalibrated[2] = this.IsDriveCalibrated(axis);
                        this.isHomed[2] = this.IsDriveHomed(axis);
                    }
                }
                catch (PalException ex)
                {
                    logger.ErrorException("Could not retrieve calibration flags. ", ex);
                    // A PalException partway through resets all six flags, including those already
                    // read in this call.
                    this.isCalibrated[0] = false;
                    this.isCalibrated[1] = false;
                    this.isCalibrated[2] = false;
                    this.isHomed[0] = false;
                    this.isHomed[1] = false;
                    this.isHomed[2] = false;
                }
            }
            else
            {
                // An invalid model reports every axis as neither calibrated nor homed.
                this.isCalibrated[0] = false;
                this.isCalibrated[1] = false;
                this.isCalibrated[2] = false;
                this.isHomed[0] = false;
                this.isHomed[1] = false;
                this.isHomed[2] = false;
            }
        }

        public override bool IsRobotArmCalibrated
        {
            // True only when the X, Y and Z flags are all set.
            get { return this.isCalibrated.All(x => x); }
        }

        public override bool IsRobotArmHomed
        {
            get { return this.isHomed.All(x => x); }
        }

        public override void ResetTeachingReferenceRightArm()
        {
            base.ResetTeachingReferenceRightArm();
        }

        /// <summary>
        /// The flag is written through an update object and saved, but the local isCalibrated array
        /// is not touched; a PalException is logged and rethrown, while the ArgumentNullException
        /// for a null axis passes through unlogged.
        /// </summary>
        public override void SetCalibrationFlag(IMachineObjectData axis, bool value)
        {
            try
            {
                if (axis == null)
                {
                    throw new ArgumentNullException("axis");
                }
                IMachineObjectData updatedAxis = axis.CreateUpdateObject();
                updatedAxis.SetValue("IsCalibrated", value);

                this.dataService.SaveMachineObject(updatedAxis);
            }
            catch (PalException ex)
            {
                logger.ErrorException("Error while saving calibration flag: ", ex);
                throw;
            }
        }

        public override bool NeedsParkstationToCalibrateDrives
        {
            get { return false; }
        }

        /// <summary>
        /// Axes are cleared in X, Y, Z order; a null drive makes SetCalibrationFlag throw, which
        /// stops the remaining axes, and the V drive is left alone.
        /// </summary>
        public override void ClearCalibrationFlags()
        {
            this.SetCalibrationFlag(this.GetAxis(RobotAxis.X), false);
            this.SetCalibrationFlag(this.GetAxis(RobotAxis.Y), false);
            this.SetCalibrationFlag(this.GetAxis(RobotAxis.Z), false);
        }

        public override bool IsToolAnyhowMounted
        {
            get { return this.IsToolMounted; }
        }

        public override bool IsMountedToolCalibrated
        {
            get { return true; }
        }

        public Vector EjectPosition
        {
            // An invalid model returns a zero vector, so an eject position kept from an earlier
            // reload is not exposed.
            get { return this.IsValid ? this.ejectPosition : new Vector(0, 0, 0, "m"); }
        }
    }
}
