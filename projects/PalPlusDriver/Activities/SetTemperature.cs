using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	#region SetTemperature (Activity)
	
	#region Metadata
	/// <summary>
	/// The attribute name must match TypeName; Metadata takes index zero of the attribute list and
	/// throws if the attribute is removed.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "SetTemperature")]
	public class SetTemperature : Implementation.Objects.Activities.Activity
	{
		/// <summary>
		///     Creates a new SetTemperature instance for use in Activity Direct Execution (non-Simulation).
		/// </summary>
		/// <param name="directExecutionSession">The Activity Direct execution session, providing the Activity Monitor to send exceptions to and to get an activity resource for simulating the execution process in simulation (/NOHW).</param>
		public SetTemperature(Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
		{
		}

		/// <summary>
		///     Creates a new SetTemperature instance based on an existing ActivityData object.
		/// </summary>
		/// <param name="dataObject">The ActivityData object provided by the PEX framework as part of the Activity representation.</param>
		internal SetTemperature(ActivityData dataObject) : base(dataObject)
		{
		}

		/// <summary>
		/// Parameterless constructor for callers that fill in parameters afterwards.
		/// </summary>
		public SetTemperature() { }

		/// <summary>
		///     Driver model type name of the Activity.
		/// </summary>
		public static string TypeName => "SetTemperature";

		/// <summary>
		///     Metadata of the Activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata => (DriverModelObjectAttribute) typeof(SetTemperature).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
	#endregion
	
	#region Parameters
	#region Target
	/// <summary>
	///     Gets or sets the 'Target' parameter value of the activity.
	/// </summary>
	public IModuleReference Target
	{
		get
		{
			// A missing Target reads as null, so the module reference has to be checked before
			// use.
			if (TryGetValue("Target", out IModuleReference value))
				return value;
			return null;
		}
		set { this["Target"] = value; }
	}

	/// <summary>
	///     Gets the TargetDefinition definition.
	/// </summary>
	public IParameterDefinition Target_Definition => Definition.GetParameterDefinition("Target");
	#endregion
	
	#region Temperature
	/// <summary>
	///     Gets or sets the 'Temperature' parameter value of the activity.
	/// </summary>
	public Quantity Temperature
	{
		get
		{
			// Temperature and Tolerance are read independently; either may be null when unset.
			if (TryGetValue("Temperature", out Quantity value))
				return value;
			return null;
		}
		set { this["Temperature"] = value; }
	}

	/// <summary>
	///     Gets the TemperatureDefinition definition.
	/// </summary>
	public IParameterDefinition Temperature_Definition => Definition.GetParameterDefinition("Temperature");
	#endregion
	#region Tolerance
	/// <summary>
	///     Gets or sets the 'Tolerance' parameter value of the activity.
	/// </summary>
	public Quantity Tolerance
	{
		get
		{
			if (TryGetValue("Tolerance", out Quantity value))
				return value;
			return null;
		}
		set { this["Tolerance"] = value; }
	}

	/// <summary>
	///     Gets the ToleranceDefinition definition.
	/// </summary>
	public IParameterDefinition Tolerance_Definition => Definition.GetParameterDefinition("Tolerance");
	#endregion
	#region MonitorTemperature
	/// <summary>
	/// 	Gets or sets the 'MonitorTemperature' parameter value of the activity.
	/// </summary>
	public bool? MonitorTemperature
	{
		get
		{
			// The nullable wrapper distinguishes an unset flag, which reads as null, from an
			// explicit false.
			if (TryGetValue("MonitorTemperature", out bool value))
				return value;
			return null;
		}
		set { this["MonitorTemperature"] = value; }
	}

	/// <summary>
	///     Gets the MonitorTemperatureDefinition definition.
	/// </summary>
	public IParameterDefinition MonitorTemperature_Definition => Definition.GetParameterDefinition("MonitorTemperature");
	#endregion
	#region Wait
	/// <summary>
	/// 	Gets or sets the 'Wait' parameter value of the activity.
	/// </summary>
	public bool? Wait
	{
		get
		{
			// Wait reads as null when unset; treating null as false is up to the caller.
			if (TryGetValue("Wait", out bool value))
				return value;
			return null;
		}
		set { this["Wait"] = value; }
	}

	/// <summary>
	///     Gets the WaitDefinition definition.
	/// </summary>
	public IParameterDefinition Wait_Definition => Definition.GetParameterDefinition("Wait");
	#endregion
	#endregion
	}
	#endregion
}
