using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi.Offline;

namespace Telbezo.Palplus.PalPlusApi.Simulation
{
	internal sealed partial class ActivitySimulator
	{
		/// <summary>
		/// One execution of an activity: its checked arguments, the robot arm it runs on, its simulated duration and
		/// the values it returns.
		/// </summary>
		internal sealed class ActivityRun
		{
			private readonly ActivitySimulator simulator;
			private readonly Dictionary<string, object> arguments = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			private MachineObjectData arm;
			private bool armResolved;
			private bool timeParametersCounted;

			internal ActivityRun(ActivitySimulator simulator, IActivityData activity, IActivityDescriptionData description, ActivityExecution execution)
			{
				this.simulator = simulator;
				Activity = activity;
				Description = description;
				Execution = execution;
			}

			internal IActivityData Activity { get; private set; }

			internal IActivityDescriptionData Description { get; private set; }

			internal ActivityExecution Execution { get; private set; }

			internal string Name
			{
				get { return Description.ActivityName; }
			}

			/// <summary>
			/// The simulated duration of the activity, in seconds.
			/// </summary>
			internal double NominalDuration { get; set; }

			/// <summary>
			/// The object the activity worked on; output parameters without a computed value are read from it.
			/// </summary>
			internal IMachineObjectData PrimaryTarget { get; set; }

			/// <summary>
			/// Output values the activity computed under names other than ReturnValue (as the three results of a plunger
			/// calibration); they come before the values read from the objects.
			/// </summary>
			internal readonly Dictionary<string, object> Results = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

			/// <summary>
			/// The robot arm of the session, null if the machine has none.
			/// </summary>
			internal MachineObjectData Arm
			{
				get
				{
					if (!armResolved)
					{
						arm = simulator.ArmOf(Execution.Resources);
						armResolved = true;
					}
					return arm;
				}
			}

			#region Arguments

			/// <summary>
			/// Checks the parameters of the activity against the description: each described parameter has a value
			/// or a default (unless it is optional), values are of the described type and in range, referenced
			/// objects exist, and position indexes fit their containers.
			/// </summary>
			internal void CheckArguments()
			{
				var given = Activity.Parameters.Where(p => p != null).GroupBy(p => p.Name, StringComparer.OrdinalIgnoreCase)
					.ToDictionary(g => g.Key, g => g.First().Value, StringComparer.OrdinalIgnoreCase);
				foreach (var name in given.Keys)
				{
					if (!Description.HasParameter(name))
					{
						throw Error(PalError.General_ActivityExecution, "The activity {0} has no parameter {1}.", Name, name);
					}
				}
				IParameterDescription previous = null;
				foreach (var description in Description.ParameterDescriptions)
				{
					object value;
					if (!given.TryGetValue(description.Name, out value) || value == null)
					{
						if (description.HasDefault)
						{
							value = description.DefaultValue;
						}
						else if (description.IsMandatory)
						{
							throw Error(PalError.PreconditionViolated_ActivityExecution_MissingParameter, "The parameter {0} of the activity {1} has no value.", description.Name, Name);
						}
					}
					if (value != null)
					{
						var converted = ConvertTo(description, value);
						if (converted == null)
						{
							throw Error(PalError.PreconditionViolated_RuntimeChk_ParamOutOfRange, "The value {0} is not valid for the parameter {1} of the activity {2}.", value, description.Name, Name);
						}
						try
						{
							description.CheckValueObject(converted);
						}
						catch (PalException ex)
						{
							throw Error(PalError.PreconditionViolated_RuntimeChk_ParamOutOfRange, "{0} ({1})", ex.Message, Name);
						}
						var reference = converted as MachineObjectReference;
						if (reference != null && simulator.machine.Find(reference) == null)
						{
							throw Error(PalError.General_ActivityExecution, "The object {0} given for the parameter {1} of the activity {2} does not exist.", reference.ObjectName ?? reference.ToString(), description.Name, Name);
						}
						if (previous != null && previous.ValueType == typeof(MachineObjectReference) && description.ValueType == typeof(int) && description.Name.Contains("Index"))
						{
							CheckIndex(Ref(previous.Name), (int)converted, description.Name);
						}
						arguments[description.Name] = converted;
					}
					previous = description;
				}
			}

			private void CheckIndex(IMachineObjectData container, int index, string parameterName)
			{
				if (container == null)
				{
					return;
				}
				var capacity = CapacityOf(container);
				if (index < 0 || (capacity > 0 && index > capacity))
				{
					throw Error(PalError.PreconditionViolated_RuntimeChk_ParamOutOfRange, "The position {0} ({1}) is not a position of {2} (1 to {3}).", index, parameterName, container.Name, capacity);
				}
			}

			/// <summary>
			/// True if the parameter has a value (given or default).
			/// </summary>
			internal bool Has(string name)
			{
				return arguments.ContainsKey(name);
			}

			internal object Arg(string name)
			{
				object value;
				return arguments.TryGetValue(name, out value) ? value : null;
			}

			/// <summary>
			/// Gets a numeric parameter in SI units (the unit parameter values are kept in), null if it has no value.
			/// </summary>
			internal double? SI(string name)
			{
				var value = Arg(name);
				if (value == null)
				{
					return null;
				}
				return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
			}

			internal int Int(string name, int defaultValue)
			{
				var value = Arg(name);
				return value == null ? defaultValue : Convert.ToInt32(value, System.Globalization.CultureInfo.InvariantCulture);
			}

			internal bool Bool(string name, bool defaultValue)
			{
				var value = Arg(name);
				return value is bool ? (bool)value : defaultValue;
			}

			internal string Str(string name)
			{
				return Arg(name) as string;
			}

			/// <summary>
			/// Gets the object a reference parameter names, null if the parameter has no value.
			/// </summary>
			internal MachineObjectData Ref(string name)
			{
				var reference = Arg(name) as MachineObjectReference;
				return reference == null ? null : simulator.machine.Find(reference);
			}

			/// <summary>
			/// Gets the object of the first of the reference parameters that has a value, null if none has.
			/// </summary>
			internal MachineObjectData FirstRef(params string[] names)
			{
				return names.Select(Ref).FirstOrDefault(o => o != null);
			}

			/// <summary>
			/// Gets the objects of all reference parameters with a value.
			/// </summary>
			internal IList<MachineObjectData> AllRefs()
			{
				return Description.ParameterDescriptions.Where(d => d.ValueType == typeof(MachineObjectReference)).Select(d => Ref(d.Name)).Where(o => o != null).ToList();
			}

			/// <summary>
			/// Gets the object of a reference parameter, or fails the activity.
			/// </summary>
			internal MachineObjectData RequireRef(string name)
			{
				var found = Ref(name);
				if (found == null)
				{
					throw Error(PalError.PreconditionViolated_ActivityExecution_MissingParameter, "The activity {0} needs the parameter {1}.", Name, name);
				}
				return found;
			}

			/// <summary>
			/// Gets the robot arm of the session, or fails the activity.
			/// </summary>
			internal MachineObjectData RequireArm()
			{
				if (Arm == null)
				{
					throw Error(PalError.General_ActivityExecution, "The activity {0} needs a robot arm; the session has none.", Name);
				}
				return Arm;
			}

			/// <summary>
			/// Gets the tool mounted on the arm, or fails the activity; with capabilities, the tool must have one of them.
			/// </summary>
			internal MachineObjectData RequireTool(params string[] capabilities)
			{
				var tool = simulator.MountedToolOf(RequireArm());
				if (tool == null)
				{
					throw Error(PalError.PreconditionViolated_WrongTool, "The activity {0} needs a tool mounted on {1}.", Name, Arm.Name);
				}
				if (capabilities.Length > 0 && !capabilities.Any(c => simulator.machine.HasCapability(tool, c)))
				{
					throw Error(PalError.PreconditionViolated_WrongTool, "The tool {0} cannot execute {1}.", tool.Name, Name);
				}
				return tool;
			}

			#endregion

			#region Time and results

			/// <summary>
			/// Adds the durations of the parameters that are times (durations, delays) to the simulated duration (once).
			/// </summary>
			internal void AddDurationsOfTimeParameters(params string[] except)
			{
				if (timeParametersCounted)
				{
					return;
				}
				timeParametersCounted = true;
				foreach (var description in Description.ParameterDescriptions.Where(d => d.HasUnit && d.ValueType == typeof(double) && d.Unit.SIUnitSymbol == "s"))
				{
					if (!except.Contains(description.Name))
					{
						NominalDuration += SI(description.Name) ?? 0;
					}
				}
			}

			/// <summary>
			/// Creates the output parameters the description declares: "ReturnValue" gets the value the activity
			/// computed, others the parameter of the same name of the object worked on, the robot arm, its tool, or the
			/// activity; else their default, else the empty value of their type.
			/// </summary>
			internal IEnumerable<IParameter> CreateOutputs(object returnValue)
			{
				var result = new List<IParameter>();
				foreach (var description in Description.OutputParameterDescriptions)
				{
					object value;
					if (description.Name == "ReturnValue")
					{
						value = returnValue;
					}
					else if (!Results.TryGetValue(description.Name, out value))
					{
						value = FindValue(description.Name);
					}
					if (value == null && description.HasDefault)
					{
						value = description.DefaultValue;
					}
					var converted = (value == null ? null : ConvertTo(description, value)) ?? EmptyValueOf(description.ValueType);
					if (converted == null)
					{
						continue;
					}
					try
					{
						result.Add(description.CreateParameterFromObject(converted));
					}
					catch (Exception ex)
					{
						logger.Warn("Output {0} of {1} cannot be set to {2}: {3}", description.Name, Name, converted, ex.Message);
					}
				}
				return result;
			}

			/// <summary>
			/// Gets the value an output has when the activity found nothing (no liquid, no distance, no text), so that
			/// each declared output is returned.
			/// </summary>
			private static object EmptyValueOf(Type type)
			{
				if (type == typeof(string))
				{
					return string.Empty;
				}
				if (type == typeof(Telbezo.Palplus.Base.Mathematics.Vector))
				{
					return Telbezo.Palplus.Base.Mathematics.Vector.Zero;
				}
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			}

			private object FindValue(string name)
			{
				var candidates = new List<IMachineObjectData>();
				if (PrimaryTarget != null)
				{
					candidates.Add(simulator.machine.Find(PrimaryTarget.ObjectId) ?? PrimaryTarget);
				}
				if (Arm != null)
				{
					candidates.Add(simulator.machine.Find(Arm.ObjectId));
					candidates.Add(simulator.MountedToolOf(Arm));
				}
				foreach (var candidate in candidates.Where(c => c != null && c.MachineObjectDescription != null && c.MachineObjectDescription.HasParameter(name)))
				{
					try
					{
						return candidate.GetValue(name);
					}
					catch (Exception)
					{
						continue;
					}
				}
				return Arg(name);
			}

			#endregion
		}
	}
}
