/*
 * Models a robot arm with V, W, X, Y and Z linear drives and a tool control, all read through the
 * machine data service. ReloadInternal resolves the arm and its reference point, copies the
 * teaching references and homing strategy, and picks up the drives, the tool control and the
 * mounted tool from the arm's children by description name. IsValid becomes true only when that
 * whole pass completes. RetrieveAxesLimits and RetrieveCalibrationAndHomingFlags do nothing useful
 * unless IsValid is set, so they belong after a successful reload. Both re-read the drives to fill
 * the limit lists and the flag arrays.
 */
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




namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
	public class RobotArmRtcModel : RobotArmModelBase, IRobotArmRtcModel
	{
		private IPalDriveLinear driveV;
		private IPalDriveLinear driveW;
		private IPalDriveLinear driveX;
		private IPalDriveLinear driveY;
		private IPalDriveLinear driveZ;
		private ToolControl toolControl;

		/// <summary>
		/// Index 0, 1 and 2 hold the X, Y and Z limits. The lists stay empty until
		/// RetrieveAxesLimits or SetDefaultAxesLimits fills them.
		/// </summary>
		private readonly List<Quantity> upperAxisLimits = new List<Quantity>();
		private readonly List<Quantity> lowerAxisLimits = new List<Quantity>();
		/// <summary>
		/// Subtracted from the arm's MinRetrHeight. For example, 10 cm gives a MinRetractionHeight
		/// of 9.5 cm.
		/// </summary>
		private readonly Quantity retractionHeightOffset = new Quantity(0.5, "cm");
		/// <summary>
		/// Slots 0 to 3 hold X, Y, Z and V, and W has no slot. All slots start false, so the arm
		/// reads as uncalibrated until the flags are retrieved.
		/// </summary>
		private readonly bool[] isCalibrated = new bool[4];
		private readonly bool[] isHomed = new bool[4];


		public RobotArmRtcModel(IMachineDataService dataService, RobotResources robotResource) :
			base(dataService, dataService.GetMachineObjects(MachineObjectReference.FromDescription("RobotArmDescription"), ParameterFragment.ReducedValuesOnly).FirstOrDefault().GetReference())
		{
		}

		public RobotArmRtcModel(IMachineDataService dataService, MachineObjectReference robotArmReference) :
			base(dataService, robotArmReference)
		{
		}


		#region Overrides of RobotArmModelBase

		/// <summary>
		/// Indexes the list directly, so it needs three entries. If the limits have not been filled
		/// yet, the List indexer throws ArgumentOutOfRangeException.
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
		/// Gives null for an enum value not listed here, or for a drive that the reload did not
		/// resolve.
		/// </summary>
		public override IMachineObjectData GetAxis(RobotAxis axis)
		{
			IMachineObjectData result = null;
			switch (axis)
			{
				case RobotAxis.V:
					result = driveV;
					break;
				case RobotAxis.W:
					result = driveW;
					break;
				case RobotAxis.X:
					result = driveX;
					break;
				case RobotAxis.Y:
					result = driveY;
					break;
				case RobotAxis.Z:
					result = driveZ;
					break;
			}
			return result;
		}

		/// <summary>
		/// Only X, Y and Z are mapped. V, W, or limits that are not loaded yet, give 0 m.
		/// </summary>
		public override Quantity GetUpperAxisLimit(RobotAxis axis)
		{
			var result = new Quantity(0, "m");
			if (upperAxisLimits.Count > 0)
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
				}
			}
			return result;
		}

		public override Quantity GetLowerAxisLimit(RobotAxis axis)
		{
			var result = new Quantity(0, "m");
			if (lowerAxisLimits.Count > 0)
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
				}
			}
			return result;
		}

		#region Overrides of RobotArmModelBase
		/// <summary>
		/// Only clears IsValid. Drives, limits and flags keep their current values.
		/// </summary>
		public void Invalidate()
		{
			IsValid = false;
		}

		/// <summary>
		/// Every check is ORed in, so the result is true when the id matches the reference point,
		/// the mounted tool, any drive or the tool control.
		/// </summary>
		public override bool IsConcerned(Guid objectId)
		{
			var result = false;
			if (referencePoint != null)
			{
				result |= referencePoint.ObjectId.Equals(objectId);
			}

			if (mountedTool != null)
			{
				result |= mountedTool.ObjectId.Equals(objectId);
			}

			if (driveX != null)
			{
				result |= driveX.ObjectId.Equals(objectId);
			}

			if (driveY != null)
			{
				result |= driveY.ObjectId.Equals(objectId);
			}

			if (driveZ != null)
			{
				result |= driveZ.ObjectId.Equals(objectId);
			}

			if (driveV != null)
			{
				result |= driveV.ObjectId.Equals(objectId);
			}

			if (driveW != null)
			{
				result |= driveW.ObjectId.Equals(objectId);
			}

			if (toolControl != null)
			{
				result |= toolControl.ObjectId.Equals(objectId);
			}
			return result;
		}

		
		protected override void ReloadInternal()
		{
			try
			{
				// Cleared first so that an early exit or an exception leaves the model invalid,
				// with zeroed teaching references and no mounted tool.
				IsValid = false;
				MountedTool = null;
				teachingReference = new Vector(0, 0, 0, "m");
				teachingReferenceRightArm = new Vector(0, 0, 0, "m");

				// If either reference is missing, nothing is loaded and the model stays invalid.
				if (robotArmReference != null && referencePointReference != null)
				{
					var robotArmData = dataService.GetMachineObject(robotArmReference, ParameterFragment.Minimal);
					var referencePointData = dataService.GetMachineObject(referencePointReference, ParameterFragment.Minimal);

					var robotArmModelObject = robotArmData.ToModelObject<RobotArm>();
					referencePoint = referencePointData.ToModelObject<IReferencePoint>();

					if (robotArmModelObject != null && referencePoint != null)
					{
						robotArm = robotArmModelObject;
						teachingReference = referencePoint.TeachingReference.Value;
						teachingReferenceRightArm = referencePoint.TeachingReferenceRightArm.Value;
						referencePointId = referencePoint.ReferencePointId.Value;
						MinRetractionHeight = robotArmModelObject.MinRetrHeight.QuantityValue - retractionHeightOffset;
						HomingStrategy = (HomingStrategy)robotArmModelObject.HomingStrategy.Value;

						// Children are matched on their exact description name, and names not
						// listed here are ignored. If two children share a name, the later one
						// wins.
						foreach (var robotChild in robotArm.Children)
						{
							if (robotChild.DescriptionName.Equals("DriveVDescription"))
							{
								driveV = dataService.GetMachineObject(robotChild, ParameterFragment.ReducedValuesOnly).ToModelObject<IPalDriveLinear>();
							}
							else if (robotChild.DescriptionName.Equals("DriveWDescription"))
							{
								driveW = dataService.GetMachineObject(robotChild, ParameterFragment.ReducedValuesOnly).ToModelObject<IPalDriveLinear>();
							}
							else if (robotChild.DescriptionName.Equals("DriveXDescription"))
							{
								driveX = dataService.GetMachineObject(robotChild, ParameterFragment.ReducedValuesOnly).ToModelObject<IPalDriveLinear>();
							}
							else if (robotChild.DescriptionName.Equals("DriveYDescription"))
							{
								driveY = dataService.GetMachineObject(robotChild, ParameterFragment.ReducedValuesOnly).ToModelObject<IPalDriveLinear>();
							}
							else if (robotChild.DescriptionName.Equals("DriveZDescription"))
							{
								driveZ = dataService.GetMachineObject(robotChild, ParameterFragment.ReducedValuesOnly).ToModelObject<IPalDriveLinear>();
							}
							else if (robotChild.DescriptionName.Equals("ToolControlDescription"))
							{
								// Reset before the search, so a tool control with no tool-capable
								// child leaves MountedTool null.
								MountedTool = null;
								toolControl = dataService.GetMachineObject(robotChild, ParameterFragment.ReducedValuesWithoutPinAssignment).ToModelObject<ToolControl>();

								if (toolControl != null)
								{
									foreach (var child in toolControl.Children)
									{
										// The first child whose description has the ITool
										// capability becomes the mounted tool, and the break stops
										// the search there.
										var description = dataService.GetMachineObjectDescription(child.DescriptionName);
										if (description != null &&
											description.HasCapability("ITool"))
										{
											MountedTool = dataService.GetMachineObject(child, ParameterFragment.Minimal);
											break;
										}
									}
								}
							}
						}

						IsValid = true;
					}
				}
			}
			catch (PalException exception)
			{
				// Only PalException is caught here. Any other exception leaves the method with
				// IsValid still false.
				logger.ErrorException("Could not reload robotArm model. ", exception);
				IsValid = false;
			}
		}

		public override void RetrieveAxesLimits()
		{
			
			// An invalid model returns before the lists are cleared, so they keep their earlier
			// contents, or stay empty.
			if (!IsValid)
			{
				return;
			}

			try
			{
				// Both lists are cleared so the re-added entries start again at index 0.
				lowerAxisLimits.Clear();
				upperAxisLimits.Clear();
				// If a drive model does not resolve, its entry is skipped, and the limits then fall
				// back to the defaults so that the three-entry indexing stays aligned.
				var driveModel = dataService.GetMachineObject(driveX.GetReference(), ParameterFragment.Minimal).ToModelObject<IPalDriveLinear>();

				if (driveModel != null)
				{
					upperAxisLimits.Add(driveModel.UpperAxisLimit.QuantityValue);
					lowerAxisLimits.Add(driveModel.LowerAxisLimit.QuantityValue);
				}

				driveModel = dataService.GetMachineObject(driveY.GetReference(), ParameterFragment.Minimal).ToModelObject<IPalDriveLinear>();
				if (driveModel != null)
				{
					upperAxisLimits.Add(driveModel.UpperAxisLimit.QuantityValue);
					lowerAxisLimits.Add(driveModel.LowerAxisLimit.QuantityValue);
				}

				driveModel = dataService.GetMachineObject(driveZ.GetReference(), ParameterFragment.Minimal).ToModelObject<IPalDriveLinear>();
				if (driveModel != null)
				{
					upperAxisLimits.Add(driveModel.UpperAxisLimit.QuantityValue);
					lowerAxisLimits.Add(driveModel.LowerAxisLimit.QuantityValue);
				}

				if (upperAxisLimits.Count < 3 || lowerAxisLimits.Count < 3)
				{
					SetDefaultAxesLimits();
				}
			}
			catch(PalException e)
			{
				logger.ErrorException("Couold not retrieve axis limits. ", e);
				// A data-service failure also falls back to the defaults, so the X/Y/Z indexing
				// stays usable.
				SetDefaultAxesLimits();
			}
		}

		protected override IToolControl ToolControl
		{
			get { return toolControl; }
		}

		/// <summary>
		/// Lower limits are 0 m on every axis. Upper limits are 1.5 m for X and 1.0 m for Y and Z.
		/// </summary>
		protected override void SetDefaultAxesLimits()
		{
			lowerAxisLimits.Clear();
			lowerAxisLimits.Add(new Quantity(0.0, "m"));
			lowerAxisLimits.Add(new Quantity(0.0, "m"));
			lowerAxisLimits.Add(new Quantity(0.0, "m"));
			upperAxisLimits.Clear();
			upperAxisLimits.Add(new Quantity(1.5, "m"));
			upperAxisLimits.Add(new Quantity(1.0, "m"));
			upperAxisLimits.Add(new Quantity(1.0, "m"));
		}

		/// <summary>
		/// A drive that does not resolve keeps its previous flags. A PalException, or an invalid
		/// model, resets all four axes to false.
		/// </summary>
		public override void RetrieveCalibrationAndHomingFlags()
		{
			if (IsValid)
			{
				try
				{
					var driveModel = dataService.GetMachineObject(driveX.GetReference(),ParameterFragment.Minimal).ToModelObject<IPalDriveLinear>();
					if (driveModel != null)
					{
						isCalibrated[0] = IsDriveCalibrated(driveModel);
						isHomed[0] = IsDriveHomed(driveModel);
					}

					driveModel = dataService.GetMachineObject(driveY.GetReference(), ParameterFragment.Minimal).ToModelObject<IPalDriveLinear>();
					if (driveModel != null)
					{
						isCalibrated[1] = IsDriveCalibrated(driveModel);
						isHomed[1] = IsDriveHomed(driveModel);
					}

					driveModel = dataService.GetMachineObject(driveZ.GetReference(), ParameterFragment.Minimal).ToModelObject<IPalDriveLinear>();
					if (driveModel != null)
					{
						isCalibrated[2] = IsDriveCalibrated(driveModel);
						isHomed[2] = IsDriveHomed(driveModel);
					}

					driveModel = dataService.GetMachineObject(driveV.GetReference(), ParameterFragment.Minimal).ToModelObject<IPalDriveLinear>();
					if (driveModel != null)
					{
						isCalibrated[3] = IsDriveCalibrated(driveModel);
						isHomed[3] = IsDriveHomed(driveModel);
					}
				}
				catch (PalException e)
				{
					logger.ErrorException("Could not retrieve calibration flags. ", e);
					isCalibrated[0] = false;
					isCalibrated[1] = false;
					isCalibrated[2] = false;
					isCalibrated[3] = false;

					isHomed[0] = false;
					isHomed[1] = false;
					isHomed[2] = false;
					isHomed[3] = false;
				}
			}
			else
			{
				isCalibrated[0] = false;
				isCalibrated[1] = false;
				isCalibrated[2] = false;
				isCalibrated[3] = false;

				isHomed[0] = false;
				isHomed[1] = false;
				isHomed[2] = false;
				isHomed[3] = false;
			}
		}

		
		/// <summary>
		/// Requires all four X, Y, Z and V flags. For example, X, Y and Z calibrated but V not
		/// gives false.
		/// </summary>
		public override bool IsRobotArmCalibrated
		{
			get { return isCalibrated.All(x => x); }
		}

		public override bool IsRobotArmHomed
		{
			get { return isHomed.All(x => x); }
		}

		public override bool IsToolAnyhowMounted
		{
			get
			{
				// Every read triggers Reload, so reading this property re-queries the data service
				// and may change IsValid and MountedTool.
				Reload();
				// True when a tool is present or present but unidentified. Both nullable flags
				// must carry a value, so one null flag gives false even if the other is true.
				return toolControl != null && toolControl.ToolPresent.HasValue && toolControl.ToolNotIdentified.HasValue && (toolControl.ToolPresent.Value || toolControl.ToolNotIdentified.Value);
			}
		}

		/// <summary>
		/// The ArgumentNullException is not a PalException, so it passes the catch unlogged. A
		/// PalException is logged and rethrown.
		/// </summary>
		public override void SetCalibrationFlag(IMachineObjectData axis, bool value)
		{
			try
			{
				if (axis == null)
				{
					throw new ArgumentNullException("axis");
				}

				// Only the stored machine object changes here. The in-memory isCalibrated array
				// reflects the new value after the next RetrieveCalibrationAndHomingFlags.
				var updateAxis = axis.CreateUpdateObject();
				updateAxis.SetValue("IsCalibrated", value);
				dataService.SaveMachineObject(updateAxis);
			}
			catch (PalException exception)
			{
				logger.ErrorException("Error while saving calibration flag: ", exception);
				throw;
			}
		}

		/// <summary>
		/// Writes the ToolEepromAccess value through an update object. With no tool control loaded,
		/// it marks the model invalid instead of saving.
		/// </summary>
		public void SetToolAccessFlag(bool value)
		{
			try
			{
				if (toolControl != null)
				{
					var updateToolControl = ((IMachineObjectData)toolControl.CreateUpdateObject()).ToModelObject<IToolControl>();
					updateToolControl.ToolEepromAccess.Value = value;
					dataService.SaveMachineObject((IMachineObjectData)updateToolControl);
				}
				else
				{
					IsValid = false;
				}

			}
			catch (PalException exception)
			{
				logger.ErrorException("Error while saving calibration flag: ", exception);
				throw;
			}
		}

		public override bool NeedsParkstationToCalibrateDrives { get { return true; } }

		/// <summary>
		/// Clears X, Y, Z and V in that order and leaves W untouched. Because SetCalibrationFlag
		/// rethrows, a failed save stops the remaining axes.
		/// </summary>
		public override void ClearCalibrationFlags()
		{
			SetCalibrationFlag(GetAxis(RobotAxis.X), false);
			SetCalibrationFlag(GetAxis(RobotAxis.Y), false);
			SetCalibrationFlag(GetAxis(RobotAxis.Z), false);
			SetCalibrationFlag(GetAxis(RobotAxis.V), false);
		}
	
		#endregion
	#endregion
	}
}
