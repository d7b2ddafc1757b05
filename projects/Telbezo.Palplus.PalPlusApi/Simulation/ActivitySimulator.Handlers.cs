/*
 * Simulates the effects of robot activities on a simulated machine: each activity name maps to a
 * handler that reads the run's parameters, changes object values in the machine model and the
 * per-arm state, and adds to the run's nominal duration. Handlers sit in a dictionary that is
 * built once, on first use. Many names share one handler, or share a lambda that chooses which
 * parameter names to read. Arm state (location, penetration, attached object), vial homes, cap
 * states and timers are shared between runs and are read or written under stateLock, while object
 * values go through Set, SetSI, AddValue and AddCount. Most moves first take the needle out of any
 * object, and timers count in simulated time built from DateTime.Now, virtualOffset and each run's
 * NominalDuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi.Offline;

namespace Telbezo.Palplus.PalPlusApi.Simulation
{
	/// <summary>
	/// The effects of the activities on the simulated robot.
	/// </summary>
	internal sealed partial class ActivitySimulator
	{
		/// <summary>
		/// Applies the effect of an activity; returns the value of its "ReturnValue" output, null if it has none.
		/// </summary>
		private delegate object ActivityHandler(ActivityRun run);

		/// <summary>
		/// Tolerance for volume and depth comparisons, so double rounding does not trip the checks;
		/// e.g. dispensing 1e-13 more than the content still passes.
		/// </summary>
		private const double Epsilon = 1e-12;

		/// <summary>
		/// A tool counts as a liquid tool when it has any one of these capabilities; the aspirate,
		/// dispense, empty, filling-stroke and clean handlers require one, and Inject dispenses
		/// only when the tool has one.
		/// </summary>
		private static readonly string[] toolCapabilitiesForLiquids = { "IToolFluid", "IToolLiquid", "IToolNeedle", "IToolGas", "IToolDilutor", "IToolPipette", "IToolLc", "IToolLcP", "IToolItex" };
		/// <summary>
		/// Grab and the generic gripper adapter handlers require a mounted tool with one of these
		/// capabilities.
		/// </summary>
		private static readonly string[] gripperCapabilities = { "IToolGripper", "IToolGLSGripper", "IToolGSTGripper", "IToolGenericGripper" };
		/// <summary>
		/// Inject accepts a target that has one of these capabilities or whose description name
		/// contains Injector.
		/// </summary>
		private static readonly string[] injectorCapabilities = { "IInjector", "ILcInjectorValve", "ILinerInjector", "IConstForceInjector" };
		/// <summary>
		/// CleanSyringe accepts a wash source that has one of these capabilities or whose
		/// description name contains Wash.
		/// </summary>
		private static readonly string[] washCapabilities = { "IWashSource", "IWashStation", "IWashLiner", "IFastWashStation", "ILargeVolumeWashStation", "ILcMsWashStation" };
		/// <summary>
		/// ExecuteGeneric never moves the arm for names with these prefixes; it tests them only
		/// after the Home, Calibrate, Reset and setting prefixes, so a name starting with Set never
		/// reaches this list.
		/// </summary>
		private static readonly string[] readOnlyPrefixes = { "Get", "Is", "Check", "Read", "Validate", "Detect", "Log", "Test", "Run", "Scan", "Beep", "PlayMelody" };

		/// <summary>
		/// Null until Handlers is first read.
		/// </summary>
		private Dictionary<string, ActivityHandler> handlers;

		private Dictionary<string, ActivityHandler> Handlers
		{
			// Built on first access and then reused for every run of this simulator.
			get { return handlers ?? (handlers = CreateHandlers()); }
		}

		private Dictionary<string, ActivityHandler> CreateHandlers()
		{
			// The ordinal comparer matches case-sensitively, so a key must equal the activity name
			// exactly.
			var h = new Dictionary<string, ActivityHandler>(StringComparer.Ordinal);

			// Moves of the robot arm
			h["MoveToObject"] = r => MoveToTarget(r, r.RequireRef("Target"), r.Int("Index", 0), Vector.Zero);
			// Each offset is added to the taught position of the target, and a missing offset
			// counts as 0.
			h["ApproachObject"] = r => MoveToTarget(r, r.RequireRef("Target"), r.Int("Index", 0), new Vector(r.SI("OffsetX") ?? 0, r.SI("OffsetY") ?? 0, r.SI("OffsetZ") ?? 0));
			h["MoveAbsolute"] = MoveAbsolute;
			h["MoveRelative"] = MoveRelative;
			// MoveToPosition shares MoveRelative, so it reads MovementX/Y/Z and the optional
			// ReferencePoint.
			h["MoveToPosition"] = MoveRelative;
			h["Move"] = MoveToVector;
			// Moves like Move and then returns the head position it reached as the result.
			h["ObstacleAvoidanceTest"] = r =>
			{
				MoveToVector(r);
				return HeadPosition(r.RequireArm());
			};
			// The plain moves home only travel; the Home and Reset variants also mark every Drive
			// child of the arm as homed.
			h["MoveToHome"] = r => MoveHome(r, ArmFor(r), false);
			h["MoveToHomeUtility"] = r => MoveHome(r, ArmFor(r), false);
			h["HomeRobotArm"] = r => MoveHome(r, ArmFor(r), true);
			h["HomeRobotArmUtility"] = r => MoveHome(r, ArmFor(r), true);
			h["ResetRobotArm"] = r => MoveHome(r, ArmFor(r), true);
			h["MoveToMinRetrHeight"] = MoveToMinRetractHeight;
			h["LeaveObject"] = LeaveObject;
			h["LeaveTeachPosition"] = LeaveObject;
			h["LeaveDeCapper"] = LeaveObject;
			// Both utilities need the named position taught on the arm itself; otherwise
			// MoveToArmPosition fails.
			h["MoveToEjectPositionUtility"] = r => MoveToArmPosition(r, "EjectPosition");
			h["ShutdownRobotUtility"] = r => MoveToArmPosition(r, "ShutdownPosition");
			h["MoveToStandbyInjectPosition"] = r => MoveToTarget(r, r.RequireRef("machineObject"), 0, Vector.Zero);
			h["MoveToActiveLoadPosition"] = r => MoveToTarget(r, r.RequireRef("machineObject"), 0, Vector.Zero);
			h["MoveToNextSlotTeachPosition"] = r => MoveToTarget(r, r.RequireRef("Target"), 0, Vector.Zero);
			h["CheckTeachPosition"] = CheckTeachPosition;
			h["CheckVialPositions"] = r => MoveToTarget(r, r.RequireRef("Target"), 0, Vector.Zero);
			h["CheckPenetrationPositionUtility"] = r => MoveToTarget(r, r.RequireRef("machineObject"), 0, Vector.Zero);
			// A positive Z offset is higher, because penetration lowers Z, so this stops Distance
			// above the target.
			h["RetractNeedleGuideAboveTeachTarget"] = r => MoveToTarget(r, r.RequireRef("Target"), 0, new Vector(0, 0, r.SI("Distance") ?? 0));

			// Needle in and out of objects
			h["PenetrateObject"] = r => Penetrate(r, r.RequireRef("Target"), r.Int("Index", 0), r.SI("Depth"));
			// A null depth makes Penetrate use the object's default depth, so bottom sense and
			// constant force act as a plain default penetration.
			h["PenetrateWithBottomSense"] = r => Penetrate(r, r.RequireRef("Target"), r.Int("Index", 0), null);
			h["PenetrateWithConstForce"] = r => Penetrate(r, r.RequireRef("Target"), r.Int("Index", 0), null);
			h["PenetrateObjectWithToolAdapter"] = r => Penetrate(r, r.RequireRef("Target"), 0, null);
			h["PushObject"] = r => Penetrate(r, r.RequireRef("Target"), r.Int("Index", 0), null);
			// Time parameter durations are added before the penetration, and the needle is still
			// in the vial when the handler returns.
			h["PurgeVial"] = r =>
			{
				r.AddDurationsOfTimeParameters();
				return Penetrate(r, r.RequireRef("Target"), 0, r.SI("PenetrationDepth"));
			};
			h["ApplyPressure"] = r =>
			{
				r.AddDurationsOfTimeParameters();
				return Penetrate(r, r.RequireRef("Target"), 0, r.SI("PenetrationDepth"));
			};
			h["StartSpmeAdsorb"] = r => Penetrate(r, r.RequireRef("Target"), r.Int("Index", 0), r.SI("FiberPenetrationDepth"));
			h["StartSpmeDesorb"] = r => Penetrate(r, r.RequireRef("Target"), 0, r.SI("FiberPenetrationDepth"));
			// Penetrates and withdraws again; the result is true whenever a tool is mounted on the
			// arm.
			h["SpmeCheckFiberExposure"] = r =>
			{
				Penetrate(r, r.RequireRef("Target"), r.Int("Index", 0), r.SI("FiberPenetrationDepth"));
				ClearPenetration(r.RequireArm());
				return MountedToolOf(r.RequireArm()) != null;
			};
			h["PulsedSpmeConditioning"] = r =>
			{
				r.AddDurationsOfTimeParameters();
				return Penetrate(r, r.RequireRef("Target"), 0, r.SI("FiberPenetrationDepth"));
			};
			// All four share Depenetrate's check that the needle is in some object.
			h["Depenetrate"] = Depenetrate;
			h["StopSpmeAdsorb"] = Depenetrate;
			h["StopSpmeDesorb"] = Depenetrate;
			h["StopSpmeInject"] = Depenetrate;

			// Liquid handling with the syringe
			h["AspirateSyringe"] = r => Aspirate(r, true);
			h["AspirateTip"] = r => Aspirate(r, true);
			// Penetrates first, so the following Aspirate always finds a penetrated object.
			h["AspirateTipWithLiquidClass"] = r =>
			{
				Penetrate(r, r.RequireRef("Target"), r.Int("Index", 0), null);
				return Aspirate(r, true);
			};
			// Air gaps and prefills take no liquid from any vial, so they work without
			// penetration, yet they still add the volume to the syringe content.
			h["AirgapTip"] = r => Aspirate(r, false);
			h["PreFillSyringe"] = r => Aspirate(r, false);
			h["DispenseSyringe"] = Dispense;
			h["DispenseTip"] = Dispense;
			h["DispenseTipWithLiquidClass"] = r =>
			{
				Penetrate(r, r.RequireRef("Target"), r.Int("Index", 0), null);
				return Dispense(r);
			};
			// Each of the three empties the whole syringe into the penetrated object, if there is
			// one.
			h["EmptySyringe"] = EmptySyringe;
			h["EmptyTip"] = EmptySyringe;
			h["ResetSyringe"] = EmptySyringe;
			h["FillingStrokes"] = FillingStrokes;
			h["CleanSyringe"] = CleanSyringe;
			h["CleanInjector"] = CleanInjector;
			h["InjectSampleGC"] = Inject;
			h["FastInjectSampleGC"] = Inject;
			h["MultiStageInjectSampleGc"] = Inject;
			h["InjectSampleLC"] = Inject;
			// StartSpmeInject shares Inject, but Inject skips the final withdrawal for that name,
			// so the needle stays in until StopSpmeInject.
			h["StartSpmeInject"] = Inject;

			// Tools
			h["ParkTool"] = r => ParkTool(r, r.Ref("Slot"));
			h["UnmountTool"] = r => ParkTool(r, r.Ref("ParkSlot"));
			// SlotIn yields null unless machineObject is a park slot, and ParkTool then falls back
			// to SlotFor.
			h["ParkToolUtility"] = r => ParkTool(r, SlotIn(r.Ref("machineObject")));
			h["PickTool"] = r => PickTool(r, r.RequireRef("Slot"), null);
			// When a Tool is given, PickTool ignores the slot's content and mounts that tool.
			h["MountTool"] = r => PickTool(r, r.Ref("ParkSlot"), r.Ref("Tool"));
			h["PickToolUtility"] = r => ChangeTool(r, ToolIn(r.RequireRef("machineObject")));
			h["ChangeTool"] = r => ChangeTool(r, r.RequireRef("Tool"));
			// Without a Tool, the mounted tool is parked in the slot SlotFor picks; with one, the
			// tools are changed.
			h["ChangeToolUtility"] = r => r.Ref("Tool") == null ? ParkTool(r, null) : ChangeTool(r, r.Ref("Tool"));
			h["SelectToolUtility"] = r => ChangeTool(r, ToolIn(r.RequireRef("machineObject")));
			h["MountManuallyTool"] = MountManually;
			h["UnmountManuallyTool"] = UnmountManually;

			// Vials and other transported objects
			h["TransportVial"] = TransportVial;
			h["TransportVialHome"] = TransportVialHome;
			h["DisposeVial"] = DisposeVial;
			h["VortexVial"] = VortexVial;
			h["SetVolatilePosition"] = SetVolatilePosition;
			h["ResetVolatileObjects"] = ResetVolatileObjects;
			h["ReadBarcode"] = ReadBarcode;
			h["GetActualVolume"] = GetActualVolume;
			h["SetActualVolume"] = r => SetActualVolume(r, r.RequireRef("Target"));
			h["DefineLiquidContainerUtility"] = r => SetActualVolume(r, r.RequireRef("machineObject"));
			h["DecapObject"] = r => SetCapped(r, r.RequireRef("Target"), false);
			h["UnscrewCap"] = r => SetCapped(r, r.RequireRef("Target"), false);
			h["CapObject"] = r => SetCapped(r, r.RequireRef("Target"), true);
			// ScrewCap works on the object the arm holds; AttachedOf gives null when the arm holds
			// nothing, and SetCapped then fails.
			h["ScrewCap"] = r => SetCapped(r, AttachedOf(r), true);
			// The result is true for a vial whose cap state was never recorded.
			h["GLSIsLinerCapped"] = r => IsCapped(r.RequireRef("Target"));
			// All gripper variants share one Grab and one Release handler.
			foreach (var grab in new[] { "GrabObject", "GLSGrabObject", "GSTGrabObject", "GenericGripperGrabObject" })
			{
				h[grab] = Grab;
			}
			foreach (var release in new[] { "ReleaseObject", "GLSReleaseObject", "GSTReleaseObject", "GenericGripperReleaseObject" })
			{
				h[release] = Release;
			}
			// State defaults to true, so a run without State attaches the target.
			h["SetAttachmentState"] = r => SetAttachment(r, r.RequireRef("Target"), r.Bool("State", true));
			h["SetToolState"] = r => SetAttachment(r, r.RequireRef("Attachable"), r.Bool("AttachmentState", true));
			h["DetectObject"] = DetectObject;
			// Returns the target's position, or the head position when the target has no taught
			// position.
			h["DetectObjectContainer"] = r =>
			{
				DetectObject(r);
				return ObjectPosition(r.RequireRef("Target"), r.RequireArm()) ?? HeadPosition(r.RequireArm());
			};

			// Temperatures
			h["SetTemperature"] = SetTemperature;
			h["SetStandbyTemperature"] = SetStandbyTemperature;
			h["SetStandbyTemperatureUtility"] = r =>
			{
				// Applies the standby temperature already stored on the object, not a value from
				// the run; without one it fails before anything changes.
				var target = r.RequireRef("machineObject");
				var standby = GetSI(target, "StandbyTemperature");
				if (!standby.HasValue)
				{
					throw Error(PalError.General_SetTemperature_NotReady, "{0} has no standby temperature.", target.Name);
				}
				SetSI(target, "TemperatureSetpoint", standby.Value);
				RampTemperature(r, target, standby.Value);
				r.PrimaryTarget = target;
				return null;
			};
			h["SwitchOffHeater"] = r => SwitchOffHeater(r, r.RequireRef("Target"));
			h["StartTemperatureControl"] = StartTemperatureControl;
			// Switches off every object that has a TemperatureSetpoint parameter, each ramping to
			// the clamped ambient temperature.
			h["ResetTemperatureControl"] = r =>
			{
				foreach (var device in TemperatureDevices())
				{
					SwitchOffHeater(r, device);
				}
				return null;
			};
			h["ValidateTemperatureControl"] = ValidateTemperatureControl;
			h["CalibrateTemperature"] = CalibrateTemperature;
			h["ResetToFactoryTemperatureCalibration"] = r => ResetTemperatureCalibration(r, r.RequireRef("Target"));
			h["ResetToFactoryTemperatureCalibrationUtility"] = r => ResetTemperatureCalibration(r, r.RequireRef("machineObject"));
			h["SetCalibrationTemperature"] = SetCalibrationTemperature;
			h["GetCentrifugeRotorTemperature"] = r =>
			{
				// Uses the first object with ICentrifuge; a machine without one gets null as the
				// result.
				var centrifuge = machine.Objects.FirstOrDefault(o => machine.HasCapability(o, "ICentrifuge"));
				r.PrimaryTarget = centrifuge;
				return centrifuge == null ? null : new SIValue(GetSI(centrifuge, "ActualTemperature") ?? 0);
			};
			foreach (var start in new[] { "StartCentrifuge8x2mLUtility", "StartCentrifuge6x10mLUtility", "StartCentrifugeCombiUtility" })
			{
				// A run spins the rotor at the speed for the time: one more cycle on the counters, speed x time revolutions.
				h[start] = r =>
				{
					// Worked example: Speed 50 and Time 120 add 6000 to TotalRotorRevolutionCount
					// and 1 to each of the three cycle counters; missing values count as 0, and
					// the product is rounded.
					var centrifuge = r.RequireRef("machineObject");
					r.PrimaryTarget = centrifuge;
					r.AddDurationsOfTimeParameters();
					var revolutions = (r.SI("Speed") ?? 0) * (r.SI("Time") ?? 0);
					var values = new Dictionary<string, object>();
					foreach (var counter in new[] { "RotorCentrifugationCycleCount", "BeltCentrifugationCycleCount", "TotalCentrifugationCycleCount" })
					{
						AddCount(values, centrifuge, counter, 1);
					}
					AddCount(values, centrifuge, "TotalRotorRevolutionCount", (int)Math.Round(revolutions));
					// All four counters are written in one Set call.
					Set(centrifuge, values);
					return null;
				};
			}

			// Agitators, stirrers and other devices
			h["SetAgitator"] = r =>
			{
				// Since the name starts with Set, ExecuteGeneric stores every passed parameter on
				// the first non-arm object, Speed among them, which resuming later needs; State
				// true then starts the timer numbered Timer.
				ExecuteGeneric(r);
				if (r.Bool("State", false))
				{
					StartTimer(r, r.Int("Timer", 0));
				}
				return null;
			};
			// Pausing and resuming only switch State, and resuming fails for a device that has no
			// Speed device state.
			h["PauseAgitator"] = r => SetRunning(r, r.RequireRef("Agitator"), false);
			h["ResumeAgitator"] = r => SetRunning(r, r.RequireRef("Agitator"), true);
			h["PauseStirrer"] = r => SetRunning(r, r.RequireRef("Stirrer"), false);
			h["ResumeStirrer"] = r => SetRunning(r, r.RequireRef("Stirrer"), true);
			h["PauseRotator"] = r => SetRunning(r, r.RequireRef("Target"), false);
			h["ResumeRotator"] = r => SetRunning(r, r.RequireRef("Target"), true);
			h["MoveStepperAbsolute"] = r => MoveDevice(r, r.RequireRef("Target"), "Position", false);
			h["MoveStepperRelative"] = r => MoveDevice(r, r.RequireRef("Target"), "Position", true);
			h["MoveValveDrive"] = r => MoveDevice(r, r.RequireRef("Target"), "Position", false);
			// The result is the stored ActualPosition, 0 if unset; IsStepperMoving always answers
			// false, because MoveDevice completes at once.
			h["GetStepperPosition"] = r =>
			{
				r.PrimaryTarget = r.RequireRef("Target");
				return new SIValue(GetSI(r.PrimaryTarget, "ActualPosition") ?? 0);
			};
			h["IsStepperMoving"] = r =>
			{
				r.PrimaryTarget = r.RequireRef("Target");
				return false;
			};
			h["GenericGripperMoveAdapterAbsolute"] = r => MoveAdapter(r, r.SI("AbsDistance") ?? 0, false);
			h["GenericGripperMoveAdapterRelative"] = r => MoveAdapter(r, r.SI("RelDistance") ?? 0, true);
			// Reads AdapterDistance from the device state, 0.0 when it was never set.
			h["GenericGripperGetAdapterDistance"] = r => new SIValue(Convert.ToDouble(DeviceState(r.RequireTool(gripperCapabilities), "AdapterDistance") ?? 0.0));
			// Index defaults to 1, so the voltage goes to PwmOut1 unless another output is named.
			h["SetPwmOutput"] = r =>
			{
				var target = r.RequireRef("Target");
				r.PrimaryTarget = target;
				Set(target, "PwmOut" + r.Int("Index", 1), r.SI("Voltage") ?? 0);
				return null;
			};
			h["GetPwmOutputActualCurrent"] = r =>
			{
				var target = r.RequireRef("Target");
				r.PrimaryTarget = target;
				return new SIValue(GetSI(target, "PwmAV" + r.Int("Index", 1)) ?? 0);
			};
			h["SetParameter"] = SetParameter;
			// ChangeDilutorSyringe drives the plunger to the end of its stroke; HomeDilutorPlunger
			// drives it to 0 and marks it homed.
			h["ChangeDilutorSyringe"] = r => MoveDilutorPlunger(r, r.RequireRef("Dilutor"), true);
			h["HomeDilutorPlunger"] = r => MoveDilutorPlunger(r, r.RequireRef("machineObject"), false);
			h["MoveDrawer"] = r =>
			{
				var drawer = r.RequireRef("StackDrawer");
				r.PrimaryTarget = drawer;
				// The requested state is kept both as device state and as the State parameter.
				SetDeviceState(drawer, "State", r.Str("RequestedState"));
				Set(drawer, "State", r.Str("RequestedState"));
				return null;
			};

			// Homing, calibration, reset
			h["HomeXAxis"] = r => HomeAxes(r, RobotAxis.X);
			// X and Y homing travels the arm; the other axes only reset the drive, see HomeAxes.
			h["HomeYAxis"] = r => HomeAxes(r, RobotAxis.Y);
			h["HomeZAxis"] = r => HomeAxes(r, RobotAxis.Z);
			h["HomeNeedleGuide"] = r => HomeAxes(r, RobotAxis.V);
			h["HomePlunger"] = r => HomeAxes(r, RobotAxis.W);
			h["ReferencePlunger"] = r => HomeAxes(r, RobotAxis.W);
			h["CalibrateAxes"] = CalibrateAxes;
			// Calibrates the V axis drive and returns its encoder index position.
			h["CalibrateCoupling"] = r => EncoderIndexOf(r, RobotAxis.V);
			h["CalibrateHallSensor"] = CalibrateHallSensor;
			h["CalibrateDeCapper"] = r =>
			{
				// The decapper is calibrated for the arm that ran the calibration at its position.
				var decapper = r.RequireRef("Target");
				// The arm first moves to the decapper, and then the arm itself is stored under the
				// parameter for its side.
				var arm = r.RequireArm();
				MoveToTarget(r, decapper, 0, Vector.Zero);
				Set(decapper, ResourceOf(arm) == RobotResources.Right ? "CalibratedRobotArmRight" : "CalibratedRobotArmLeft", arm);
				r.PrimaryTarget = decapper;
				return null;
			};
			h["RightArmSetupReferencePosition"] = r =>
			{
				// The right arm stands at the reference point in its own X frame (homed to 0, counting negative): that
				// head position is its reference; from then on its X counts in the left arm's frame (the head reads the
				// X of the left reference there, the exchange position moves along), as resetting its reference undoes.
				var arm = r.RequireArm();
				// First() throws when the machine has no IReferencePoint; e.g. a TeachingReference
				// X of 0.5 and a head X of -0.2 give a shift of 0.7, so X is set to 0.5 and an
				// eject X of -0.1 becomes 0.6.
				var point = machine.FindAll(MachineObjectReference.FromCapability("IReferencePoint"), true).First();
				var head = HeadPosition(arm);
				var shift = ((Vector)point.GetValue("TeachingReference")).X - head.X;
				var eject = (Vector)arm.GetValue("EjectPosition");
				Set(point, "TeachingReferenceRightArm", head);
				SetAxis(arm, RobotAxis.X, head.X + shift);
				Set(arm, "EjectPosition", Millimetres(eject.X + shift, eject.Y, eject.Z));
				r.PrimaryTarget = point;
				return null;
			};
			h["CalibratePlunger"] = CalibratePlunger;
			h["CheckPlunger"] = r => r.RequireTool() != null;
			h["CheckMagnetAdapterMounted"] = r =>
			{
				var tool = MountedToolOf(r.RequireArm());
				// A mounted tool counts as a magnet adapter when its description name contains
				// Magnet.
				return tool != null && tool.DescriptionName.Contains("Magnet");
			};
			h["Reset"] = ResetArm;
			h["ResetAfterSample"] = ResetArm;
			h["ResetModules"] = r =>
			{
				// Clears the device errors of every object in the machine.
				ClearDeviceErrors(machine.Objects);
				return null;
			};
			h["ResetArmDependentObjects"] = r =>
			{
				ClearDeviceErrors(SubtreeOf(r.RequireArm()));
				return null;
			};
			h["ResetArmIndependentObjects"] = r =>
			{
				// Collects the IDs of every object under any robot arm, arms included, so only
				// objects outside all arms are cleared.
				var armObjects = new HashSet<Guid>(machine.Objects.Where(o => machine.HasCapability(o, ParametersNames.IRobotArm)).SelectMany(SubtreeOf).Select(o => o.ObjectId));
				ClearDeviceErrors(machine.Objects.Where(o => !armObjects.Contains(o.ObjectId)));
				return null;
			};
			h["ResetCouplingCountersUtility"] = ResetCouplingCounters;

			// Signals, timers and waiting
			h["SetSignal"] = r => SetSignal(r, r.RequireRef("Signal"), r.Int("Mode", 0));
			// The utility always pulses, since mode 0 falls to SetSignal's default case.
			h["SetSignalUtility"] = r => SetSignal(r, r.RequireRef("machineObject"), 0);
			h["SetScheduledSignal"] = SetScheduledSignal;
			h["GetSignalState"] = r => SignalState(r, r.RequireRef("Signal"));
			h["GetAnalogSignalValue"] = r =>
			{
				r.PrimaryTarget = r.RequireRef("Signal");
				return new SIValue(GetSI(r.PrimaryTarget, "Voltage") ?? 0);
			};
			h["GetAnalogSignalADCValue"] = r =>
			{
				r.PrimaryTarget = r.RequireRef("Signal");
				// The ADC value is truncated to an int, and is 0 when unset.
				return (int)(GetSI(r.PrimaryTarget, "ADCValue") ?? 0);
			};
			h["WaitForSyncSignal"] = WaitForSignal;
			h["StartTimer"] = r => StartTimer(r, r.Int("Timer", 0));
			// StartPurgeSyringe only starts its timer.
			h["StartPurgeSyringe"] = r => StartTimer(r, r.Int("Timer", 0));
			h["WaitForTimer"] = WaitForTimer;
			h["Wait"] = r =>
			{
				// Adds Time to the nominal duration; nothing else changes.
				r.NominalDuration += r.SI("Time") ?? 0;
				return null;
			};

			// Positions
			h["GetAxisPosition"] = r =>
			{
				// Axis defaults to X. Any value outside X to W fails, and axes past Z also need a
				// drive on the arm, all checked before reading.
				var axis = r.Int("Axis", (int)RobotAxis.X);
				if (axis < (int)RobotAxis.X || axis > (int)RobotAxis.W || (axis > (int)RobotAxis.Z && DriveOf(r.RequireArm(), (RobotAxis)axis) == null))
				{
					throw Error(PalError.PreconditionViolated_RuntimeChk_ParamOutOfRange, "The robot arm {0} has no axis {1}.", r.RequireArm().Name, axis);
				}
				return new SIValue(AxisPosition(r.RequireArm(), (RobotAxis)axis, RobotPart.Head));
			};
			// Part defaults to the head.
			h["GetArmPosition"] = r => PartPosition(r.RequireArm(), (RobotPart)r.Int("Part", (int)RobotPart.Head));
			h["GetObjectPosition"] = GetObjectPosition;
			return h;
		}

		#region Generic activities

		/// <summary>
		/// Executes an activity without a specific simulation by the kind its name tells: a utility runs the
		/// activity it is the utility of, homing homes its objects, a calibration calibrates them, a reset clears
		/// their errors, a setting copies the activity's values into the parameters of the same name of its object;
		/// reading activities leave the machine as it is, others move the arm to the object they work on.
		/// </summary>
		private object ExecuteGeneric(ActivityRun run)
		{
			var name = run.Name;
			// Time parameter durations are added for every generic activity, whichever branch
			// follows.
			run.AddDurationsOfTimeParameters();
			// Arms are left out, so the first referenced non-arm object becomes the primary
			// target, and it is the object the setting and moving branches work on.
			var targets = run.AllRefs().Where(t => !machine.HasCapability(t, ParametersNames.IRobotArm)).ToList();
			run.PrimaryTarget = targets.FirstOrDefault();
			// The prefixes are tested in this order and the first match returns; homing marks
			// every referenced object homed at position 0.
			if (name.StartsWith("Home", StringComparison.Ordinal))
			{
				foreach (var target in targets)
				{
					var values = new Dictionary<string, object>();
					AddValue(values, target, "IsHomed", true);
					AddSI(values, target, "ActualPosition", 0);
					Set(target, values);
				}
				return null;
			}
			if (name.StartsWith("Calibrate", StringComparison.Ordinal))
			{
				foreach (var target in targets)
				{
					Set(target, "IsCalibrated", true);
				}
				return null;
			}
			if (name.StartsWith("Reset", StringComparison.Ordinal))
			{
				foreach (var target in targets)
				{
					var values = new Dictionary<string, object>();
					AddValue(values, target, "DeviceError", 0);
					// A counter is reset when it is an int parameter ending in Count, does not
					// start with Max, and its name minus Count appears in the activity name; e.g.
					// a name containing Strokes resets StrokesCount.
					foreach (var counter in target.MachineObjectDescription.ParameterDescriptions.Where(d => d.ValueType == typeof(int) && d.Name.EndsWith("Count", StringComparison.Ordinal)
						&& !d.Name.StartsWith("Max", StringComparison.Ordinal) && name.Contains(d.Name.Replace("Count", string.Empty))))
					{
						values[counter.Name] = 0;
					}
					Set(target, values);
				}
				return null;
			}
			// Setting branch: each passed non-reference parameter is stored as device state and
			// copied into the parameter of the same name on the primary target.
			if (name.StartsWith("Set", StringComparison.Ordinal) || name.StartsWith("Switch", StringComparison.Ordinal) || name.StartsWith("Enable", StringComparison.Ordinal)
				|| name.StartsWith("Disable", StringComparison.Ordinal) || name.StartsWith("Start", StringComparison.Ordinal) || name.StartsWith("Stop", StringComparison.Ordinal)
				|| name.StartsWith("Operate", StringComparison.Ordinal) || name.StartsWith("Open", StringComparison.Ordinal) || name.StartsWith("Close", StringComparison.Ordinal))
			{
				var device = run.PrimaryTarget;
				if (device != null)
				{
					var values = new Dictionary<string, object>();
					foreach (var description in run.Description.ParameterDescriptions.Where(d => d.ValueType != typeof(MachineObjectReference) && run.Has(d.Name)))
					{
						SetDeviceState(device, description.Name, run.Arg(description.Name));
						// Parameters with a unit go through AddSI when an SI value exists; others
						// are copied as given.
						if (description.HasUnit && run.SI(description.Name).HasValue)
						{
							AddSI(values, device, description.Name, run.SI(description.Name).Value);
						}
						else
						{
							AddValue(values, device, description.Name, run.Arg(description.Name));
						}
					}
					// Disabling also clears IsHomed, so a later MoveDevice on it fails until it is
					// homed again.
					if (name.StartsWith("Disable", StringComparison.Ordinal))
					{
						AddValue(values, device, "IsHomed", false);
					}
					Set(device, values);
				}
				return null;
			}
			// Reading names, runs without a target and runs without an arm end here without
			// moving.
			if (readOnlyPrefixes.Any(p => name.StartsWith(p, StringComparison.Ordinal)) || run.PrimaryTarget == null || run.Arm == null)
			{
				return null;
			}
			// Only move, teach or penetration targets are approached; for anything else the arm
			// stays where it is.
			if (machine.HasCapability(run.PrimaryTarget, "IMoveTarget") || machine.HasCapability(run.PrimaryTarget, "ITeachTarget") || machine.HasCapability(run.PrimaryTarget, "IPenetratable"))
			{
				MoveToTarget(run, targets[0], run.Int("Index", 0), Vector.Zero);
			}
			return null;
		}

		#endregion

		#region Moves

		/// <summary>
		/// Gets the arm an activity names (parameter robotArm, or machineObject if that is an arm), else the arm of
		/// the session.
		/// </summary>
		private MachineObjectData ArmFor(ActivityRun run)
		{
			// robotArm is looked at before machineObject; a named object that is not an arm is
			// ignored, and the session arm is used instead.
			var named = run.FirstRef("robotArm", "machineObject");
			return named != null && machine.HasCapability(named, ParametersNames.IRobotArm) ? named : run.RequireArm();
		}

		private object MoveToTarget(ActivityRun run, MachineObjectData target, int index, Vector offset)
		{
			var arm = run.RequireArm();
			// The needle leaves any object before the move, which raises the head by the stored
			// depth.
			ClearPenetration(arm);
			// An untaught target leaves the head in place, so only the offset is travelled; e.g.
			// an offset of (0,0,0.01) then just raises the head by 0.01.
			var position = ObjectPosition(target, arm) ?? HeadPosition(arm);
			var destination = new Vector(position.X + offset.X, position.Y + offset.Y, position.Z + offset.Z);
			MoveArm(run, arm, destination);
			// Grab and Release read the location and index recorded here to find the object at the
			// arm.
			lock (stateLock)
			{
				var state = StateOf(arm.ObjectId);
				state.LocationId = target.ObjectId;
				state.LocationIndex = index;
			}
			// The object at the position becomes the primary target when there is one; otherwise
			// the container does.
			run.PrimaryTarget = ObjectAt(target, index) ?? target;
			return null;
		}

		private void MoveArm(ActivityRun run, IMachineObjectData arm, Vector destination)
		{
			var start = HeadPosition(arm);
			// Straight-line distance; e.g. from (0,0,0.1) to (0.3,0.4,0.1) it is 0.5, which adds
			// 0.5 / ArmSpeed seconds.
			var distance = Math.Sqrt(Math.Pow(destination.X - start.X, 2) + Math.Pow(destination.Y - start.Y, 2) + Math.Pow(destination.Z - start.Z, 2));
			run.NominalDuration += distance / ArmSpeed;
			MoveHead(arm, destination, run.Execution);
		}

		private object MoveAbsolute(ActivityRun run)
		{
			var arm = run.RequireArm();
			var part = (RobotPart)run.Int("Part", (int)RobotPart.Head);
			var current = PartPosition(arm, part);
			var head = HeadPosition(arm);
			// A missing destination coordinate keeps the part's current coordinate.
			var target = new Vector(run.SI("DestinationX") ?? current.X, run.SI("DestinationY") ?? current.Y, run.SI("DestinationZ") ?? current.Z);
			return MoveHeadFor(run, arm, target, current, head);
		}

		private object MoveRelative(ActivityRun run)
		{
			var arm = run.RequireArm();
			var reference = run.Ref("ReferencePoint");
			var head = HeadPosition(arm);
			// Movement counts from the reference point's taught position when it is given and
			// taught, and from the head otherwise.
			var origin = reference != null ? ObjectPosition(reference, arm) ?? head : head;
			var target = new Vector(origin.X + (run.SI("MovementX") ?? 0), origin.Y + (run.SI("MovementY") ?? 0), origin.Z + (run.SI("MovementZ") ?? 0));
			run.PrimaryTarget = reference;
			return MoveHeadFor(run, arm, target, head, head);
		}

		private object MoveToVector(ActivityRun run)
		{
			var arm = run.RequireArm();
			var part = (RobotPart)run.Int("Part", (int)RobotPart.Head);
			var destination = run.Arg("Destination") is Vector ? (Vector)run.Arg("Destination") : HeadPosition(arm);
			return MoveHeadFor(run, arm, destination, PartPosition(arm, part), HeadPosition(arm));
		}

		/// <summary>
		/// Moves the head so that a part of the arm reaches a position; checks the axis limits first.
		/// </summary>
		private object MoveHeadFor(ActivityRun run, MachineObjectData arm, Vector partTarget, Vector partNow, Vector headNow)
		{
			// Shifts the part target by the part's offset from the head; e.g. a part 0.05 below
			// the head sent to Z 0.02 puts the head at Z 0.07.
			var head = new Vector(partTarget.X - (partNow.X - headNow.X), partTarget.Y - (partNow.Y - headNow.Y), partTarget.Z - (partNow.Z - headNow.Z));
			// The head limits are checked before anything changes, so a failing move leaves both
			// the needle and the arm as they were.
			CheckAxisLimit(arm, RobotAxis.X, head.X);
			CheckAxisLimit(arm, RobotAxis.Y, head.Y);
			CheckAxisLimit(arm, RobotAxis.Z, head.Z);
			ClearPenetration(arm);
			MoveArm(run, arm, head);
			lock (stateLock)
			{
				// Free moves forget the location, so a Grab right after them finds nothing to
				// grab.
				StateOf(arm.ObjectId).LocationId = null;
			}
			return null;
		}

		private object MoveHome(ActivityRun run, MachineObjectData arm, bool home)
		{
			if (home)
			{
				// Homing marks each child whose description name starts with Drive as homed; plain
				// moves home only travel.
				foreach (var drive in machine.GetChildren(arm.ObjectId).Where(c => c.DescriptionName.StartsWith("Drive", StringComparison.Ordinal)))
				{
					Set(drive, "IsHomed", true);
				}
			}
			ClearPenetration(arm);
			// HomeOf is given the arm as looked up again in the machine.
			MoveArm(run, arm, HomeOf(machine.Find(arm.ObjectId)));
			lock (stateLock)
			{
				StateOf(arm.ObjectId).LocationId = null;
			}
			run.PrimaryTarget = arm;
			return null;
		}

		private object MoveToMinRetractHeight(ActivityRun run)
		{
			var arm = run.RequireArm();
			var head = HeadPosition(arm);
			var height = GetSI(arm, "MinRetrHeight") ?? head.Z;
			ClearPenetration(arm);
			// Only ever raises the head: Math.Max keeps a head already above MinRetrHeight where
			// it is, and without that parameter the head stays.
			MoveArm(run, arm, new Vector(head.X, head.Y, Math.Max(head.Z, height)));
			return null;
		}

		private object MoveToArmPosition(ActivityRun run, string positionParameter)
		{
			var arm = ArmFor(run);
			Vector position;
			// The parameter must exist on the arm's description and hold a readable Vector.
			if (!arm.MachineObjectDescription.HasParameter(positionParameter) || !arm.TryGetValue(positionParameter, out position))
			{
				throw Error(PalError.PreconditionViolated_TargetNotTaught, "The {0} of {1} is not taught.", positionParameter, arm.Name);
			}
			ClearPenetration(arm);
			MoveArm(run, arm, position);
			run.PrimaryTarget = arm;
			return null;
		}

		private object LeaveObject(ActivityRun run)
		{
			var arm = run.RequireArm();
			ClearPenetration(arm);
			var head = HeadPosition(arm);
			// SafeRetrHeight is preferred over MinRetrHeight, and the head never goes down.
			var height = GetSI(arm, "SafeRetrHeight") ?? GetSI(arm, "MinRetrHeight") ?? head.Z;
			MoveArm(run, arm, new Vector(head.X, head.Y, Math.Max(head.Z, height)));
			lock (stateLock)
			{
				StateOf(arm.ObjectId).LocationId = null;
			}
			return null;
		}

		private object CheckTeachPosition(ActivityRun run)
		{
			var target = run.RequireRef("Target");
			// Fails before moving when the target has no position for this arm.
			if (ObjectPosition(target, run.RequireArm()) == null)
			{
				throw Error(PalError.General_CheckTeachPosition_IncorrectPosition, "{0} is not taught.", target.Name);
			}
			return MoveToTarget(run, target, 0, Vector.Zero);
		}

		private object GetObjectPosition(ActivityRun run)
		{
			var arm = run.RequireArm();
			// ChildTarget comes first, then the object at Index in Target, then Target itself.
			var target = run.Ref("ChildTarget") ?? ObjectAt(run.RequireRef("Target"), run.Int("Index", 0)) ?? run.RequireRef("Target");
			run.PrimaryTarget = target;
			var position = ObjectPosition(target, arm);
			if (position == null)
			{
				throw Error(PalError.PreconditionViolated_TargetNotTaught, "{0} is not taught.", target.Name);
			}
			return position.Value;
		}

		#endregion

		#region Needle

		private object Penetrate(ActivityRun run, MachineObjectData target, int index, double? depth)
		{
			var tool = run.RequireTool();
			var into = ObjectAt(target, index) ?? target;
			// A depth of 0 or less counts as not given, so the object's default depth applies.
			if (depth.HasValue && depth.Value <= 0)
			{
				depth = null;
			}
			// Depth chain: the explicit depth, then DefNdlPenetrDepth of the vial at the index,
			// then that of the container, then 0.
			var penetration = depth ?? GetSI(into, "DefNdlPenetrDepth") ?? GetSI(target, "DefNdlPenetrDepth") ?? 0;
			var maximum = GetSI(into, "MaxNdlPenetrDepth") ?? GetSI(target, "MaxNdlPenetrDepth");
			// A maximum of 0 or less disables the check, and Epsilon lets a depth equal to the
			// maximum pass.
			if (maximum.HasValue && maximum.Value > 0 && penetration > maximum.Value + Epsilon)
			{
				throw Error(PalError.PreconditionViolated_MaxPenetrationDepthExceeded, "The penetration depth {0:0.###} mm exceeds the maximum {1:0.###} mm of {2}.", MillimetresOf(penetration), MillimetresOf(maximum.Value), into.Name);
			}
			var minimum = GetSI(into, "MinNdlPenetrDepth");
			// The minimum is checked only for an explicit depth, so a default depth below it is
			// accepted.
			if (minimum.HasValue && depth.HasValue && penetration < minimum.Value - Epsilon)
			{
				throw Error(PalError.General_NeedlePenetrationDepthInvalidWithPerfCoverPlate, "The penetration depth {0:0.###} mm is below the minimum {1:0.###} mm of {2}.", MillimetresOf(penetration), MillimetresOf(minimum.Value), into.Name);
			}
			var arm = run.RequireArm();
			// Every check comes before MoveToTarget, so a refused penetration leaves arm and state
			// unchanged; MoveToTarget also withdraws from any earlier object.
			MoveToTarget(run, target, index, Vector.Zero);
			var head = HeadPosition(arm);
			// Lowers the head by the depth; e.g. head Z 0.1 and depth 0.03 end at 0.07, and
			// ClearPenetration later adds the 0.03 back.
			MoveArm(run, arm, new Vector(head.X, head.Y, head.Z - penetration));
			lock (stateLock)
			{
				var state = StateOf(arm.ObjectId);
				// The container and index are stored rather than the vial, and PenetratedObject
				// resolves the vial from them when asked.
				state.PenetratedId = target.ObjectId;
				state.PenetratedIndex = index;
				state.PenetrationDepth = penetration;
			}
			run.PrimaryTarget = into;
			logger.Debug("{0} penetrated {1} (position {2}) by {3:0.###} mm with {4}.", arm.Name, target.Name, index, MillimetresOf(penetration), tool.Name);
			return null;
		}

		private object Depenetrate(ActivityRun run)
		{
			var arm = run.RequireArm();
			lock (stateLock)
			{
				// Fails when the needle is in no object; otherwise ClearPenetration raises the
				// head.
				if (!StateOf(arm.ObjectId).PenetratedId.HasValue)
				{
					throw Error(PalError.PreconditionViolated_NotPenetrated, "The needle of {0} is not in an object.", arm.Name);
				}
			}
			ClearPenetration(arm);
			return null;
		}

		/// <summary>
		/// Takes the needle out of the object it is in.
		/// </summary>
		private void ClearPenetration(IMachineObjectData arm)
		{
			double depth;
			// State is read and reset under the lock, and the head moves afterwards with SetHead,
			// which takes no run, so withdrawing adds no nominal duration.
			lock (stateLock)
			{
				var state = StateOf(arm.ObjectId);
				if (!state.PenetratedId.HasValue)
				{
					// Returns quietly when the needle is in no object, which lets every move call
					// this first.
					return;
				}
				depth = state.PenetrationDepth;
				state.PenetratedId = null;
				state.PenetrationDepth = 0;
			}
			var head = HeadPosition(arm);
			SetHead(arm, new Vector(head.X, head.Y, head.Z + depth));
		}

		/// <summary>
		/// Gets the object the needle of the arm is in (the vial at the position, or the object), null if none.
		/// </summary>
		private MachineObjectData PenetratedObject(IMachineObjectData arm)
		{
			Guid? id;
			int index;
			lock (stateLock)
			{
				var state = StateOf(arm.ObjectId);
				id = state.PenetratedId;
				index = state.PenetratedIndex;
			}
			if (!id.HasValue)
			{
				return null;
			}
			var target = machine.Find(id.Value);
			// A container deleted since the penetration gives null; otherwise the result is the
			// vial at the stored index, or the container itself.
			return target == null ? null : ObjectAt(target, index) ?? target;
		}

		#endregion

		#region Liquids

		private object Aspirate(ActivityRun run, bool fromLiquid)
		{
			var tool = run.RequireTool(toolCapabilitiesForLiquids);
			var arm = run.RequireArm();
			var volume = run.SI("Volume") ?? 0;
			var source = PenetratedObject(arm);
			// Only a real aspiration needs a penetrated object.
			if (fromLiquid && source == null)
			{
				throw Error(PalError.PreconditionViolated_NotPenetrated, "{0} needs the needle in a liquid.", run.Name);
			}
			// Capacity is checked before any liquid is taken, so a failure leaves both the source
			// and the syringe unchanged.
			CheckCapacity(run, tool, ContentOf(tool) + volume);
			if (fromLiquid)
			{
				// TakeLiquid leaves untouched any source that does not track its liquid.
				TakeLiquid(source, volume);
			}
			SetContent(tool, ContentOf(tool) + volume);
			// Each aspiration counts as one plunger stroke.
			CountStrokes(tool, 1);
			AddFlowDuration(run, volume, "FlowRate");
			run.AddDurationsOfTimeParameters();
			run.PrimaryTarget = tool;
			return null;
		}

		private object Dispense(ActivityRun run)
		{
			var tool = run.RequireTool(toolCapabilitiesForLiquids);
			// Without Volume, the whole content is dispensed.
			var volume = run.SI("Volume") ?? ContentOf(tool);
			// Liquid goes into the penetrated object when there is one; otherwise it only leaves
			// the syringe.
			DispenseFrom(run, tool, volume, PenetratedObject(run.RequireArm()));
			AddFlowDuration(run, volume, "FlowRate");
			run.AddDurationsOfTimeParameters();
			run.PrimaryTarget = tool;
			return null;
		}

		private void DispenseFrom(ActivityRun run, MachineObjectData tool, double volume, MachineObjectData target)
		{
			var content = ContentOf(tool);
			// Epsilon lets a volume equal to the content pass despite rounding.
			if (volume > content + Epsilon)
			{
				throw Error(PalError.PreconditionViolated_Dispense_UnderfillPipette, "{0} cannot dispense {1:0.###} ul: the syringe of {2} holds {3:0.###} ul.", run.Name, Microlitres(volume), tool.Name, Microlitres(content));
			}
			SetContent(tool, content - volume);
			if (target != null)
			{
				AddLiquid(target, volume);
			}
			CountStrokes(tool, 1);
		}

		private object EmptySyringe(ActivityRun run)
		{
			var tool = run.RequireTool(toolCapabilitiesForLiquids);
			var content = ContentOf(tool);
			var target = PenetratedObject(run.RequireArm());
			// The whole content goes into the penetrated object, if any, and the flow duration
			// uses the content from before emptying.
			if (target != null)
			{
				AddLiquid(target, content);
			}
			SetContent(tool, 0);
			CountStrokes(tool, 1);
			AddFlowDuration(run, content, "FlowRate");
			run.AddDurationsOfTimeParameters();
			run.PrimaryTarget = tool;
			return null;
		}

		private object FillingStrokes(ActivityRun run)
		{
			var tool = run.RequireTool(toolCapabilitiesForLiquids);
			if (PenetratedObject(run.RequireArm()) == null)
			{
				throw Error(PalError.PreconditionViolated_NotPenetrated, "{0} needs the needle in a liquid.", run.Name);
			}
			// The syringe content never changes here, because each filling stroke dispenses back
			// what it draws.
			var volume = run.SI("Volume") ?? 0;
			CheckCapacity(run, tool, ContentOf(tool) + volume);
			var count = Math.Max(0, run.Int("Count", 1));
			// Two strokes per fill; e.g. Count 3 adds 6 strokes plus flow time for 3 × Volume at
			// each of the two rates, and a negative Count counts as 0.
			CountStrokes(tool, 2 * count);
			AddFlowDuration(run, volume * count, "AspirateFlowRate");
			AddFlowDuration(run, volume * count, "DispenseFlowRate");
			run.AddDurationsOfTimeParameters();
			run.PrimaryTarget = tool;
			return null;
		}

		private object CleanSyringe(ActivityRun run)
		{
			var arm = run.RequireArm();
			var tool = MountedToolOf(arm);
			if (tool == null || !toolCapabilitiesForLiquids.Any(c => machine.HasCapability(tool, c)))
			{
				throw Error(PalError.PreconditionViolated_CleanSyringe_WrongTool, "CleanSyringe needs a syringe tool on {0}.", arm.Name);
			}
			var wash = run.RequireRef("WashSource");
			if (!washCapabilities.Any(c => machine.HasCapability(wash, c)) && !wash.DescriptionName.Contains("Wash"))
			{
				throw Error(PalError.PreconditionViolated_CleanSyringe_TargetNotWashSource, "{0} is not a wash source.", wash.Name);
			}
			var waste = run.Ref("WasteTarget") ?? WasteOf(arm);
			if (waste == null)
			{
				throw Error(PalError.General_NoWasteVial, "CleanSyringe has no waste to dispense into.");
			}
			// At least one cycle runs, even for Cycles of 0 or less.
			var cycles = Math.Max(1, run.Int("Cycles", 1));
			var volume = run.SI("WashVolume") ?? GetSI(tool, "Volume") ?? 0;
			// Only the wash volume is checked, because any content is dispensed into the waste
			// before the first cycle.
			CheckCapacity(run, tool, volume);
			if (ContentOf(tool) > Epsilon)
			{
				Penetrate(run, waste, run.Int("WasteIndex", 0), run.SI("WastePenetrationDepth"));
				DispenseFrom(run, tool, ContentOf(tool), PenetratedObject(arm));
			}
			for (var cycle = 0; cycle < cycles; cycle++)
			{
				// The abort is checked before each cycle, so an abort stops between cycles, when
				// the syringe has just been emptied.
				run.Execution.CheckAbort();
				// Each cycle penetrates the wash, takes the volume, penetrates the waste and
				// dispenses there; each Penetrate first withdraws from the previous object.
				Penetrate(run, wash, run.Int("WashIndex", 0), run.SI("WashPenetrationDepth"));
				TakeLiquid(PenetratedObject(arm), volume);
				SetContent(tool, ContentOf(tool) + volume);
				CountStrokes(tool, 1);
				Penetrate(run, waste, run.Int("WasteIndex", 0), run.SI("WastePenetrationDepth"));
				DispenseFrom(run, tool, volume, PenetratedObject(arm));
				AddFlowDuration(run, volume, "AspirateFlowRate");
				AddFlowDuration(run, volume, "DispenseFlowRate");
			}
			// The needle ends outside any object.
			ClearPenetration(arm);
			run.AddDurationsOfTimeParameters();
			run.PrimaryTarget = wash;
			return null;
		}

		private object CleanInjector(ActivityRun run)
		{
			var arm = run.RequireArm();
			var tool = run.RequireTool(toolCapabilitiesForLiquids);
			var injector = run.RequireRef("Target");
			var wash = run.RequireRef("WashSource");
			// Without WashVolume the volume is 0, yet the wash and the injector are still
			// penetrated and a stroke is still counted.
			var volume = run.SI("WashVolume") ?? 0;
			CheckCapacity(run, tool, ContentOf(tool) + volume);
			Penetrate(run, wash, run.Int("WashIndex", 0), run.SI("WashPenetrationDepth"));
			TakeLiquid(PenetratedObject(arm), volume);
			SetContent(tool, ContentOf(tool) + volume);
			CountStrokes(tool, 1);
			Penetrate(run, injector, 0, null);
			// No target is given, so the liquid dispensed into the injector is not tracked
			// further.
			DispenseFrom(run, tool, volume, null);
			// The needle is withdrawn only when LeaveObjectAfterClean is false; by default it
			// stays in the injector.
			if (!run.Bool("LeaveObjectAfterClean", true))
			{
				ClearPenetration(arm);
			}
			AddFlowDuration(run, volume, "AspirateFlowRate");
			AddFlowDuration(run, volume, "DispenseFlowRate");
			run.AddDurationsOfTimeParameters();
			run.PrimaryTarget = injector;
			return null;
		}

		/// <summary>
		/// Injects the content of the syringe (or the given volume) into the injector: after the wait timer has run
		/// for the wait time, the needle penetrates the injector, the liquid is dispensed, the injected signals pulse,
		/// the timer starts, and the needle leaves the injector.
		/// </summary>
		private object Inject(ActivityRun run)
		{
			var arm = run.RequireArm();
			var tool = run.RequireTool();
			// Injector is preferred over Target.
			var injector = run.FirstRef("Injector", "Target");
			if (injector == null)
			{
				throw Error(PalError.PreconditionViolated_ActivityExecution_MissingParameter, "{0} needs an injector.", run.Name);
			}
			if (!injectorCapabilities.Any(c => machine.HasCapability(injector, c)) && !injector.DescriptionName.Contains("Injector"))
			{
				throw Error(PalError.PreconditionViolated_PenetrateObject_InvalidTarget, "{0} is not an injector.", injector.Name);
			}
			// E.g. Phase1Volume 2 and Phase3Volume 1 give 3 when Volume is absent; when neither
			// Volume nor Phase1Volume is passed, the whole syringe content is injected.
			var volume = run.SI("Volume") ?? ((run.SI("Phase1Volume") ?? 0) + (run.SI("Phase3Volume") ?? 0));
			if (!run.Has("Volume") && !run.Has("Phase1Volume"))
			{
				volume = ContentOf(tool);
			}
			// The wait happens only for a timer that was started before; an unstarted wait timer
			// is skipped rather than failing.
			if (IsTimerStarted(run.Int("WaitTimer", 0)))
			{
				WaitForTimerOf(run, run.Int("WaitTimer", 0), run.SI("WaitTime") ?? 0, run.SI("TimerTolerance") ?? 0);
			}
			// The depth falls back from PenetrationDepth to Phase1PenetrationDepth to
			// FiberPenetrationDepth, and then to the injector's default inside Penetrate.
			Penetrate(run, injector, 0, run.SI("PenetrationDepth") ?? run.SI("Phase1PenetrationDepth") ?? run.SI("FiberPenetrationDepth"));
			// Tools without a liquid capability penetrate the injector without dispensing
			// anything.
			if (toolCapabilitiesForLiquids.Any(c => machine.HasCapability(tool, c)))
			{
				DispenseFrom(run, tool, volume, null);
			}
			// Only the signal references the run names are pulsed, in this order.
			foreach (var signal in new[] { "InjectedSignal", "InjectedSignal1", "InjectedSignal2" }.Select(run.Ref).Where(s => s != null))
			{
				PulseSignal(signal);
			}
			// The timer starts at the duration accumulated so far, which includes the moves but
			// not the flow time added below.
			StartTimer(run, run.Int("Timer", 0));
			if (run.Name != "StartSpmeInject")
			{
				ClearPenetration(arm);
			}
			AddFlowDuration(run, volume, "FlowRate");
			run.AddDurationsOfTimeParameters("WaitTime", "TimerTolerance");
			run.PrimaryTarget = injector;
			logger.Info("{0}: {1:0.###} ul injected into {2}.", run.Name, Microlitres(volume), injector.Name);
			return null;
		}

		private void CheckCapacity(ActivityRun run, IMachineObjectData tool, double content)
		{
			var capacity = GetSI(tool, "Volume");
			// A missing or non-positive capacity disables the check, and the relative 1e-9 margin
			// absorbs rounding.
			if (capacity.HasValue && capacity.Value > 0 && content > capacity.Value * (1 + 1e-9))
			{
				throw Error(PalError.PreconditionViolated_RuntimeChk_ParamOutOfRange, "{0}: the syringe of {1} holds {2:0.###} ul at most, {3:0.###} ul needed.", run.Name, tool.Name, Microlitres(capacity.Value), Microlitres(content));
			}
		}

		/// <summary>
		/// Takes liquid from an object that keeps track of its liquid; fails if it holds too little.
		/// </summary>
		private void TakeLiquid(IMachineObjectData source, double volume)
		{
			// Objects without a set ActualLiquidVolume count as inexhaustible and are left
			// unchanged.
			if (source == null || !source.MachineObjectDescription.HasParameter("ActualLiquidVolume") || !source.IsSet("ActualLiquidVolume"))
			{
				return;
			}
			var available = GetSI(source, "ActualLiquidVolume") ?? 0;
			// E.g. 5 available and 5.0000000000001 requested still passes because of Epsilon.
			if (available + Epsilon < volume)
			{
				throw Error(PalError.General_LLD_LiquidContainerEmpty, "{0} holds {1:0.###} ul, {2:0.###} ul cannot be aspirated.", source.Name, Microlitres(available), Microlitres(volume));
			}
			SetSI(source, "ActualLiquidVolume", available - volume);
		}

		/// <summary>
		/// Adds liquid to an object that keeps track of its liquid (up to its volume).
		/// </summary>
		private void AddLiquid(IMachineObjectData target, double volume)
		{
			if (target == null || !target.MachineObjectDescription.HasParameter("ActualLiquidVolume") || !target.IsSet("ActualLiquidVolume"))
			{
				return;
			}
			var current = GetSI(target, "ActualLiquidVolume") ?? 0;
			var capacity = GetSI(target, "Volume");
			// Any overflow is cut off at the capacity: 8 held plus 5 added into a capacity of 10
			// gives 10.
			SetSI(target, "ActualLiquidVolume", capacity.HasValue && capacity.Value > 0 ? Math.Min(capacity.Value, current + volume) : current + volume);
		}

		/// <summary>
		/// Counts strokes of the plunger of the tool: its stroke counter goes up, its remaining strokes down.
		/// </summary>
		private void CountStrokes(IMachineObjectData tool, int strokes)
		{
			var values = new Dictionary<string, object>();
			AddCount(values, tool, "StrokesCount", strokes);
			int remaining;
			if (tool.MachineObjectDescription.HasParameter("RemainingStrokes") && tool.TryGetValue("RemainingStrokes", out remaining))
			{
				// Remaining strokes stop at 0 and the overrun goes to StrokesAboveMaximum: 3
				// remaining and 5 strokes give 0 remaining and 2 above maximum.
				values["RemainingStrokes"] = Math.Max(0, remaining - strokes);
				if (remaining - strokes < 0)
				{
					AddCount(values, tool, "StrokesAboveMaximum", strokes - Math.Max(0, remaining));
				}
			}
			Set(tool, values);
		}

		private static void AddFlowDuration(ActivityRun run, double volume, string flowRateParameter)
		{
			var flowRate = run.SI(flowRateParameter);
			// A missing or non-positive flow rate adds nothing; e.g. volume 10 at flow rate 2 adds
			// 5 s.
			if (flowRate.HasValue && flowRate.Value > 0)
			{
				run.NominalDuration += volume / flowRate.Value;
			}
		}

		private MachineObjectData WasteOf(IMachineObjectData arm)
		{
			MachineObjectReference reference;
			// The arm's DefaultWaste is used only while it still resolves to an object; otherwise
			// the first IWasteTarget or IWaste object is used, or null.
			if (arm.MachineObjectDescription.HasParameter("DefaultWaste") && arm.TryGetValue("DefaultWaste", out reference) && reference != null)
			{
				var waste = machine.Find(reference);
				if (waste != null)
				{
					return waste;
				}
			}
			return machine.Objects.FirstOrDefault(o => machine.HasCapability(o, "IWasteTarget") || machine.HasCapability(o, "IWaste"));
		}

		private object GetActualVolume(ActivityRun run)
		{
			var target = run.RequireRef("Target");
			var vial = ObjectAt(target, run.Int("Index", 0)) ?? target;
			run.PrimaryTarget = vial;
			// Gives 0 when the vial holds no set volume.
			return new SIValue(GetSI(vial, "ActualLiquidVolume") ?? 0);
		}

		private object SetActualVolume(ActivityRun run, MachineObjectData target)
		{
			var vial = ObjectAt(target, run.Int("Index", 0)) ?? target;
			if (!vial.MachineObjectDescription.HasParameter("ActualLiquidVolume"))
			{
				throw Error(PalError.General_LLD_LiquidContainer_DoesNotSupportLLD, "{0} does not keep track of its liquid.", vial.Name);
			}
			var volume = run.SI("Volume") ?? 0;
			var capacity = GetSI(vial, "Volume");
			// Setting more than the vial's volume fails; an accepted value replaces the stored
			// volume outright.
			if (capacity.HasValue && capacity.Value > 0 && volume > capacity.Value * (1 + 1e-9))
			{
				throw Error(PalError.PreconditionViolated_RuntimeChk_ParamOutOfRange, "{0} holds {1:0.###} ul at most.", vial.Name, Microlitres(capacity.Value));
			}
			SetSI(vial, "ActualLiquidVolume", volume);
			run.PrimaryTarget = vial;
			return null;
		}

		#endregion

		#region Tools

		/// <summary>
		/// Parks the mounted tool in a slot: the given one, else the slot reserved for the tool, else a free one.
		/// </summary>
		private object ParkTool(ActivityRun run, MachineObjectData slot)
		{
			var arm = ArmFor(run);
			var tool = MountedToolOf(arm);
			if (tool == null)
			{
				throw Error(PalError.PreconditionViolated_ParkToolUtility_ToolNotMounted, "No tool is mounted on {0}.", arm.Name);
			}
			// SlotFor is consulted only when no slot is given, and a null from it makes ParkTo
			// fail with no free park slot.
			ParkTo(run, arm, tool, slot ?? SlotFor(tool));
			return null;
		}

		/// <summary>
		/// Mounts the tool of a slot (or the given tool, which must be parked).
		/// </summary>
		private object PickTool(ActivityRun run, MachineObjectData slot, MachineObjectData tool)
		{
			var arm = ArmFor(run);
			// A slot's tool is its first child that is a tool or is not a smart object.
			tool = tool ?? (slot != null ? machine.GetChildren(slot.ObjectId).FirstOrDefault(c => machine.HasCapability(c, "ITool") || !IsSmartObject(c)) : null);
			if (tool == null)
			{
				throw Error(PalError.General_PickTool_NoSlotFound, "There is no tool in {0}.", slot != null ? slot.Name : "the park station");
			}
			var mounted = MountedToolOf(arm);
			if (mounted != null && mounted.ObjectId != tool.ObjectId)
			{
				throw Error(PalError.PreconditionViolated_WrongTool, "The tool {0} is mounted on {1}; park it first.", mounted.Name, arm.Name);
			}
			// When the tool is already mounted it stays, with no move and no coupling count.
			if (mounted == null)
			{
				MountFrom(run, arm, tool);
			}
			return null;
		}

		/// <summary>
		/// Mounts a parked tool; a mounted tool is parked before.
		/// </summary>
		private object ChangeTool(ActivityRun run, MachineObjectData tool)
		{
			var arm = ArmFor(run);
			// ToolIn accepts either the tool itself or a slot holding one.
			tool = ToolIn(tool);
			if (tool == null)
			{
				throw Error(PalError.General_ChangeTool_ToolNotFound, "The tool to mount does not exist.");
			}
			var mounted = MountedToolOf(arm);
			// The same tool is already mounted, so nothing moves.
			if (mounted != null && mounted.ObjectId == tool.ObjectId)
			{
				run.PrimaryTarget = tool;
				return null;
			}
			var slot = machine.GetParent(tool.ObjectId);
			// The new tool must sit in a park slot, and this is checked before the mounted tool is
			// parked.
			if (slot == null || !machine.HasCapability(slot, ParametersNames.IParkSlot))
			{
				throw Error(PalError.General_ChangeTool_ToolNotFound, "The tool {0} is not in the park station.", tool.Name);
			}
			if (mounted != null)
			{
				// Parks the current tool in its reserved slot or a free one, then mounts the new
				// tool.
				ParkTo(run, arm, mounted, SlotFor(mounted));
			}
			MountFrom(run, arm, tool);
			return null;
		}

		private void ParkTo(ActivityRun run, MachineObjectData arm, MachineObjectData tool, MachineObjectData slot)
		{
			if (slot == null)
			{
				throw Error(PalError.General_ParkTool_NoFreeParkslot, "There is no free park slot for the tool {0}.", tool.Name);
			}
			if (!machine.HasCapability(slot, ParametersNames.IParkSlot))
			{
				throw Error(PalError.General_ParkTool_NoSlotFound, "{0} is not a park slot.", slot.Name);
			}
			// A slot holding only this tool counts as free.
			if (machine.GetChildren(slot.ObjectId).Any(c => c.ObjectId != tool.ObjectId))
			{
				throw Error(PalError.General_ParkTool_NoFreeParkslot, "The park slot {0} is not free.", slot.Name);
			}
			if (PenetratedObject(arm) != null)
			{
				ClearPenetration(arm);
			}
			MoveToTarget(run, slot, 0, Vector.Zero);
			var control = ToolControlOf(arm);
			// The tool is reparented under the slot only after the arm has reached it.
			machine.Move(tool.ObjectId, slot.GetReference());
			Set(slot, "ToolPresent", true);
			var values = new Dictionary<string, object>();
			// Parking counts one coupling on the tool control and one on the tool.
			AddValue(values, control, "ToolPresent", false);
			AddValue(values, control, "ToolMountingState", (int)ToolMountingState.Idle);
			AddCount(values, control, "ToolCouplingCount", 1);
			AddCount(values, control, "CouplingCount", 1);
			Set(control, values);
			var toolValues = new Dictionary<string, object>();
			AddCount(toolValues, tool, "CouplingCount", 1);
			// The tool's location names where it is ("ParkStation:Slot4"), as the robot reports it.
			var station = machine.GetParent(slot.ObjectId);
			var location = station != null ? station.Name + ":" + slot.Name : slot.Name;
			AddValue(toolValues, tool, "Location", location);
			AddValue(toolValues, tool, "DisplayLocation", location);
			Set(tool, toolValues);
			run.PrimaryTarget = tool;
			logger.Info("Tool {0} parked in {1}.", tool.Name, slot.Name);
		}

		private void MountFrom(ActivityRun run, MachineObjectData arm, MachineObjectData tool)
		{
			var control = ToolControlOf(arm);
			if (control == null)
			{
				throw Error(PalError.PreconditionViolated_NoRoboticToolChangeCapability, "{0} cannot take tools.", arm.Name);
			}
			var slot = machine.GetParent(tool.ObjectId);
			// The arm goes to the slot before the tool is taken; a tool with no parent is mounted
			// without any move.
			if (slot != null)
			{
				MoveToTarget(run, slot, 0, Vector.Zero);
			}
			machine.Move(tool.ObjectId, control.GetReference());
			if (slot != null)
			{
				Set(slot, "ToolPresent", false);
			}
			var values = new Dictionary<string, object>();
			AddValue(values, control, "ToolPresent", true);
			AddValue(values, control, "ToolMountingState", (int)ToolMountingState.ModifiedAndMounted);
			AddCount(values, control, "ToolCouplingCount", 1);
			AddCount(values, control, "CouplingCount", 1);
			Set(control, values);
			var toolValues = new Dictionary<string, object>();
			AddCount(toolValues, tool, "CouplingCount", 1);
			AddValue(toolValues, tool, "Location", arm.Name);
			AddValue(toolValues, tool, "DisplayLocation", arm.Name);
			Set(tool, toolValues);
			run.PrimaryTarget = tool;
			logger.Info("Tool {0} mounted on {1}.", tool.Name, arm.Name);
		}

		private object MountManually(ActivityRun run)
		{
			var arm = ArmFor(run);
			var target = run.RequireRef("machineObject");
			// Given the arm, the tool is the one the operator holds.
			var tool = machine.HasCapability(target, "IRobotArm") ? machine.HeldTool() : ToolIn(target);
			if (tool == null)
			{
				throw Error(PalError.General_ChangeTool_ToolNotFound, "{0} is not a tool.", run.Ref("machineObject").Name);
			}
			var mounted = MountedToolOf(arm);
			if (mounted != null && mounted.ObjectId != tool.ObjectId)
			{
				throw Error(PalError.General_MountManualToolUtility_MountingFailed, "The tool {0} is mounted on {1}.", mounted.Name, arm.Name);
			}
			// Manual mounting reparents the tool without moving the arm or counting couplings.
			if (mounted == null)
			{
				var control = ToolControlOf(arm);
				var slot = machine.GetParent(tool.ObjectId);
				machine.Move(tool.ObjectId, control.GetReference());
				if (slot != null && machine.HasCapability(slot, ParametersNames.IParkSlot))
				{
					Set(slot, "ToolPresent", false);
				}
				Set(control, "ToolPresent", true);
			}
			run.PrimaryTarget = tool;
			return null;
		}

		private object UnmountManually(ActivityRun run)
		{
			var arm = ArmFor(run);
			var mounted = MountedToolOf(arm);
			// machineObject may name a tool or a slot; without a tool in it, the mounted tool is
			// meant.
			var tool = ToolIn(run.RequireRef("machineObject")) ?? mounted;
			if (mounted == null || tool == null || mounted.ObjectId != tool.ObjectId)
			{
				throw Error(PalError.General_UnmountManualToolUtility_UnmountingFailed, "The tool is not mounted on {0}.", arm.Name);
			}
			machine.Move(tool.ObjectId, null);
			Set(ToolControlOf(arm), "ToolPresent", false);
			run.PrimaryTarget = tool;
			return null;
		}

		/// <summary>
		/// Gets the slot for parking a tool: the slot reserved for it (by its ReservedParkSlot, or a slot's
		/// ReservedForTool), else the first free slot.
		/// </summary>
		private MachineObjectData SlotFor(IMachineObjectData tool)
		{
			var slots = machine.Objects.Where(o => machine.HasCapability(o, ParametersNames.IParkSlot)).ToList();
			string reservedName;
			if (tool.MachineObjectDescription.HasParameter("ReservedParkSlot") && tool.TryGetValue("ReservedParkSlot", out reservedName) && !string.IsNullOrEmpty(reservedName))
			{
				var reserved = slots.FirstOrDefault(s => s.Name == reservedName);
				if (reserved != null)
				{
					return reserved;
				}
			}
			foreach (var slot in slots)
			{
				MachineObjectReference reservedFor;
				if (slot.MachineObjectDescription.HasParameter("ReservedForTool") && slot.TryGetValue("ReservedForTool", out reservedFor) && reservedFor != null
					&& reservedFor.IsUniqueReference && reservedFor.ObjectId == tool.ObjectId)
				{
					return slot;
				}
			}
			// As a last resort, the first slot with no children that is not reserved for another
			// tool.
			return slots.FirstOrDefault(s => !machine.GetChildren(s.ObjectId).Any() && !IsReservedForOther(s, tool));
		}

		private static bool IsReservedForOther(IMachineObjectData slot, IMachineObjectData tool)
		{
			MachineObjectReference reservedFor;
			// Only a unique reference to a different tool's ID blocks the slot.
			return slot.MachineObjectDescription.HasParameter("ReservedForTool") && slot.TryGetValue("ReservedForTool", out reservedFor) && reservedFor != null
				&& reservedFor.IsUniqueReference && reservedFor.ObjectId != tool.ObjectId;
		}

		/// <summary>
		/// Gets the tool an object stands for: the object if it is a tool, else the tool in it (a park slot).
		/// </summary>
		private MachineObjectData ToolIn(MachineObjectData machineObject)
		{
			if (machineObject == null)
			{
				return null;
			}
			if (machine.HasCapability(machineObject, "ITool"))
			{
				return machineObject;
			}
			return machine.GetChildren(machineObject.ObjectId).FirstOrDefault(c => machine.HasCapability(c, "ITool"));
		}

		/// <summary>
		/// Gets the park slot an object stands for: the object if it is a slot, else the slot of the tool.
		/// </summary>
		private MachineObjectData SlotIn(MachineObjectData machineObject)
		{
			if (machineObject == null)
			{
				return null;
			}
			if (machine.HasCapability(machineObject, ParametersNames.IParkSlot))
			{
				return machineObject;
			}
			return null;
		}

		#endregion

		#region Vials

		private object TransportVial(ActivityRun run)
		{
			var vial = run.RequireRef("Source");
			if (!IsVial(vial))
			{
				throw Error(PalError.PreconditionViolated_TransportVial_InvalidSource, "{0} is not a vial that can be transported.", vial.Name);
			}
			var destination = run.RequireRef("Destination");
			var index = run.Int("DestinationIndex", 0);
			// An index of 0 or less lets FreePosition pick the first empty position, counting from
			// 1.
			if (index <= 0)
			{
				index = FreePosition(destination);
			}
			var occupant = ObjectAt(destination, index);
			// The vial's own position counts as free, so a transport to where it already stands
			// does not fail.
			if (occupant != null && occupant.ObjectId != vial.ObjectId)
			{
				throw Error(PalError.General_PositionNotAccessible, "The position {0} of {1} is occupied by {2}.", index, destination.Name, occupant.Name);
			}
			var arm = run.RequireArm();
			var origin = machine.GetParent(vial.ObjectId);
			if (origin != null)
			{
				// The arm first goes to the vial where it stands, at its index in its parent.
				MoveToTarget(run, origin, IndexOf(vial), Vector.Zero);
			}
			lock (stateLock)
			{
				// While carried, the vial is the arm's attached object; that is cleared again
				// after placing.
				StateOf(arm.ObjectId).AttachedId = vial.ObjectId;
			}
			MoveToTarget(run, destination, index, Vector.Zero);
			PlaceVial(vial, destination, index);
			lock (stateLock)
			{
				StateOf(arm.ObjectId).AttachedId = null;
			}
			// LeaveObject defaults to false, so the arm stays at the destination.
			if (run.Bool("LeaveObject", false))
			{
				LeaveObject(run);
			}
			run.PrimaryTarget = vial;
			logger.Info("Vial {0} transported to {1}, position {2}.", vial.Name, destination.Name, index);
			return null;
		}

		private int FreePosition(IMachineObjectData container)
		{
			// Positions run from 1 to the capacity; a capacity of 0 is treated as 1, so such a
			// container offers position 1.
			var capacity = Math.Max(1, CapacityOf(container));
			for (var index = 1; index <= capacity; index++)
			{
				if (ObjectAt(container, index) == null)
				{
					return index;
				}
			}
			throw Error(PalError.General_PositionNotAccessible, "{0} has no free position.", container.Name);
		}

		private object TransportVialHome(ActivityRun run)
		{
			var vial = run.RequireRef("Vial");
			VialHome home;
			lock (stateLock)
			{
				vialHomes.TryGetValue(vial.ObjectId, out home);
			}
			// A vial without a vialHomes entry, or whose home container was deleted, has no home
			// and fails.
			var container = home != null ? machine.Find(home.ContainerId) : null;
			if (container == null)
			{
				throw Error(PalError.PreconditionViolated_ObjectHasNoHome, "The vial {0} has no home position.", vial.Name);
			}
			var occupant = ObjectAt(container, home.Index);
			if (occupant != null && occupant.ObjectId != vial.ObjectId)
			{
				throw Error(PalError.General_PositionNotAccessible, "The home position {0} of {1} is occupied by {2}.", home.Index, container.Name, occupant.Name);
			}
			var parent = machine.GetParent(vial.ObjectId);
			if (parent != null)
			{
				MoveToTarget(run, parent, IndexOf(vial), Vector.Zero);
			}
			MoveToTarget(run, container, home.Index, Vector.Zero);
			PlaceVial(vial, container, home.Index);
			lock (stateLock)
			{
				// The home entry is removed once the vial is back.
				vialHomes.Remove(vial.ObjectId);
			}
			if (run.Bool("LeaveObject", false))
			{
				LeaveObject(run);
			}
			run.PrimaryTarget = vial;
			return null;
		}

		private object DisposeVial(ActivityRun run)
		{
			var vial = run.RequireRef("Source");
			if (!IsVial(vial))
			{
				throw Error(PalError.PreconditionViolated_TransportVial_InvalidSource, "{0} is not a vial.", vial.Name);
			}
			var arm = run.RequireArm();
			// An object with IWasteContainer or IVialWaste is preferred; otherwise the waste from
			// WasteOf is used.
			var waste = machine.Objects.FirstOrDefault(o => machine.HasCapability(o, "IWasteContainer") || machine.HasCapability(o, "IVialWaste")) ?? WasteOf(arm);
			if (waste == null)
			{
				throw Error(PalError.PreconditionViolated_DisposeVial_NoWasteContainer, "There is no waste container for {0}.", vial.Name);
			}
			var parent = machine.GetParent(vial.ObjectId);
			if (parent != null)
			{
				MoveToTarget(run, parent, IndexOf(vial), Vector.Zero);
			}
			MoveToTarget(run, waste, 0, Vector.Zero);
			// The vial is deleted from the machine and its recorded state is forgotten.
			machine.Delete(vial.ObjectId);
			ForgetVial(vial.ObjectId);
			run.PrimaryTarget = waste;
			return null;
		}

		private object VortexVial(ActivityRun run)
		{
			var vial = run.RequireRef("Source");
			var mixer = run.RequireRef("VortexMixer");
			var parent = machine.GetParent(vial.ObjectId);
			if (parent != null)
			{
				MoveToTarget(run, parent, IndexOf(vial), Vector.Zero);
			}
			MoveToTarget(run, mixer, 0, Vector.Zero);
			// The mixer speed is only stored as device state; the run's time parameters give the
			// vortex time, and the vial itself is never reparented.
			SetDeviceState(mixer, "Speed", run.Arg("VortexMixerSpeed"));
			run.AddDurationsOfTimeParameters();
			if (parent != null)
			{
				MoveToTarget(run, parent, IndexOf(vial), Vector.Zero);
			}
			run.PrimaryTarget = vial;
			return null;
		}

		private object SetVolatilePosition(ActivityRun run)
		{
			var target = run.RequireRef("Target");
			var position = run.RequireRef("Position");
			var index = run.Int("PositionIndex", 0);
			if (!IsVial(target))
			{
				throw Error(PalError.PreconditionViolated_SetVolatilePosition_IncompatiblePosition, "{0} is not a volatile object.", target.Name);
			}
			if (position.ObjectId == target.ObjectId)
			{
				throw Error(PalError.PreconditionViolated_SetVolatilePosition_TargetAndPositionNotSameObject, "{0} cannot be placed into itself.", target.Name);
			}
			// A position needs a capacity or the IVialContainer capability.
			if (CapacityOf(position) == 0 && !machine.HasCapability(position, "IVialContainer"))
			{
				throw Error(PalError.PreconditionViolated_SetVolatilePosition_IncompatiblePosition, "{0} cannot hold {1}.", position.Name, target.Name);
			}
			var occupant = ObjectAt(position, index);
			if (occupant != null && occupant.ObjectId != target.ObjectId)
			{
				throw Error(PalError.PreconditionViolated_SetVolatilePosition_IncompatiblePosition, "The position {0} of {1} is occupied.", index, position.Name);
			}
			// Places the vial without moving the arm; an index of 0 or less takes the first free
			// position.
			PlaceVial(target, position, index <= 0 ? FreePosition(position) : index);
			run.PrimaryTarget = target;
			return null;
		}

		private object ResetVolatileObjects(ActivityRun run)
		{
			List<KeyValuePair<Guid, VialHome>> homes;
			lock (stateLock)
			{
				// Works on a copy taken under the lock, so the placing below runs outside it.
				homes = vialHomes.ToList();
			}
			foreach (var home in homes)
			{
				var vial = machine.Find(home.Key);
				var container = machine.Find(home.Value.ContainerId);
				// A vial goes back only when it and its container still exist and the home
				// position is empty; its home entry is dropped either way.
				if (vial != null && container != null && ObjectAt(container, home.Value.Index) == null)
				{
					PlaceVial(vial, container, home.Value.Index);
				}
				lock (stateLock)
				{
					vialHomes.Remove(home.Key);
				}
			}
			return null;
		}

		private object ReadBarcode(ActivityRun run)
		{
			var target = run.RequireRef("Target");
			var index = run.Int("Index", 0);
			MoveToTarget(run, target, index, Vector.Zero);
			var vial = ObjectAt(target, index);
			string barcode = string.Empty;
			if (vial != null)
			{
				// Uses the Barcode parameter when it is set and not empty, else the vial's name;
				// with no vial the barcode stays empty.
				if (!(vial.MachineObjectDescription.HasParameter("Barcode") && vial.TryGetValue("Barcode", out barcode) && !string.IsNullOrEmpty(barcode)))
				{
					barcode = vial.Name;
				}
			}
			var expected = run.Str("ExpectedBarcode");
			// Without an ExpectedBarcode nothing is checked.
			if (!string.IsNullOrEmpty(expected) && expected != barcode)
			{
				throw new PalBarcodeMismatchException(string.Format("The barcode '{0}' read at position {1} of {2} is not the expected '{3}'.", barcode, index, target.Name, expected),
					PalError.General_ReadBarcode_AmbiguousData, null, null, expected, barcode);
			}
			run.PrimaryTarget = vial ?? target;
			return barcode;
		}

		private object SetCapped(ActivityRun run, MachineObjectData vial, bool cap)
		{
			if (vial == null)
			{
				throw Error(PalError.PreconditionViolated_UnScrewCap_NoObjectTransported, "{0} has no object to work on.", run.Name);
			}
			lock (stateLock)
			{
				bool isCapped;
				// A vial with no recorded state may be capped or decapped; once recorded,
				// repeating the same action fails.
				var known = capped.TryGetValue(vial.ObjectId, out isCapped);
				if (cap && known && isCapped)
				{
					throw Error(PalError.PreconditionViolated_ScrewCap_ObjectAlreadyHasCap, "{0} has a cap.", vial.Name);
				}
				if (!cap && known && !isCapped)
				{
					throw Error(PalError.PreconditionViolated_UnscrewCap_ObjectDoesNotHaveCap, "{0} has no cap.", vial.Name);
				}
				capped[vial.ObjectId] = cap;
			}
			run.PrimaryTarget = vial;
			return null;
		}

		private object IsCapped(MachineObjectData vial)
		{
			lock (stateLock)
			{
				bool isCapped;
				// A vial with no recorded state counts as capped.
				return !capped.TryGetValue(vial.ObjectId, out isCapped) || isCapped;
			}
		}

		private MachineObjectData AttachedOf(ActivityRun run)
		{
			Guid? id;
			lock (stateLock)
			{
				id = StateOf(run.RequireArm().ObjectId).AttachedId;
			}
			return id.HasValue ? machine.Find(id.Value) : null;
		}

		private object Grab(ActivityRun run)
		{
			var arm = run.RequireArm();
			run.RequireTool(gripperCapabilities);
			Guid? locationId;
			int index;
			lock (stateLock)
			{
				var state = StateOf(arm.ObjectId);
				// An arm holds at most one object at a time.
				if (state.AttachedId.HasValue)
				{
					throw Error(PalError.PreconditionViolated_ApproachObject_ObjectIsAlreadyAttached, "{0} holds an object already.", arm.Name);
				}
				locationId = state.LocationId;
				index = state.LocationIndex;
			}
			var location = locationId.HasValue ? machine.Find(locationId.Value) : null;
			// Takes the object at the recorded location and index; otherwise the location itself,
			// when it is a vial.
			var grabbed = location != null ? ObjectAt(location, index) ?? (IsVial(location) ? location : null) : null;
			if (grabbed == null)
			{
				throw Error(PalError.PreconditionViolated_InvalidAttachedObject, "There is no object to grab at the position of {0}.", arm.Name);
			}
			lock (stateLock)
			{
				StateOf(arm.ObjectId).AttachedId = grabbed.ObjectId;
			}
			run.AddDurationsOfTimeParameters();
			run.PrimaryTarget = grabbed;
			return null;
		}

		private object Release(ActivityRun run)
		{
			var arm = run.RequireArm();
			var attached = AttachedOf(run);
			if (attached == null)
			{
				throw Error(PalError.PreconditionViolated_NoAttachmentState, "{0} holds no object.", arm.Name);
			}
			Guid? locationId;
			int index;
			lock (stateLock)
			{
				var state = StateOf(arm.ObjectId);
				locationId = state.LocationId;
				index = state.LocationIndex;
				state.AttachedId = null;
			}
			var location = locationId.HasValue ? machine.Find(locationId.Value) : null;
			// The held object is placed at the current location unless that location is the object
			// itself; an index of 0 or less takes a free position, and without a location the
			// object is only let go.
			if (location != null && location.ObjectId != attached.ObjectId)
			{
				PlaceVial(attached, location, index <= 0 ? FreePosition(location) : index);
			}
			run.AddDurationsOfTimeParameters();
			run.PrimaryTarget = attached;
			return null;
		}

		private object SetAttachment(ActivityRun run, MachineObjectData target, bool attached)
		{
			var arm = run.RequireArm();
			lock (stateLock)
			{
				var state = StateOf(arm.ObjectId);
				// Detaching clears only when the target is what the arm holds, so another held
				// object stays attached.
				state.AttachedId = attached ? target.ObjectId : (state.AttachedId == target.ObjectId ? null : state.AttachedId);
			}
			run.PrimaryTarget = target;
			return null;
		}

		private object DetectObject(ActivityRun run)
		{
			var target = run.RequireRef("Target");
			var index = run.Int("Index", 0);
			MoveToTarget(run, target, index, Vector.Zero);
			run.AddDurationsOfTimeParameters();
			// An index of 0 or less always detects; otherwise the result is true only when
			// something is at that position.
			return index <= 0 || ObjectAt(target, index) != null;
		}

		#endregion

		#region Temperatures

		private IEnumerable<MachineObjectData> TemperatureDevices()
		{
			// Any object with a TemperatureSetpoint parameter counts as a temperature device.
			return machine.Objects.Where(o => o.MachineObjectDescription.HasParameter("TemperatureSetpoint")).ToList();
		}

		private object SetTemperature(ActivityRun run)
		{
			var target = run.RequireRef("Target");
			if (!target.MachineObjectDescription.HasParameter("TemperatureSetpoint"))
			{
				throw Error(PalError.General_SetTemperature_NotReady, "{0} has no temperature control.", target.Name);
			}
			var temperature = run.SI("Temperature") ?? 0;
			// The range is checked before the setpoint is written.
			CheckTemperatureRange(target, temperature);
			var values = new Dictionary<string, object>();
			AddSI(values, target, "TemperatureSetpoint", temperature);
			Set(target, values);
			RampTemperature(run, target, temperature);
			run.PrimaryTarget = target;
			return null;
		}

		private void CheckTemperatureRange(IMachineObjectData target, double temperatureSI)
		{
			var maximum = GetSI(target, "MaxTemperature");
			var minimum = GetSI(target, "MinTemperature");
			// Each bound is optional, and the 1e-9 margin lets the exact limit pass.
			if (maximum.HasValue && temperatureSI > maximum.Value + 1e-9)
			{
				throw Error(PalError.General_SetTemperature_MaxTemperature, "The temperature exceeds the maximum temperature of {0}.", target.Name);
			}
			if (minimum.HasValue && temperatureSI < minimum.Value - 1e-9)
			{
				throw Error(PalError.General_SetTemperature_MinTemperature, "The temperature is below the minimum temperature of {0}.", target.Name);
			}
		}

		/// <summary>
		/// Brings the actual temperature of a device to the setpoint (in steps with simulated updates); heating or
		/// cooling takes simulated time (1 K in 5 s).
		/// </summary>
		private void RampTemperature(ActivityRun run, IMachineObjectData target, double temperatureSI)
		{
			// Without an actual temperature the start equals the target, so no time is added.
			var start = GetSI(target, "ActualTemperature") ?? temperatureSI;
			if (run.Bool("Wait", true))
			{
				// Five seconds per kelvin, added only when Wait is true; e.g. 298.15 K to 313.15 K
				// adds 75 s.
				run.NominalDuration += Math.Abs(temperatureSI - start) * 5;
			}
			// With notification updates the value moves in 5 equal steps, with Execution.Pause
			// before each step but the last; e.g. 298.15 to 313.15 passes 301.15, 304.15, 307.15,
			// 310.15 and 313.15.
			var steps = run.Execution.NotificationUpdates ? 5 : 1;
			for (var step = 1; step <= steps; step++)
			{
				if (step < steps)
				{
					run.Execution.Pause(steps);
				}
				SetSI(target, "ActualTemperature", start + (temperatureSI - start) * step / steps);
			}
		}

		private object SetStandbyTemperature(ActivityRun run)
		{
			var target = run.RequireRef("Target");
			var temperature = run.SI("StandbyTemperature") ?? 0;
			CheckTemperatureRange(target, temperature);
			var values = new Dictionary<string, object>();
			AddSI(values, target, "StandbyTemperature", temperature);
			AddValue(values, target, "StandbyTempControl", true);
			// CommitImmediately also makes the standby temperature the setpoint and ramps to it.
			if (run.Bool("CommitImmediately", false))
			{
				AddSI(values, target, "TemperatureSetpoint", temperature);
			}
			Set(target, values);
			if (run.Bool("CommitImmediately", false))
			{
				RampTemperature(run, target, temperature);
			}
			run.PrimaryTarget = target;
			return null;
		}

		private object SwitchOffHeater(ActivityRun run, MachineObjectData target)
		{
			// Adding 273.15 turns AmbientTemperature into kelvin, which is then clamped into
			// MinTemperature..MaxTemperature; e.g. 298.15 with a minimum of 303.15 yields 303.15.
			var ambient = AmbientTemperature + 273.15;
			var minimum = GetSI(target, "MinTemperature");
			var maximum = GetSI(target, "MaxTemperature");
			if (minimum.HasValue)
			{
				ambient = Math.Max(ambient, minimum.Value);
			}
			if (maximum.HasValue)
			{
				ambient = Math.Min(ambient, maximum.Value);
			}
			var values = new Dictionary<string, object>();
			AddSI(values, target, "TemperatureSetpoint", ambient);
			AddValue(values, target, "StandbyTempControl", false);
			Set(target, values);
			RampTemperature(run, target, ambient);
			run.PrimaryTarget = target;
			return null;
		}

		private object StartTemperatureControl(ActivityRun run)
		{
			foreach (var device in TemperatureDevices())
			{
				bool standby;
				var temperature = GetSI(device, "StandbyTemperature");
				// Only devices with standby control on and a standby temperature are started.
				if (device.MachineObjectDescription.HasParameter("StandbyTempControl") && device.TryGetValue("StandbyTempControl", out standby) && standby && temperature.HasValue)
				{
					SetSI(device, "TemperatureSetpoint", temperature.Value);
					RampTemperature(run, device, temperature.Value);
				}
			}
			return null;
		}

		private object ValidateTemperatureControl(ActivityRun run)
		{
			var target = run.RequireRef("Target");
			var setpoint = GetSI(target, "TemperatureSetpoint");
			var actual = GetSI(target, "ActualTemperature");
			// Passes when setpoint and actual differ by at most 1.0, and the result is then 1.
			if (!setpoint.HasValue || !actual.HasValue || Math.Abs(setpoint.Value - actual.Value) > 1.0)
			{
				throw Error(PalError.General_ValidateTemperatureControl_NotRunning, "The temperature control of {0} is not running.", target.Name);
			}
			run.PrimaryTarget = target;
			return 1;
		}

		/// <summary>
		/// Calibrates the temperature sensor from two points: the gain and offset map the actual readings onto the
		/// nominal temperatures.
		/// </summary>
		private object CalibrateTemperature(ActivityRun run)
		{
			var target = run.RequireRef("Target");
			var nominal1 = run.SI("NominalTemperature1") ?? 0;
			var nominal2 = run.SI("NominalTemperature2") ?? 0;
			var actual1 = run.SI("ActualTemperature1") ?? 0;
			var actual2 = run.SI("ActualTemperature2") ?? 0;
			// Equal actual temperatures would divide by zero, and equal nominals would give a gain
			// of 0.
			if (Math.Abs(actual2 - actual1) < 1e-9 || Math.Abs(nominal2 - nominal1) < 1e-9)
			{
				throw Error(PalError.PreconditionViolated_CalibrateTemperature_TemperaturesCannotBeEqual, "The two calibration temperatures of {0} cannot be equal.", target.Name);
			}
			var gain = (nominal2 - nominal1) / (actual2 - actual1);
			// Gains outside 0.5 to 1.5 are refused.
			if (gain < 0.5 || gain > 1.5)
			{
				throw Error(PalError.PreconditionViolated_CalibrateTemperature_MaximalTempDifferenceExceeded, "The calibration of {0} differs too much from the sensor.", target.Name);
			}
			var values = new Dictionary<string, object>();
			AddValue(values, target, "TemperatureSensorGain", gain);
			// The offset is in Celsius terms, so nominal = gain × actual + offset; e.g. nominals
			// 313.15 and 373.15 K against actuals 312.15 and 371.15 K give a gain of 60/59 ≈
			// 1.0169 and an offset of 40 − 1.0169 × 39 ≈ 0.34.
			AddInUnit(values, target, "TemperatureSensorOffset", (nominal1 - 273.15) - gain * (actual1 - 273.15));
			Set(target, values);
			run.PrimaryTarget = target;
			return null;
		}

		private object ResetTemperatureCalibration(ActivityRun run, MachineObjectData target)
		{
			var values = new Dictionary<string, object>();
			// A gain of 1 and an offset of 0 leave readings unchanged under that formula.
			AddValue(values, target, "TemperatureSensorGain", 1.0);
			AddInUnit(values, target, "TemperatureSensorOffset", 0.0);
			Set(target, values);
			run.PrimaryTarget = target;
			return null;
		}

		private object SetCalibrationTemperature(ActivityRun run)
		{
			var target = run.RequireRef("Target");
			var point = run.Int("CalibrationPoint", 1);
			// CalibrationPoint defaults to 1, which reads CalibrationTemperature1.
			var temperature = GetSI(target, "CalibrationTemperature" + point);
			if (!temperature.HasValue)
			{
				throw Error(PalError.General_ActivityExecution, "{0} has no calibration point {1}.", target.Name, point);
			}
			SetSI(target, "TemperatureSetpoint", temperature.Value);
			RampTemperature(run, target, temperature.Value);
			run.PrimaryTarget = target;
			return null;
		}

		#endregion

		#region Devices

		private object SetRunning(ActivityRun run, MachineObjectData device, bool running)
		{
			// Only resuming needs the Speed device state; pausing always works.
			if (running && DeviceState(device, "Speed") == null)
			{
				throw Error(PalError.General_ActivityExecution, "{0} was not started; it cannot be resumed.", device.Name);
			}
			SetDeviceState(device, "State", running);
			Set(device, "State", running);
			run.PrimaryTarget = device;
			return null;
		}

		private object MoveDevice(ActivityRun run, MachineObjectData device, string positionParameter, bool relative)
		{
			bool homed;
			// Only an explicit IsHomed of false blocks the move; objects without that parameter
			// move freely.
			if (device.MachineObjectDescription.HasParameter("IsHomed") && device.TryGetValue("IsHomed", out homed) && !homed)
			{
				throw Error(PalError.PreconditionViolated_DriveNotHomed, "{0} is not homed.", device.Name);
			}
			var position = run.SI(positionParameter) ?? 0;
			if (relative)
			{
				// E.g. Position 0.01 relative to an actual 0.05 gives 0.06.
				position += GetSI(device, "ActualPosition") ?? 0;
			}
			var lower = GetSI(device, "LowerAxisLimit");
			var upper = GetSI(device, "UpperAxisLimit");
			// Limits apply only when both are present and the upper one exceeds the lower one.
			if (lower.HasValue && upper.HasValue && upper.Value > lower.Value && (position < lower.Value - 1e-9 || position > upper.Value + 1e-9))
			{
				throw Error(PalError.General_StepperAxis_HardwarePositionLimitExceeded, "The position is outside of the limits of {0}.", device.Name);
			}
			SetSI(device, "ActualPosition", position);
			run.PrimaryTarget = device;
			return null;
		}

		/// <summary>
		/// Moves the plunger drive of a dilutor to the end of its stroke, where the operator exchanges the syringe (the
		/// drive must be homed), or homes it (position 0).
		/// </summary>
		private object MoveDilutorPlunger(ActivityRun run, MachineObjectData dilutor, bool toSyringeChangePosition)
		{
			var drive = machine.GetChildren(dilutor.ObjectId).FirstOrDefault(c => machine.HasCapability(c, "IPlunger"));
			if (drive == null)
			{
				throw Error(PalError.PreconditionViolated_ObjectNotConfigured, "{0} has no plunger drive.", dilutor.Name);
			}
			var values = new Dictionary<string, object>();
			if (toSyringeChangePosition)
			{
				bool homed;
				// An IsHomed that cannot be read does not block the move.
				if (drive.TryGetValue("IsHomed", out homed) && !homed)
				{
					throw Error(PalError.PreconditionViolated_DriveNotHomed, "{0} is not homed.", drive.Name);
				}
				// The end of stroke is UpperAxisLimit, else AxisLength, else 0.
				AddSI(values, drive, "ActualPosition", GetSI(drive, "UpperAxisLimit") ?? GetSI(drive, "AxisLength") ?? 0);
			}
			else
			{
				AddValue(values, drive, "IsHomed", true);
				AddSI(values, drive, "ActualPosition", 0);
			}
			Set(drive, values);
			run.PrimaryTarget = dilutor;
			return null;
		}

		private object MoveAdapter(ActivityRun run, double distance, bool relative)
		{
			var tool = run.RequireTool(gripperCapabilities);
			if (relative)
			{
				// A relative move adds to the stored AdapterDistance, which is 0 when unset.
				distance += Convert.ToDouble(DeviceState(tool, "AdapterDistance") ?? 0.0);
			}
			SetDeviceState(tool, "AdapterDistance", distance);
			run.PrimaryTarget = tool;
			return null;
		}

		private object SetParameter(ActivityRun run)
		{
			var target = run.RequireRef("Target");
			var name = run.Str("Name");
			if (string.IsNullOrEmpty(name) || !target.MachineObjectDescription.HasParameter(name))
			{
				throw Error(PalError.General_ActivityExecution, "{0} has no parameter {1}.", target.Name, name);
			}
			var description = target.MachineObjectDescription.GetParameterDescription(name);
			// String parameters take ValueString; every other type takes ValueInt (default 0), and
			// ConvertTo turns that into the parameter's type.
			var value = description.ValueType == typeof(string) ? (object)run.Str("ValueString") : run.Int("ValueInt", 0);
			var converted = ConvertTo(description, value);
			if (converted == null)
			{
				throw Error(PalError.PreconditionViolated_RuntimeChk_ParamOutOfRange, "The value cannot be set to {0} of {1}.", name, target.Name);
			}
			// Validation errors from the description are rethrown as out-of-range errors with the
			// same message.
			try
			{
				description.CheckValueObject(converted);
			}
			catch (PalException ex)
			{
				throw Error(PalError.PreconditionViolated_RuntimeChk_ParamOutOfRange, ex.Message);
			}
			machine.SetValue(target.ObjectId, name, converted);
			run.PrimaryTarget = target;
			return null;
		}

		private object HomeAxes(ActivityRun run, RobotAxis axis)
		{
			var arm = run.RequireArm();
			var drive = DriveOf(arm, axis);
			if (drive == null)
			{
				throw Error(PalError.General_Homing_Failed, "{0} has no {1} axis.", arm.Name, LetterOf(axis));
			}
			var values = new Dictionary<string, object>();
			AddValue(values, drive, "IsHomed", true);
			Set(drive, values);
			if (axis == RobotAxis.X || axis == RobotAxis.Y || axis == RobotAxis.Z)
			{
				var head = HeadPosition(arm);
				// X homes to HomePosition (default 0), Y homes to 0, and Z keeps its height, and
				// the move adds travel time; V and W only reset ActualPosition to 0.
				var position = axis == RobotAxis.X ? run.SI("HomePosition") ?? 0 : (axis == RobotAxis.Y ? 0 : head.Z);
				var target = axis == RobotAxis.X ? new Vector(position, head.Y, head.Z) : axis == RobotAxis.Y ? new Vector(head.X, position, head.Z) : head;
				MoveArm(run, arm, target);
			}
			else
			{
				SetSI(drive, "ActualPosition", 0);
			}
			run.PrimaryTarget = drive;
			return null;
		}

		private object CalibrateAxes(ActivityRun run)
		{
			var arm = run.RequireArm();
			// Every Drive child is marked calibrated and homed without any move.
			foreach (var drive in machine.GetChildren(arm.ObjectId).Where(c => c.DescriptionName.StartsWith("Drive", StringComparison.Ordinal)))
			{
				var values = new Dictionary<string, object>();
				AddValue(values, drive, "IsCalibrated", true);
				AddValue(values, drive, "IsHomed", true);
				Set(drive, values);
			}
			run.PrimaryTarget = arm;
			return null;
		}

		/// <summary>
		/// Calibrates a coupling: the result is the encoder index position of the axis drive.
		/// </summary>
		private object EncoderIndexOf(ActivityRun run, RobotAxis axis)
		{
			var arm = run.RequireArm();
			var drive = DriveOf(arm, axis);
			if (drive == null)
			{
				throw Error(PalError.General_Referencing_Failed, "{0} has no {1} axis.", arm.Name, LetterOf(axis));
			}
			Set(drive, "IsCalibrated", true);
			run.PrimaryTarget = drive;
			// The result falls back to ReferencePosition, then to 0.
			return new SIValue(GetSI(drive, "EncoderIndexPosition") ?? GetSI(drive, "ReferencePosition") ?? 0);
		}

		/// <summary>
		/// Calibrates the plunger drive by its hall sensor: the results are the drive's encoder index position and
		/// reference position as measured, and the hall sensor's reference distance kept for the tool state (mode 1:
		/// mounted).
		/// </summary>
		private object CalibrateHallSensor(ActivityRun run)
		{
			var result = EncoderIndexOf(run, RobotAxis.W);
			// Relies on EncoderIndexOf having just set PrimaryTarget to the W drive.
			var drive = run.PrimaryTarget;
			run.Results["ReturnValue1"] = new SIValue(GetSI(drive, "EncoderIndexPosition") ?? 0);
			run.Results["ReturnValue2"] = new SIValue(GetSI(drive, "ReferencePosition") ?? 0);
			// CalibrationMode 1 reads the mounted distance; any other mode reads the unmounted
			// one.
			run.Results["ReturnValue3"] = new SIValue(GetSI(drive, run.Int("CalibrationMode", 0) == 1 ? "HallSensorRefDistMounted" : "HallSensorRefDistUnmounted") ?? 0);
			return result;
		}

		/// <summary>
		/// Calibrates the plunger drive: the result is its encoder index position as measured, which a plunger drive of
		/// an LSI/RSI arm also keeps, with its reference position, for the tool state (mode 1: mounted, 0: unmounted).
		/// </summary>
		private object CalibratePlunger(ActivityRun run)
		{
			var result = EncoderIndexOf(run, RobotAxis.W);
			var drive = run.PrimaryTarget;
			string state = run.Int("CalibrationMode", 0) == 1 ? "Mounted" : "Unmounted";
			// Only drives with the mode-suffixed parameters keep the values; other drives only get
			// IsCalibrated from EncoderIndexOf.
			if (drive.MachineObjectDescription.HasParameter("EncoderIndexPosition" + state))
			{
				Set(drive, new Dictionary<string, object>
				{
					{ "EncoderIndexPosition" + state, GetSI(drive, "EncoderIndexPosition") ?? 0 },
					{ "ReferencePosition" + state, GetSI(drive, "ReferencePosition") ?? 0 }
				});
			}
			return result;
		}

		private object ResetArm(ActivityRun run)
		{
			var arm = run.RequireArm();
			// The needle is withdrawn, the held object and location are forgotten, and then errors
			// under the arm are cleared.
			ClearPenetration(arm);
			lock (stateLock)
			{
				var state = StateOf(arm.ObjectId);
				state.AttachedId = null;
				state.LocationId = null;
			}
			ClearDeviceErrors(SubtreeOf(arm));
			run.PrimaryTarget = arm;
			return null;
		}

		private void ClearDeviceErrors(IEnumerable<MachineObjectData> objects)
		{
			// ToList fixes the set before any writing, and only values that are not already 0, or
			// cannot be read, are written.
			foreach (var device in objects.Where(o => o.MachineObjectDescription.HasParameter("DeviceError")).ToList())
			{
				int error;
				if (!device.TryGetValue("DeviceError", out error) || error != 0)
				{
					Set(device, "DeviceError", 0);
				}
			}
		}

		private IEnumerable<MachineObjectData> SubtreeOf(MachineObjectData root)
		{
			var result = new List<MachineObjectData>();
			// Iterative walk with a stack: the root comes first, then each object is followed by
			// its descendants.
			var pending = new Stack<MachineObjectData>();
			pending.Push(root);
			while (pending.Count > 0)
			{
				var current = pending.Pop();
				result.Add(current);
				foreach (var child in machine.GetChildren(current.ObjectId))
				{
					pending.Push(child);
				}
			}
			return result;
		}

		private object ResetCouplingCounters(ActivityRun run)
		{
			// Works on machineObject if given, else on the arm's tool control; each counter is
			// reset only when its flag is true, and with no flag set Set gets an empty dictionary.
			var target = run.Ref("machineObject") ?? ToolControlOf(run.RequireArm());
			var values = new Dictionary<string, object>();
			if (run.Bool("ToolCoupling", false))
			{
				AddValue(values, target, "ToolCouplingCount", 0);
			}
			if (run.Bool("NdlGuideCoupling", false))
			{
				AddValue(values, target, "NdlgdCouplingCount", 0);
			}
			if (run.Bool("PlungerCoupling", false))
			{
				AddValue(values, target, "PlungerCouplingCount", 0);
			}
			Set(target, values);
			run.PrimaryTarget = target;
			return null;
		}

		#endregion

		#region Signals and timers

		/// <summary>
		/// Sets an output signal: mode 1 on, mode 2 off, any other mode a pulse.
		/// </summary>
		private object SetSignal(ActivityRun run, MachineObjectData signal, int mode)
		{
			if (!signal.MachineObjectDescription.HasParameter("SignalOn"))
			{
				throw Error(PalError.General_ActivityExecution, "{0} is not a signal.", signal.Name);
			}
			switch (mode)
			{
				case 1:
					Set(signal, "SignalOn", true);
					break;
				case 2:
					Set(signal, "SignalOn", false);
					break;
				default:
					PulseSignal(signal);
					// A pulse adds the signal's PulseDuration, 0 if unset; switching on or off
					// adds nothing.
					run.NominalDuration += GetSI(signal, "PulseDuration") ?? 0;
					break;
			}
			run.PrimaryTarget = signal;
			return null;
		}

		/// <summary>
		/// Switches a signal on and off again (each change is logged as a signal packet).
		/// </summary>
		internal void PulseSignal(IMachineObjectData signal)
		{
			// Switched on and then off, so the signal always ends off.
			Set(signal, "SignalOn", true);
			Set(signal, "SignalOn", false);
			logger.Debug("Signal {0} pulsed.", signal.Name);
		}

		private object SetScheduledSignal(ActivityRun run)
		{
			var signal = run.RequireRef("Signal");
			var time = run.SI("Time") ?? 0;
			// The pulse waits Time, but no longer than the execution's delay, and not at all
			// without a positive delay; e.g. Time 10 s with a 2 s delay waits 2 s.
			var wait = run.Execution.Delay.HasValue && run.Execution.Delay.Value > TimeSpan.Zero ? TimeSpan.FromSeconds(Math.Min(time, run.Execution.Delay.Value.TotalSeconds)) : TimeSpan.Zero;
			var signalId = signal.ObjectId;
			// The handler returns before the pulse; the pool thread looks the signal up again by
			// ID, so a signal deleted meanwhile is not pulsed.
			ThreadPool.QueueUserWorkItem(_ =>
			{
				Thread.Sleep(wait);
				var current = machine.Find(signalId);
				if (current != null)
				{
					PulseSignal(current);
				}
			});
			run.PrimaryTarget = signal;
			return null;
		}

		private object SignalState(ActivityRun run, MachineObjectData signal)
		{
			bool on;
			run.PrimaryTarget = signal;
			// Objects without SignalOn, or with an unreadable value, read as off.
			return signal.MachineObjectDescription.HasParameter("SignalOn") && signal.TryGetValue("SignalOn", out on) && on;
		}

		/// <summary>
		/// Waits for an input signal. A signal with a simulated source comes after the waiting time of the source; an
		/// input from outside the machine, which the simulation does not have, is taken as given.
		/// </summary>
		private object WaitForSignal(ActivityRun run)
		{
			var signal = run.RequireRef("Signal");
			run.PrimaryTarget = signal;
			bool on;
			// A signal that is already on counts as arrived at once, with no added time.
			if (signal.MachineObjectDescription.HasParameter("SignalOn") && signal.TryGetValue("SignalOn", out on) && on)
			{
				return null;
			}
			MachineObjectReference sourceReference;
			var source = signal.MachineObjectDescription.HasParameter("Source") && signal.TryGetValue("Source", out sourceReference) && sourceReference != null ? machine.Find(sourceReference) : null;
			// Adds the source's WaitingTime, else the signal's BlockingTime, else nothing.
			run.NominalDuration += GetSI(source, "WaitingTime") ?? GetSI(signal, "BlockingTime") ?? 0;
			logger.Debug("Signal {0} simulated as arrived.", signal.Name);
			return null;
		}

		private object StartTimer(ActivityRun run, int timer)
		{
			// A timer number of 0 or below means no timer.
			if (timer <= 0)
			{
				return null;
			}
			lock (stateLock)
			{
				// The start is the simulated now (wall clock plus virtualOffset plus the run's
				// duration so far); starting the same timer again overwrites it.
				timers[timer] = DateTime.Now + virtualOffset + TimeSpan.FromSeconds(run.NominalDuration);
			}
			return null;
		}

		private bool IsTimerStarted(int timer)
		{
			lock (stateLock)
			{
				return timers.ContainsKey(timer);
			}
		}

		private object WaitForTimer(ActivityRun run)
		{
			WaitForTimerOf(run, run.Int("Timer", 0), run.SI("Time") ?? 0, run.SI("Tolerance") ?? 0);
			return null;
		}

		/// <summary>
		/// Waits (in simulated time) until the timer has run for the time; fails if it ran longer than the time and
		/// the tolerance (a tolerance of 0 does not check).
		/// </summary>
		private void WaitForTimerOf(ActivityRun run, int timer, double time, double tolerance)
		{
			if (timer <= 0)
			{
				return;
			}
			DateTime started;
			DateTime now;
			lock (stateLock)
			{
				if (!timers.TryGetValue(timer, out started))
				{
					throw Error(PalError.General_WaitForTimer_State, "The timer {0} was not started.", timer);
				}
				// Now is taken on the same simulated clock that StartTimer used.
				now = DateTime.Now + virtualOffset + TimeSpan.FromSeconds(run.NominalDuration);
			}
			var elapsed = (now - started).TotalSeconds;
			// E.g. started 20 s ago with Time 30 adds 10 s; 40 s ago with Tolerance 5 fails, since
			// 40 > 35; with no tolerance an overrun passes.
			if (tolerance > 0 && elapsed > time + tolerance)
			{
				throw Error(PalError.General_WaitForTimer_TimedOut, "The timer {0} ran {1:0.###} s, longer than {2:0.###} s and the tolerance of {3:0.###} s.", timer, elapsed, time, tolerance);
			}
			if (elapsed < time)
			{
				run.NominalDuration += time - elapsed;
			}
		}

		/// <summary>
		/// Sends the inject signals of the chromatographs (their Injected signals), as an injection would.
		/// </summary>
		internal int EmitInjectSignals()
		{
			var count = 0;
			// Only objects whose description is GCDescription or LCDescription are used, and the
			// result counts the signals pulsed.
			foreach (var chromatograph in machine.Objects.Where(o => o.DescriptionName == "GCDescription" || o.DescriptionName == "LCDescription").ToList())
			{
				foreach (var name in new[] { "Injected", "Injected1", "Injected2", "Injected3", "Injected4" }.Where(n => chromatograph.MachineObjectDescription.HasParameter(n)))
				{
					MachineObjectReference reference;
					var signal = chromatograph.TryGetValue(name, out reference) && reference != null ? machine.Find(reference) : null;
					if (signal != null)
					{
						PulseSignal(signal);
						count++;
					}
				}
			}
			return count;
		}

		#endregion

		/// <summary>
		/// Advances the simulated clock by the part of a duration that was not waited for.
		/// </summary>
		internal void AdvanceClock(TimeSpan simulated, TimeSpan waited)
		{
			// E.g. 10 s simulated and 4 s waited add 6 s to virtualOffset; the offset never
			// decreases.
			if (simulated > waited)
			{
				lock (stateLock)
				{
					virtualOffset += simulated - waited;
				}
			}
		}
	}
}
