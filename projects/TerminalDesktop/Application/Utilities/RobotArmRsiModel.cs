using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
	/// <summary>
	/// Helper class to hold the current configuration of a RobotArm attached to a RobotArmArea.
	/// </summary>
	public class RobotArmRsiModel : RobotArmModelBase
	{
		private IPalDriveLinear driveX;
		private IPalDriveLinear driveY;
		private IPalDriveLinear driveZLsiRsi;
		private IPalDriveLinear driveWLsiRsi;
		private Vector ejectPosition;
		private ToolControlRsi toolControl;
		private readonly List<Quantity> upperAxisLimits = new List<Quantity>();
		private readonly List<Quantity> lowerAxisLimits = new List<Quantity>();
		private readonly Quantity retractionHeightOffset = new Quantity(0.5, "cm");

		private readonly bool[] isCalibrated = new bool[3];
		private readonly bool[] isHomed = new bool[3];

		/// <summary>
		/// Initializes a new instance of the <see cref="RobotArmRsiModel" /> class.
		/// </summary>
		/// <param name="dataService">Instance of the service to access machine data </param>
		/// <param name="robotArmReference">The robot arm reference.</param>
		public RobotArmRsiModel(IMachineDataService dataService, MachineObjectReference robotArmReference)
			: base(dataService, robotArmReference)
		{
		}

		/// <summary>
		/// Gets maximum allowed values for all axes.
		/// </summary>
		/// <value>
		/// The upper axes limit.
		/// </value>
		public Vector UpperAxesLimit
		{
			// Needs three cached entries, ordered X, Y, Z, filled by RetrieveAxesLimits or
			// SetDefaultAxesLimits. Otherwise indexing throws.
			get { return new Vector(upperAxisLimits[0], upperAxisLimits[1], upperAxisLimits[2]); }
		}

		/// <summary>
		/// Gets minimum allowed values for all axes.
		/// </summary>
		/// <value>
		/// The lower axes limit.
		/// </value>
		public Vector LowerAxesLimit
		{
			get { return new Vector(lowerAxisLimits[0], lowerAxisLimits[1], lowerAxisLimits[2]); }
		}

		/// <summary>
		/// Sets the IsValid flag to false.
		/// </summary>
		public void Invalidate()
		{
			IsValid = false;
		}

		/// <summary>
		/// Returns the machine data for the specified <see cref="RobotAxis"/>.
		/// </summary>
		/// <param name="axis">The robot axis.</param>
		/// <returns>
		/// Instance of model object.
		/// </returns>
		public override IMachineObjectData GetAxis(RobotAxis axis)
		{
			// Returns null for any axis other than W, X, Y and Z, or when that drive has not been
			// loaded yet.
			IMachineObjectData result = null;
			switch (axis)
			{
				case RobotAxis.W:
					result = driveWLsiRsi;
					break;
				case RobotAxis.X:
					result = driveX;
					break;
				case RobotAxis.Y:
					result = driveY;
					break;
				case RobotAxis.Z:
					result = driveZLsiRsi;
					break;
				default:
					break;
			}

			return result;
		}

		/// <summary>
		/// Returns the specific cached upper axis limit.
		/// </summary>
		/// <param name="axis">The axis.</param>
		/// <returns>
		/// Quantity instance.
		/// </returns>
		public override Quantity GetUpperAxisLimit(RobotAxis axis)
		{
			// Returns 0 m when no limits are cached or the axis is W, which has no cached limit.
			Quantity result = new Quantity(0, "m");

			if (upperAxisLimits.Count != 0)
			{
				switch (axis)
				{
					case RobotAxis.X:
						result = upperAxisLimits[0];
						break;
					case RobotAxis.Y:
						result = upperAxisLimits[1];
						break;
					case RobotAxis.Z:
						result = upperAxisLimits[2];
						break;
					default:
						break;
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the specific cached lower axis limit.
		/// </summary>
		/// <param name="axis">The axis.</param>
		/// <returns>
		/// Quantity instance.
		/// </returns>
		public override Quantity GetLowerAxisLimit(RobotAxis axis)
		{
			// Returns 0 m when no limits are cached or the axis is W.
			Quantity result = new Quantity(0, "m");

			if (lowerAxisLimits.Count != 0)
			{
				switch (axis)
				{
					case RobotAxis.X:
						result = lowerAxisLimits[0];
						break;
					case RobotAxis.Y:
						result = lowerAxisLimits[1];
						break;
					case RobotAxis.Z:
						result = lowerAxisLimits[2];
						break;
					default:
						break;
				}
			}

			return result;
		}

		/// <summary>
		/// Determines whether the object with the specified id is relevant by using the current object configuration.
		/// </summary>
		/// <param name="objectId">The object id.</param>
		/// <returns>
		///   <c>true</c> if the object with the specified id is considered; otherwise, <c>false</c>.
		/// </returns>
		public override bool IsConcerned(Guid objectId)
		{
			// True if any of the cached objects carries this id. Objects that are still null are
			// skipped.
			bool isConcerned = false;
			if (referencePoint != null)
			{
				isConcerned |= referencePoint.ObjectId.Equals(objectId);
			}

			if (mountedTool != null)
			{
				isConcerned |= mountedTool.ObjectId.Equals(objectId);
			}

			if (driveX != null)
			{
				isConcerned |= driveX.ObjectId.Equals(objectId);
			}

			if (driveY != null)
			{
				isConcerned |= driveY.ObjectId.Equals(objectId);
			}

			if (driveZLsiRsi != null)
			{
				isConcerned |= driveZLsiRsi.ObjectId.Equals(objectId);
			}

			if (driveWLsiRsi != null)
			{
				isConcerned |= driveWLsiRsi.ObjectId.Equals(objectId);
			}

			if (toolControl != null)
			{
				isConcerned |= toolControl.ObjectId.Equals(objectId);
			}

			return isConcerned;
		}

		/// <summary>
		/// Reload the arm model from machine data service.
		/// </summary>
		protected override void ReloadInternal()
		{
			try
			{
				// Cleared first so that an early return or an exception leaves the model invalid
				// with zeroed teaching references and no mounted tool.
				IsValid = false;
				MountedTool = null;
				teachingReference = new Vector(0, 0, 0, "m");
				teachingReferenceRightArm = new Vector(0, 0, 0, "m");

				if (robotArmReference != null && referencePointReference != null)
				{
					var modelObject = dataService.GetMachineObject(robotArmReference).ToModelObject<RobotArmRsi>();
					referencePoint = dataService.GetMachineObject(referencePointReference).ToModelObject<IReferencePoint>();
					if (modelObject == null || referencePoint == null)
					{
						// Leaves IsValid false, and drives and tool control keep whatever an
						// earlier reload set.
						return;
					}

					robotArm = modelObject;
					teachingReference = referencePoint.TeachingReference.Value;
					teachingReferenceRightArm = referencePoint.TeachingReferenceRightArm.Value;
					referencePointId = referencePoint.ReferencePointId.Value;
					ejectPosition = modelObject.EjectPosition.Value;

					// The stored minimum retraction height is lowered by a fixed 0.5 cm, e.g. 3.0
					// cm stored gives 2.5 cm.
					MinRetractionHeight = modelObject.MinRetrHeight.QuantityValue - retractionHeightOffset;
					HomingStrategy = (HomingStrategy)modelObject.HomingStrategy.Value;

					// Children are matched by exact description name. Any child whose name matches
					// none of these is ignored, and a drive that is missing keeps its previous
					// value.
					foreach (MachineObjectReference reference in robotArm.Children)
					{
						if (reference.DescriptionName.Equals("DriveXDescription"))
						{
							// Drives are loaded with animation parameters, but the tool control is
							// loaded without them.
							driveX = dataService.GetMachineObject(reference, ParameterFragment.Animation).ToModelObject<IPalDriveLinear>();
						}
						else if (reference.DescriptionName.Equals("DriveYDescription"))
						{
							driveY = dataService.GetMachineObject(reference, ParameterFragment.Animation).ToModelObject<IPalDriveLinear>();
						}
						else if (reference.DescriptionName.Equals("DriveZLsiRsiDescription"))
						{
							driveZLsiRsi = dataService.GetMachineObject(reference, ParameterFragment.Animation).ToModelObject<IPalDriveLinear>();
						}
						else if (reference.DescriptionName.Equals("DriveWLsiRsiDescription"))
						{
							driveWLsiRsi = dataService.GetMachineObject(reference, ParameterFragment.Animation).ToModelObject<IPalDriveLinear>();
						}
						else if (reference.DescriptionName.Equals("ToolControlRsiDescription"))
						{
							// Cleared again so a tool found under an earlier tool-control child
							// does not survive.
							MountedTool = null;
							toolControl = dataService.GetMachineObject(reference, ParameterFragment.NoAnimation).ToModelObject<ToolControlRsi>();
							if (toolControl != null)
							{
								// look for mounted tool
								foreach (MachineObjectReference childReference in toolControl.Children)
								{
									// check if it's of type "Tool"
									IMachineObjectDescriptionData desc = dataService.GetMachineObjectDescription(childReference.DescriptionName);
									// Only the first child that has the ITool capability becomes
									// the mounted tool.
									if (desc != null && desc.HasCapability("ITool"))
									{
										MountedTool = dataService.GetMachineObject(childReference);
										break;  // only one tool on tool control. 
									}
								}
							}
						}
					}

					// Set only after every child has been read. A PalException at any point leaves
					// the model invalid.
					IsValid = true;
				}
			}
			catch (PalException ex)
			{
				logger.ErrorException("Could not reload robotArm model. ", ex);
				IsValid = false;
			}
		}

		/// <summary>
		/// Retrieves all axes limits.
		/// </summary>
		public override void RetrieveAxesLimits()
		{
			if (!IsValid)
			{
				return;
			}

			try
			{
				// Both lists are cleared first. If a drive yields no model object, the lists are
				// refilled with the hard coded defaults so that three entries always exist.
				lowerAxisLimits.Clear();
				upperAxisLimits.Clear();

				// Order matters: index 0 is X, 1 is Y and 2 is Z, matching the getters and
				// SetDefaultAxesLimits.
				IPalDriveLinear modelObject = dataService.GetMachineObject(driveX.GetReference()).ToModelObject<IPalDriveLinear>();
				if (modelObject != null)
				{
					upperAxisLimits.Add(modelObject.UpperAxisLimit.QuantityValue);
					lowerAxisLimits.Add(modelObject.LowerAxisLimit.QuantityValue);
				}

				modelObject = dataService.GetMachineObject(driveY.GetReference()).ToModelObject<IPalDriveLinear>();
				if (modelObject != null)
				{
					upperAxisLimits.Add(modelObject.UpperAxisLimit.QuantityValue);
					lowerAxisLimits.Add(modelObject.LowerAxisLimit.QuantityValue);
				}

				modelObject = dataService.GetMachineObject(driveZLsiRsi.GetReference()).ToModelObject<IPalDriveLinear>();
				if (modelObject != null)
				{
					upperAxisLimits.Add(modelObject.UpperAxisLimit.QuantityValue);
					lowerAxisLimits.Add(modelObject.LowerAxisLimit.QuantityValue);
				}

				if (upperAxisLimits.Count < 3 || lowerAxisLimits.Count < 3)
				{
					SetDefaultAxesLimits();
				}
			}
			catch (PalException ex)
			{
				logger.ErrorException("Couold not retrieve axis limits. ", ex);
				// The fallback is 0 m lower and 1.5 m, 1 m and 1 m upper for X, Y and Z.
				SetDefaultAxesLimits();
			}
		}

		/// <summary>
		/// Gets the tool control object of the arm
		/// </summary>
		/// <value>
		/// The tool control.
		/// </value>
		protected override IToolControl ToolControl
		{
			get { return toolControl; }
		}

		/// <summary>
		/// Sets the retrieved axes limits to hard coded default values.
		/// </summary>
		protected override void SetDefaultAxesLimits()
		{
			lowerAxisLimits.Clear();
			lowerAxisLimits.Add(new Quantity(0, "m"));
			lowerAxisLimits.Add(new Quantity(0, "m"));
			lowerAxisLimits.Add(new Quantity(0, "m"));

			upperAxisLimits.Clear();
			upperAxisLimits.Add(new Quantity(1.5, "m"));
			upperAxisLimits.Add(new Quantity(1, "m"));
			upperAxisLimits.Add(new Quantity(1, "m"));
		}

		/// <summary>
		/// Retrieves the calibration and homing flags.
		/// </summary>
		public override void RetrieveCalibrationAndHomingFlags()
		{
			// Index 0 is X, 1 is Y and 2 is Z. W is not tracked. A drive that yields no model
			// object keeps its previous flags.
			if (IsValid)
			{
				try
				{
					IPalDriveLinear driveXModelObject = dataService.GetMachineObject(driveX.GetReference()).ToModelObject<IPalDriveLinear>();
					if (driveXModelObject != null)
					{
						this.isCalibrated[0] = this.IsDriveCalibrated(driveXModelObject);
						this.isHomed[0] = this.IsDriveHomed(driveXModelObject);
					}

					IPalDriveLinear driveYModelObject = dataService.GetMachineObject(driveY.GetReference()).ToModelObject<IPalDriveLinear>();
					if (driveYModelObject != null)
					{
						this.isCalibrated[1] = this.IsDriveCalibrated(driveYModelObject);
						this.isHomed[1] = this.IsDriveHomed(driveYModelObject);
					}

					IPalDriveLinear drive3LinearModelObject = dataService.GetMachineObject(driveZLsiRsi.GetReference()).ToModelObject<IPalDriveLinear>();
					if (drive3LinearModelObject != null)
					{
						this.isCalibrated[2] = this.IsDriveCalibrated(drive3LinearModelObject);
						this.isHomed[2] = this.IsDriveHomed(drive3LinearModelObject);
					}
				}
				catch (PalException ex)
				{
					// Any failure resets all flags, so the arm reports as neither calibrated nor
					// homed.
					logger.ErrorException("Could not retrieve calibration flags. ", ex);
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
				this.isCalibrated[0] = false;
				this.isCalibrated[1] = false;
				this.isCalibrated[2] = false;
				this.isHomed[0] = false;
				this.isHomed[1] = false;
				this.isHomed[2] = false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the robot arm is calibrated.
		/// </summary>
		/// <value>
		/// <c>true</c> if all RobotArm axes are calibrated; <c>false</c> otherwise.
		/// </value>
		public override bool IsRobotArmCalibrated
		{
			get
			{
				// True only when all three tracked axes (X, Y and Z) are calibrated.
				return this.isCalibrated.All(x => x);
			}
		}

		/// <summary>
		/// Gets a value indicating whether a tool is mounted.
		/// </summary>
		/// <value>
		/// <c>true</c> if a tool is mounted; <c>false</c> otherwise.
		/// </value>
		public override bool IsToolAnyhowMounted
		{
			get
			{
				// Reloads on every read so the tool sensor flags are current.
				Reload();

				// Both flags must have values. Either a present tool or an unidentified tool
				// counts as mounted.
				return toolControl != null && toolControl.ToolPresent.HasValue && toolControl.ToolNotIdentified.HasValue &&
					(toolControl.ToolPresent.Value || toolControl.ToolNotIdentified.Value);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the RobotArm is homed.
		/// </summary>
		/// <value>
		///   <c>true</c> if the RobotArm is homed; <c>false</c> otherwise.
		/// </value>
		public override bool IsRobotArmHomed
		{
			get
			{
				// True only when X, Y and Z are all homed.
				return this.isHomed.All(x => x);
			}
		}

		/// <summary>
		/// Reset the teaching reference for right side handling robot
		/// </summary>
		public override void ResetTeachingReferenceRightArm()
		{
			// Marks the model dirty before Reload so the reload reads current machine data before
			// the delta is computed.
			IsDirty = true;
			Reload();

            // Runs only when the left reference has a positive X and a right-arm reference exists.
            // It shifts the eject X by the gap between the two references, e.g. left X 0.80 m,
            // right X 0.30 m: delta 0.50 m, eject X 1.20 m becomes 0.70 m. The delta is taken
            // after Reload, so it uses the freshly loaded reference point.
            if (TeachingReference.QuantityX.ValueSI > 0 && IsTeachingReferenceRightArmSet)
            {
                // Left and right teaching references are supposed to be the same, they are 
                // differing only in x-coordinate by the given offset:
                // Right TeachingReference = LeftTeachingReference - RightTeachingReferenceOffset
                // In case the reference of left robot arm is reset, the eject position needs to
                // be adapted accordingly
                Quantity x_delta = TeachingReference.QuantityX - referencePoint.TeachingReferenceRightArm.Value.QuantityX;
                // Edits go through an update object built from the cached arm and are then saved,
                // so the cached robotArm itself is left unchanged here.
                IRobotArm modelObject = robotArm.CreateUpdateObject().ToModelObject<IRobotArm>();
                modelObject.EjectPosition.Value = new Vector(robotArm.EjectPosition.Value.QuantityX - x_delta,
                                                             robotArm.EjectPosition.Value.QuantityY,
                                                             robotArm.EjectPosition.Value.QuantityZ);

                dataService.SaveMachineObject(modelObject);
            }

			// The base reset runs last, after the eject position has been saved using the old
			// right-arm reference.
			base.ResetTeachingReferenceRightArm();
		}

		/// <summary>
		/// Sets the specified axis calibration flag.
		/// </summary>
		/// <param name="axis">The axis.</param>
		/// <param name="value">The value.</param>
		public override void SetCalibrationFlag(IMachineObjectData axis, bool value)
		{
			try
			{
				if (axis == null)
				{
					// Thrown inside the try, but it is not a PalException, so it passes through
					// without being logged.
					throw new System.ArgumentNullException("axis");
				}

				// The flag is written on an update copy and saved. The axis instance passed in is
				// not changed.
				IMachineObjectData axisClone = axis.CreateUpdateObject();
				axisClone.SetValue("IsCalibrated", value);

				dataService.SaveMachineObject(axisClone);
			}
			catch (PalException ex)
			{
				logger.ErrorException("Error while saving calibration flag: ", ex);
				throw;
			}
		}

		/// <summary>
		/// Sets the tool access flag.
		/// </summary>
		public void SetToolAccessFlag(bool value)
		{
			try
			{
				if (toolControl != null)
				{
					ToolControlRsi modelObject = toolControl.CreateUpdateObject();
					modelObject.ToolEepromAccess.Value = value;

					dataService.SaveMachineObject(modelObject);
				}
				else
				{
					// With no tool control nothing is saved. The model is only marked invalid.
					IsValid = false;
				}
			}
			catch (PalException ex)
			{
				logger.ErrorException("Error while saving calibration flag: ", ex);
				throw;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the robot arm needs a parkstation for calibration.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if the robot arm needs a parkstation for calibration; <c>false</c> otherwise.
		/// </value>
		public override bool NeedsParkstationToCalibrateDrives
		{
			get { return false; }
		}

		/// <summary>
		/// Cleares all calibration flags.
		/// </summary>
		public override void ClearCalibrationFlags()
		{
			// W is not cleared. A null axis here throws ArgumentNullException and stops the
			// remaining axes.
			SetCalibrationFlag(GetAxis(RobotAxis.X), false);
			SetCalibrationFlag(GetAxis(RobotAxis.Y), false);
			SetCalibrationFlag(GetAxis(RobotAxis.Z), false);
		}

		/// <summary>
		/// Gets the eject position.
		/// </summary>
		/// <value>
		/// The eject position.
		/// </value>
		public Vector EjectPosition
		{
			get
			{
				if (!IsValid)
				{
					// An invalid model reports the origin, 0 m on every axis, instead of a stale
					// cached position.
					return new Vector(0, 0, 0, "m");
				}

				return this.ejectPosition;
			}
		}
	}
}
