using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi.Offline;

namespace Telbezo.Palplus.PalPlusApi.Simulation
{
	/// <summary>
	/// Executes activities on the in-memory machine. An activity is checked against its description (mandatory
	/// parameters, ranges, referenced objects) and against the state of the robot (mounted tool, penetrated object,
	/// content of the syringe, free positions, ...); then its effect is applied to the machine objects (axis
	/// positions, mounted and parked tools, vials moved, liquid volumes, temperatures, signals, counters), and its
	/// result carries the output parameters its description declares, computed from that state.
	/// </summary>
	/// <remarks>
	/// The robot state that the machine objects do not hold (the content of the syringes, the object the needle is
	/// in, the home positions of transported vials, the timers) is kept here. Simulated durations advance a virtual
	/// clock, which the timers use; the wall clock time an activity takes is given by the caller.
	/// </remarks>
	internal sealed partial class ActivitySimulator
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(ActivitySimulator).FullName);

		private static readonly Regex trailingNumber = new Regex(@"(\d+)$");

		/// <summary>
		/// The speed assumed for moves of the robot arm, in m/s, to estimate their durations.
		/// </summary>
		private const double ArmSpeed = 0.5;

		/// <summary>
		/// The room temperature in degree Celsius, which a heater without control approaches.
		/// </summary>
		private const double AmbientTemperature = 25.0;

		/// <summary>
		/// What the simulation knows about a robot arm beyond its machine objects.
		/// </summary>
		private sealed class ArmState
		{
			/// <summary>
			/// The head position (SI), used when the arm has no drives.
			/// </summary>
			internal Vector Head = Vector.Zero;

			/// <summary>
			/// The object the arm is at (and its position index), null if none.
			/// </summary>
			internal Guid? LocationId;
			internal int LocationIndex;

			/// <summary>
			/// The object the needle is in, null if the needle is not penetrated.
			/// </summary>
			internal Guid? PenetratedId;
			internal int PenetratedIndex;
			internal double PenetrationDepth;

			/// <summary>
			/// The object the arm holds (grabbed, or carried on the needle), null if none.
			/// </summary>
			internal Guid? AttachedId;
		}

		/// <summary>
		/// Where a transported vial came from.
		/// </summary>
		private sealed class VialHome
		{
			internal Guid ContainerId;
			internal int Index;
		}

		private readonly OfflineMachine machine;
		private readonly object stateLock = new object();
		private readonly Dictionary<Guid, ArmState> arms = new Dictionary<Guid, ArmState>();
		private readonly Dictionary<Guid, double> syringeContents = new Dictionary<Guid, double>();
		private readonly Dictionary<Guid, VialHome> vialHomes = new Dictionary<Guid, VialHome>();
		private readonly Dictionary<Guid, int> vialIndexes = new Dictionary<Guid, int>();
		private readonly Dictionary<int, DateTime> timers = new Dictionary<int, DateTime>();
		private readonly Dictionary<Guid, Dictionary<string, object>> deviceStates = new Dictionary<Guid, Dictionary<string, object>>();
		private readonly Dictionary<Guid, bool> capped = new Dictionary<Guid, bool>();
		private TimeSpan virtualOffset = TimeSpan.Zero;

		/// <summary>
		/// Initializes the simulation of a machine.
		/// </summary>
		internal ActivitySimulator(OfflineMachine machine)
		{
			this.machine = machine;
			machine.Loaded += (sender, e) => Clear();
			machine.MachineObjectChanged += (sender, e) =>
			{
				if (e.ChangedType == MachineObjectChangedType.Deleted && e.ModifiedMachineObject != null)
				{
					ForgetVial(e.ModifiedMachineObject.ObjectId);
				}
			};
		}

		/// <summary>
		/// The machine the activities run on.
		/// </summary>
		internal OfflineMachine Machine
		{
			get { return machine; }
		}

		/// <summary>
		/// Forgets the robot state (after a new configuration was loaded).
		/// </summary>
		internal void Clear()
		{
			lock (stateLock)
			{
				arms.Clear();
				syringeContents.Clear();
				vialHomes.Clear();
				vialIndexes.Clear();
				timers.Clear();
				deviceStates.Clear();
				capped.Clear();
			}
		}

		#region Execution

		/// <summary>
		/// Executes an activity.
		/// </summary>
		/// <param name="activity">The activity.</param>
		/// <param name="execution">The execution context: client, resources, waiting, abort.</param>
		/// <returns>The result with the output parameters.</returns>
		/// <exception cref="PalActivityRuntimeError">The activity failed; nothing of it was applied if the failure was
		/// found by the checks before its effect.</exception>
		internal ActivityResultData Execute(IActivityData activity, ActivityExecution execution)
		{
			if (activity == null)
			{
				throw new ArgumentNullException("activity");
			}
			var description = machine.GetActivityDescription(activity.ActivityName) ?? activity.ActivityDescription;
			if (description == null || machine.GetActivityDescription(description.ActivityName) == null)
			{
				throw Error(PalError.General_ActivityExecution, "The activity {0} is not known to the machine.", activity.ActivityName);
			}
			var run = new ActivityRun(this, activity, description, execution);
			execution.Begin();
			run.CheckArguments();
			object returnValue;
			ActivityHandler handler;
			if (Handlers.TryGetValue(description.ActivityName, out handler))
			{
				returnValue = handler(run);
			}
			else
			{
				returnValue = ExecuteGeneric(run);
			}
			var outputs = run.CreateOutputs(returnValue);
			var waited = execution.Finish();
			AdvanceClock(TimeSpan.FromSeconds(run.NominalDuration), waited);
			logger.Debug("Activity {0} simulated ({1:0.###} s simulated, {2:0.###} s waited).", description.ActivityName, run.NominalDuration, waited.TotalSeconds);
			return new ActivityResultData(description, null, outputs);
		}

		/// <summary>
		/// Creates the error of a failed activity.
		/// </summary>
		internal static PalActivityRuntimeError Error(PalError reason, string format, params object[] args)
		{
			var message = args.Length == 0 ? format : string.Format(format, args);
			// Localized as the robot's own errors are: by the reason's name without its category (e.g.
			// MountManualToolUtility_MountingFailed) where the messages have it, else as the failed task with the message.
			var name = reason.ToString();
			var key = name.Substring(name.IndexOf('_') + 1);
			return ModelTranslations.Get(key) != null
				? new PalActivityRuntimeError(message, reason, (Exception)null, key, args)
				: new PalActivityRuntimeError(message, reason, (Exception)null, "MessageExecuteTaskFailedInfo", new object[] { message });
		}

		#endregion

		#region Robot arms, drives and tools

		/// <summary>
		/// Gets the robot arm that the resources select: the right arm for the right resource alone, the left (or
		/// only) arm otherwise; null if the machine has no arm.
		/// </summary>
		internal MachineObjectData ArmOf(RobotResources resources)
		{
			var allArms = machine.Objects.Where(o => machine.HasCapability(o, ParametersNames.IRobotArm)).ToList();
			if ((resources & RobotResources.Right) != 0 && (resources & RobotResources.Left) == 0)
			{
				return allArms.FirstOrDefault(a => a.Name.ToUpperInvariant().Contains("RIGHT")) ?? (allArms.Count > 1 ? allArms[1] : null);
			}
			return allArms.FirstOrDefault(a => a.Name.ToUpperInvariant().Contains("LEFT")) ?? allArms.FirstOrDefault(a => !a.Name.ToUpperInvariant().Contains("RIGHT"));
		}

		/// <summary>
		/// Gets the resource (left or right) of a robot arm.
		/// </summary>
		internal RobotResources ResourceOf(IMachineObjectData arm)
		{
			var right = ArmOf(RobotResources.Right);
			return right != null && arm != null && right.ObjectId == arm.ObjectId ? RobotResources.Right : RobotResources.Left;
		}

		/// <summary>
		/// Gets the robot arm a reference names, or throws.
		/// </summary>
		internal MachineObjectData FindArm(MachineObjectReference reference)
		{
			var arm = reference != null ? machine.Find(reference) : null;
			if (arm == null || !machine.HasCapability(arm, ParametersNames.IRobotArm))
			{
				throw new PalInvalidResourceException(string.Format("{0} is not a robot arm of the machine.", reference));
			}
			return arm;
		}

		private ArmState StateOf(Guid armId)
		{
			ArmState state;
			if (!arms.TryGetValue(armId, out state))
			{
				state = new ArmState();
				arms.Add(armId, state);
			}
			return state;
		}

		/// <summary>
		/// Gets the tool control of the arm (the object the mounted tool is the child of), null if it has none.
		/// </summary>
		internal MachineObjectData ToolControlOf(IMachineObjectData arm)
		{
			if (arm == null)
			{
				return null;
			}
			var children = machine.GetChildren(arm.ObjectId);
			return children.FirstOrDefault(c => c.DescriptionName.Contains(ParametersNames.ToolControlRsi))
				?? children.FirstOrDefault(c => c.DescriptionName.Contains(ParametersNames.ToolControl))
				?? children.FirstOrDefault(c => c.DescriptionName.Contains(ParametersNames.AdapterControl))
				?? children.FirstOrDefault(c => machine.HasCapability(c, ParametersNames.IToolControl));
		}

		/// <summary>
		/// Gets the tool mounted on the arm, null if none.
		/// </summary>
		internal MachineObjectData MountedToolOf(IMachineObjectData arm)
		{
			var control = ToolControlOf(arm);
			return control == null ? null : machine.GetChildren(control.ObjectId).FirstOrDefault(c => machine.HasCapability(c, "ITool") || !IsSmartObject(c));
		}

		private bool IsSmartObject(IMachineObjectData machineObject)
		{
			return machine.HasCapability(machineObject, "IToolSmartObject") || machine.HasCapability(machineObject, "ISmartSyringe");
		}

		/// <summary>
		/// Gets the drive of an axis of the arm, null if the arm has none.
		/// </summary>
		internal MachineObjectData DriveOf(IMachineObjectData arm, RobotAxis axis)
		{
			if (arm == null)
			{
				return null;
			}
			var prefix = "Drive" + LetterOf(axis);
			return machine.GetChildren(arm.ObjectId).FirstOrDefault(c => c.DescriptionName.StartsWith(prefix, StringComparison.Ordinal));
		}

		/// <summary>
		/// Gets the letter of an axis (its drives are named DriveX, DriveY, DriveZ, DriveV, DriveW).
		/// </summary>
		internal static string LetterOf(RobotAxis axis)
		{
			switch (axis)
			{
				case RobotAxis.X:
					return "X";
				case RobotAxis.Y:
					return "Y";
				case RobotAxis.Z:
					return "Z";
				case RobotAxis.V:
					return "V";
				case RobotAxis.W:
					return "W";
				default:
					return ((int)axis).ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Gets the position of the head of the arm (SI): the actual positions of its X, Y and Z drives.
		/// </summary>
		internal Vector HeadPosition(IMachineObjectData arm)
		{
			lock (stateLock)
			{
				var state = StateOf(arm.ObjectId);
				var x = DriveOf(arm, RobotAxis.X);
				var y = DriveOf(arm, RobotAxis.Y);
				var z = DriveOf(arm, RobotAxis.Z);
				return Millimetres(
					x != null ? GetSI(x, "ActualPosition") ?? 0 : state.Head.X,
					y != null ? GetSI(y, "ActualPosition") ?? 0 : state.Head.Y,
					z != null ? GetSI(z, "ActualPosition") ?? 0 : state.Head.Z);
			}
		}

		/// <summary>
		/// Gets the position of the mounted tool (SI): the head moved by the calibration of the tool; the head if no
		/// tool is mounted.
		/// </summary>
		internal Vector ToolPosition(IMachineObjectData arm)
		{
			var head = HeadPosition(arm);
			var tool = MountedToolOf(arm);
			Vector calibration;
			var parameter = ResourceOf(arm) == RobotResources.Right ? "CalibrationRightHead" : "CalibrationLeftHead";
			if (tool != null && tool.MachineObjectDescription.HasParameter(parameter) && tool.TryGetValue(parameter, out calibration))
			{
				return Millimetres(head.X + calibration.X, head.Y + calibration.Y, head.Z + calibration.Z);
			}
			return head;
		}

		/// <summary>
		/// Gets the position of the tip of the mounted tool (SI): the tool position lowered by the needle length.
		/// </summary>
		internal Vector ToolTipPosition(IMachineObjectData arm)
		{
			var tool = ToolPosition(arm);
			var mounted = MountedToolOf(arm);
			var length = mounted == null ? 0 : GetSI(mounted, "NeedleLength") ?? GetSI(mounted, "Length") ?? 0;
			return Millimetres(tool.X, tool.Y, tool.Z - length);
		}

		/// <summary>
		/// Gets the position of a part of the arm (SI).
		/// </summary>
		internal Vector PartPosition(IMachineObjectData arm, RobotPart part)
		{
			switch (part)
			{
				case RobotPart.Tool:
					return ToolPosition(arm);
				case RobotPart.ToolTip:
				case RobotPart.Syringe:
					return ToolTipPosition(arm);
				default:
					return HeadPosition(arm);
			}
		}

		/// <summary>
		/// Gets the position of an axis of the arm (SI): X, Y, Z of the part, or the actual position of the V or W
		/// drive.
		/// </summary>
		internal double AxisPosition(IMachineObjectData arm, RobotAxis axis, RobotPart part)
		{
			switch (axis)
			{
				case RobotAxis.X:
					return PartPosition(arm, part).X;
				case RobotAxis.Y:
					return PartPosition(arm, part).Y;
				case RobotAxis.Z:
					return PartPosition(arm, part).Z;
				default:
					var drive = DriveOf(arm, axis);
					if (drive == null)
					{
						throw new PalInvalidResourceException(string.Format("The robot arm {0} has no {1} axis.", arm.Name, LetterOf(axis)));
					}
					return GetSI(drive, "ActualPosition") ?? 0;
			}
		}

		/// <summary>
		/// Moves the head of the arm (SI); the drives' actual positions follow. With simulated updates the drives
		/// pass intermediate positions.
		/// </summary>
		internal void MoveHead(IMachineObjectData arm, Vector target, ActivityExecution execution)
		{
			var start = HeadPosition(arm);
			var steps = execution != null && execution.NotificationUpdates ? 4 : 1;
			for (var step = 1; step <= steps; step++)
			{
				var f = (double)step / steps;
				var position = new Vector(start.X + (target.X - start.X) * f, start.Y + (target.Y - start.Y) * f, start.Z + (target.Z - start.Z) * f);
				if (steps > 1 && step < steps)
				{
					execution.Pause(steps);
				}
				SetHead(arm, position);
			}
		}

		private void SetHead(IMachineObjectData arm, Vector position)
		{
			lock (stateLock)
			{
				StateOf(arm.ObjectId).Head = position;
			}
			SetAxis(arm, RobotAxis.X, position.X);
			SetAxis(arm, RobotAxis.Y, position.Y);
			SetAxis(arm, RobotAxis.Z, position.Z);
		}

		/// <summary>
		/// Sets the actual position of an axis drive of the arm (SI).
		/// </summary>
		internal void SetAxis(IMachineObjectData arm, RobotAxis axis, double positionSI)
		{
			var drive = DriveOf(arm, axis);
			if (drive != null)
			{
				SetSI(drive, "ActualPosition", positionSI);
			}
		}

		/// <summary>
		/// Throws if a position of an axis is outside of the limits of its drive.
		/// </summary>
		internal void CheckAxisLimit(IMachineObjectData arm, RobotAxis axis, double positionSI)
		{
			var drive = DriveOf(arm, axis);
			if (drive == null)
			{
				return;
			}
			bool check;
			if (drive.MachineObjectDescription.HasParameter("CheckAxisLimit") && drive.TryGetValue("CheckAxisLimit", out check) && !check)
			{
				return;
			}
			var lower = GetSI(drive, "LowerAxisLimit");
			var upper = GetSI(drive, "UpperAxisLimit");
			if (lower.HasValue && upper.HasValue && upper.Value > lower.Value && (positionSI < lower.Value - 1e-9 || positionSI > upper.Value + 1e-9))
			{
				throw Error(PalError.General_PalDrive_TargetOutsideOfAxisLimit, "The position {0:0.###} mm of the {1} axis of {2} is outside of its limits ({3:0.###} to {4:0.###} mm).",
					MillimetresOf(positionSI), LetterOf(axis), arm.Name, MillimetresOf(lower.Value), MillimetresOf(upper.Value));
			}
		}

		/// <summary>
		/// Gets the position of an object for the arm (SI): its teach point for the arm, else the position of its
		/// parent; null if neither is taught.
		/// </summary>
		internal Vector? ObjectPosition(IMachineObjectData target, IMachineObjectData arm)
		{
			var resource = ResourceOf(arm);
			for (IMachineObjectData current = target; current != null; current = machine.GetParent(current.ObjectId))
			{
				var points = current.GetTeachPoints(resource).ToList();
				if (points.Count == 0)
				{
					points = current.GetTeachPoints(RobotResources.Left | RobotResources.Right).ToList();
				}
				if (points.Count > 0)
				{
					return points[0];
				}
			}
			return null;
		}

		/// <summary>
		/// Creates a position from SI components, shown in millimetres.
		/// </summary>
		internal static Vector Millimetres(double x, double y, double z)
		{
			return new Vector(new Vector(x, y, z), "mm");
		}

		/// <summary>
		/// Gets a volume in SI units in microlitres, for messages.
		/// </summary>
		internal static double Microlitres(double volumeSI)
		{
			return UnitPool.GetUnit("uL").ConvertFromSI(volumeSI);
		}

		/// <summary>
		/// Gets a length in SI units in millimetres, for messages.
		/// </summary>
		internal static double MillimetresOf(double lengthSI)
		{
			return UnitPool.GetUnit("mm").ConvertFromSI(lengthSI);
		}

		#endregion

		#region Values of machine objects

		/// <summary>
		/// Gets a numeric parameter of an object in SI units (the unit parameter values are kept in), null if the
		/// object has no such parameter or no value.
		/// </summary>
		internal static double? GetSI(IMachineObjectData machineObject, string name)
		{
			if (machineObject == null || machineObject.MachineObjectDescription == null || !machineObject.MachineObjectDescription.HasParameter(name))
			{
				return null;
			}
			object value;
			try
			{
				value = machineObject.GetValue(name);
			}
			catch (Exception)
			{
				return null;
			}
			if (value is double)
			{
				return (double)value;
			}
			if (value is int)
			{
				return (int)value;
			}
			return null;
		}

		/// <summary>
		/// Sets a numeric parameter of an object from a value in SI units (nothing if it has no such parameter).
		/// </summary>
		internal void SetSI(IMachineObjectData machineObject, string name, double valueSI)
		{
			var values = new Dictionary<string, object>();
			AddSI(values, machineObject, name, valueSI);
			Set(machineObject, values);
		}

		/// <summary>
		/// Adds the value (SI) of a numeric parameter the object has to a set of values.
		/// </summary>
		internal static void AddSI(IDictionary<string, object> values, IMachineObjectData machineObject, string name, double valueSI)
		{
			if (machineObject == null || !machineObject.MachineObjectDescription.HasParameter(name))
			{
				return;
			}
			var description = machineObject.MachineObjectDescription.GetParameterDescription(name);
			if (description.ValueType == typeof(int))
			{
				values[name] = (int)Math.Round(valueSI);
			}
			else if (description.ValueType == typeof(double))
			{
				values[name] = valueSI;
			}
		}

		/// <summary>
		/// Adds the value, given in the unit of the parameter's description, of a numeric parameter the object has.
		/// </summary>
		internal static void AddInUnit(IDictionary<string, object> values, IMachineObjectData machineObject, string name, double value)
		{
			if (machineObject == null || !machineObject.MachineObjectDescription.HasParameter(name))
			{
				return;
			}
			var description = machineObject.MachineObjectDescription.GetParameterDescription(name);
			AddSI(values, machineObject, name, description.HasUnit ? description.Unit.ConvertToSI(value) : value);
		}

		/// <summary>
		/// Adds a value of a parameter the object has (of a matching type) to a set of values.
		/// </summary>
		internal static void AddValue(IDictionary<string, object> values, IMachineObjectData machineObject, string name, object value)
		{
			if (machineObject == null || value == null || !machineObject.MachineObjectDescription.HasParameter(name))
			{
				return;
			}
			var converted = ConvertTo(machineObject.MachineObjectDescription.GetParameterDescription(name), value);
			if (converted != null)
			{
				values[name] = converted;
			}
		}

		/// <summary>
		/// Sets parameter values of a machine object (one change).
		/// </summary>
		internal void Set(IMachineObjectData machineObject, IDictionary<string, object> values)
		{
			if (machineObject == null || values.Count == 0)
			{
				return;
			}
			machine.SetValues(machineObject.ObjectId, values);
		}

		/// <summary>
		/// Sets a parameter of a machine object if it has it.
		/// </summary>
		internal void Set(IMachineObjectData machineObject, string name, object value)
		{
			var values = new Dictionary<string, object>();
			AddValue(values, machineObject, name, value);
			Set(machineObject, values);
		}

		/// <summary>
		/// Adds one to a counter of an object (if it has it); with decrement, counts a remaining counter down instead.
		/// </summary>
		internal static void AddCount(IDictionary<string, object> values, IMachineObjectData machineObject, string name, int amount)
		{
			int current;
			if (machineObject != null && machineObject.MachineObjectDescription.HasParameter(name) && machineObject.TryGetValue(name, out current))
			{
				object pending;
				if (values.TryGetValue(name, out pending) && pending is int)
				{
					current = (int)pending;
				}
				values[name] = current + amount;
			}
			else if (machineObject != null && machineObject.MachineObjectDescription.HasParameter(name)
				&& machineObject.MachineObjectDescription.GetParameterDescription(name).ValueType == typeof(int))
			{
				values[name] = amount;
			}
		}

		/// <summary>
		/// Converts a value to the type of a parameter description (numbers between each other, quantities to the SI
		/// value that parameters keep); null if it cannot be converted.
		/// </summary>
		internal static object ConvertTo(IParameterDescription description, object value)
		{
			var type = description.ValueType;
			if (value == null)
			{
				return null;
			}
			if (value is Quantity)
			{
				value = ((Quantity)value).ValueSI;
			}
			if (value is SIValue)
			{
				value = ((SIValue)value).Value;
			}
			if (type.IsInstanceOfType(value))
			{
				return value;
			}
			try
			{
				if (type == typeof(double) || type == typeof(int) || type == typeof(bool) || type == typeof(float))
				{
					if (type == typeof(int) && value is double)
					{
						return (int)Math.Round((double)value);
					}
					return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
				}
				if (type == typeof(string))
				{
					return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
				}
				if (type == typeof(MachineObjectReference) && value is IMachineObjectData)
				{
					return ((IMachineObjectData)value).GetReference();
				}
			}
			catch (Exception)
			{
				return null;
			}
			return null;
		}

		/// <summary>
		/// Gets the index of a vial (or other object at a position) in its tray, rack or station: kept by the
		/// simulation once the vial was placed, else the number at the end of its name, else its place among the
		/// objects of the container.
		/// </summary>
		internal int IndexOf(IMachineObjectData vial)
		{
			lock (stateLock)
			{
				int index;
				if (vialIndexes.TryGetValue(vial.ObjectId, out index))
				{
					return index;
				}
			}
			var match = trailingNumber.Match(vial.Name ?? string.Empty);
			if (match.Success)
			{
				return int.Parse(match.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
			}
			var parent = machine.GetParent(vial.ObjectId);
			if (parent == null)
			{
				return 0;
			}
			var siblings = machine.GetChildren(parent.ObjectId).Where(IsPositionObject).ToList();
			return siblings.FindIndex(s => s.ObjectId == vial.ObjectId) + 1;
		}

		/// <summary>
		/// Gets the vial (or other object) at a position of a tray, rack or station, null if the position is empty.
		/// A position below 1 is the container itself when it is a vial.
		/// </summary>
		internal MachineObjectData ObjectAt(IMachineObjectData container, int index)
		{
			if (container == null)
			{
				return null;
			}
			if (index < 1)
			{
				return IsVial(container) ? machine.Find(container.ObjectId) : null;
			}
			return machine.GetChildren(container.ObjectId).FirstOrDefault(c => IsPositionObject(c) && IndexOf(c) == index);
		}

		/// <summary>
		/// True for an object that takes a position of its container: a vial, a wash or waste vial, or another
		/// object the needle can go into.
		/// </summary>
		internal bool IsPositionObject(IMachineObjectData machineObject)
		{
			return IsVial(machineObject) || machine.HasCapability(machineObject, "IPenetratable") || machine.HasCapability(machineObject, "IWashSource")
				|| machine.HasCapability(machineObject, "IWaste");
		}

		/// <summary>
		/// True for a vial (an object that can be transported and holds liquid).
		/// </summary>
		internal bool IsVial(IMachineObjectData machineObject)
		{
			return machine.HasCapability(machineObject, "IVial") || machine.HasCapability(machineObject, "IVolatileVial")
				|| machineObject.DescriptionName == "VialDescription";
		}

		/// <summary>
		/// Gets the number of positions of a tray, rack or other container, 0 if unknown.
		/// </summary>
		internal static int CapacityOf(IMachineObjectData container)
		{
			var maxIndex = GetSI(container, "MaxIndex");
			if (maxIndex.HasValue && maxIndex.Value > 0)
			{
				return (int)maxIndex.Value;
			}
			var count = GetSI(container, "PositionCount") ?? GetSI(container, "WashVialCount");
			return count.HasValue ? (int)count.Value : 0;
		}

		/// <summary>
		/// Places a vial at a position of a container (the vial becomes its child).
		/// </summary>
		internal void PlaceVial(IMachineObjectData vial, IMachineObjectData container, int index)
		{
			var parent = machine.GetParent(vial.ObjectId);
			lock (stateLock)
			{
				if (!vialHomes.ContainsKey(vial.ObjectId) && parent != null)
				{
					vialHomes[vial.ObjectId] = new VialHome { ContainerId = parent.ObjectId, Index = IndexOf(vial) };
				}
				vialIndexes[vial.ObjectId] = index;
			}
			if (parent == null || parent.ObjectId != container.ObjectId)
			{
				machine.Move(vial.ObjectId, container.GetReference());
			}
		}

		/// <summary>
		/// Registers the position of a vial created at a position.
		/// </summary>
		internal void RegisterVial(Guid vialId, int index)
		{
			lock (stateLock)
			{
				vialIndexes[vialId] = index;
			}
		}

		/// <summary>
		/// Forgets a vial that was removed.
		/// </summary>
		internal void ForgetVial(Guid vialId)
		{
			lock (stateLock)
			{
				vialIndexes.Remove(vialId);
				vialHomes.Remove(vialId);
				capped.Remove(vialId);
				foreach (var state in arms.Values.Where(s => s.AttachedId == vialId))
				{
					state.AttachedId = null;
				}
			}
		}

		/// <summary>
		/// Gets the liquid in the syringe of a tool (SI, m³).
		/// </summary>
		internal double ContentOf(IMachineObjectData tool)
		{
			lock (stateLock)
			{
				double content;
				return syringeContents.TryGetValue(tool.ObjectId, out content) ? content : 0;
			}
		}

		private void SetContent(IMachineObjectData tool, double contentSI)
		{
			lock (stateLock)
			{
				syringeContents[tool.ObjectId] = Math.Max(0, contentSI);
			}
		}

		private object DeviceState(IMachineObjectData device, string name)
		{
			lock (stateLock)
			{
				Dictionary<string, object> states;
				object value;
				return deviceStates.TryGetValue(device.ObjectId, out states) && states.TryGetValue(name, out value) ? value : null;
			}
		}

		private void SetDeviceState(IMachineObjectData device, string name, object value)
		{
			lock (stateLock)
			{
				Dictionary<string, object> states;
				if (!deviceStates.TryGetValue(device.ObjectId, out states))
				{
					states = new Dictionary<string, object>();
					deviceStates.Add(device.ObjectId, states);
				}
				states[name] = value;
			}
		}

		#endregion

		/// <summary>
		/// A number in SI units (the unit parameter values are kept in), for a parameter with any unit.
		/// </summary>
		internal sealed class SIValue
		{
			internal SIValue(double value)
			{
				Value = value;
			}

			internal double Value { get; private set; }
		}

		#region Reset

		/// <summary>
		/// Resets all modules: device errors are cleared, the drives are homed, the arms go to their home positions,
		/// the needles are taken out.
		/// </summary>
		internal void ResetAll(ActivityExecution execution)
		{
			foreach (var device in machine.Objects.Where(o => o.MachineObjectDescription != null && o.MachineObjectDescription.HasParameter("DeviceError")))
			{
				var values = new Dictionary<string, object>();
				AddValue(values, device, "DeviceError", 0);
				AddValue(values, device, "IsHomed", true);
				Set(device, values);
			}
			foreach (var arm in machine.Objects.Where(o => machine.HasCapability(o, ParametersNames.IRobotArm)).ToList())
			{
				lock (stateLock)
				{
					var state = StateOf(arm.ObjectId);
					state.PenetratedId = null;
					state.LocationId = null;
				}
				MoveHead(arm, HomeOf(arm), execution);
			}
		}

		private Vector HomeOf(IMachineObjectData arm)
		{
			Vector home;
			if (arm.MachineObjectDescription.HasParameter("HomePosition") && arm.TryGetValue("HomePosition", out home))
			{
				return home;
			}
			return new Vector(0, 0, HeadPosition(arm).Z);
		}

		#endregion

		/// <summary>
		/// The execution context of an activity: who runs it on which resources, how long the simulated work takes
		/// in wall clock time, and the request to abort.
		/// </summary>
		internal sealed class ActivityExecution
		{
			private readonly WaitHandle abortRequested;

			/// <summary>
			/// Initializes an execution context.
			/// </summary>
			/// <param name="clientId">The client running the activity.</param>
			/// <param name="resources">The robot resources of the session.</param>
			/// <param name="delay">The wall clock time an activity takes; null for none.</param>
			/// <param name="notificationUpdates">True to pass intermediate states (positions, temperatures).</param>
			/// <param name="abortRequested">Set when the activity is to be aborted.</param>
			internal ActivityExecution(Guid clientId, RobotResources resources, TimeSpan? delay, bool notificationUpdates, WaitHandle abortRequested)
			{
				ClientId = clientId;
				Resources = resources;
				Delay = delay;
				NotificationUpdates = notificationUpdates;
				this.abortRequested = abortRequested;
			}

			internal Guid ClientId { get; private set; }

			internal RobotResources Resources { get; private set; }

			internal TimeSpan? Delay { get; private set; }

			internal bool NotificationUpdates { get; private set; }

			private TimeSpan waited;

			/// <summary>
			/// Starts an activity: none of its wall clock time was waited yet.
			/// </summary>
			internal void Begin()
			{
				waited = TimeSpan.Zero;
				CheckAbort();
			}

			/// <summary>
			/// Waits a part of the wall clock time of the activity (its delay divided by the parts); throws if an
			/// abort was requested.
			/// </summary>
			internal void Pause(int parts)
			{
				var wait = Delay.HasValue && Delay.Value > TimeSpan.Zero ? TimeSpan.FromTicks(Delay.Value.Ticks / Math.Max(1, parts)) : TimeSpan.Zero;
				if (waited + wait > (Delay ?? TimeSpan.Zero))
				{
					wait = (Delay ?? TimeSpan.Zero) - waited;
				}
				Wait(wait);
			}

			/// <summary>
			/// Waits the rest of the wall clock time of the activity; returns the time waited for the activity.
			/// </summary>
			internal TimeSpan Finish()
			{
				var rest = (Delay ?? TimeSpan.Zero) - waited;
				Wait(rest > TimeSpan.Zero ? rest : TimeSpan.Zero);
				return waited;
			}

			private void Wait(TimeSpan wait)
			{
				if (abortRequested != null && abortRequested.WaitOne(wait < TimeSpan.Zero ? TimeSpan.Zero : wait))
				{
					throw new PalUserAbortActivityException("The activity was aborted.");
				}
				if (wait > TimeSpan.Zero)
				{
					waited += wait;
				}
			}

			/// <summary>
			/// Throws if an abort was requested.
			/// </summary>
			internal void CheckAbort()
			{
				if (abortRequested != null && abortRequested.WaitOne(0))
				{
					throw new PalUserAbortActivityException("The activity was aborted.");
				}
			}
		}
	}
}
