using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	#region CapObject (Activity)
	
	#region Metadata
	/// <summary>
	/// The attribute name must match TypeName for reflection-based lookup.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "CapObject")]
	public class CapObject : Implementation.Objects.Activities.Activity
	{
		/// <summary>
		///     Creates a new CapObject instance for use in Activity Direct Execution (non-Simulation).
		/// </summary>
		/// <param name="directExecutionSession">The Activity Direct execution session, providing the Activity Monitor to send exceptions to and to get an activity resource for simulating the execution process in simulation (/NOHW).</param>
		public CapObject(Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
		{
		}

		/// <summary>
		///     Creates a new CapObject instance based on an existing ActivityData object.
		/// </summary>
		/// <param name="dataObject">The ActivityData object provided by the PEX framework as part of the Activity representation.</param>
		internal CapObject(ActivityData dataObject) : base(dataObject)
		{
		}

		/// <summary>
		/// Parameterless constructor for callers that set parameters afterwards.
		/// </summary>
		public CapObject() { }

		/// <summary>
		///     Driver model type name of the Activity.
		/// </summary>
		public static string TypeName => "CapObject";

		/// <summary>
		///     Metadata of the Activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata => (DriverModelObjectAttribute) typeof(CapObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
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
	
	#region Capper
	/// <summary>
	///     Gets or sets the 'Capper' parameter value of the activity.
	/// </summary>
	public IModuleReference Capper
	{
		get
		{
			// Capper and Target are separate module references; each reads as null independently.
			if (TryGetValue("Capper", out IModuleReference value))
				return value;
			return null;
		}
		set { this["Capper"] = value; }
	}

	/// <summary>
	///     Gets the CapperDefinition definition.
	/// </summary>
	public IParameterDefinition Capper_Definition => Definition.GetParameterDefinition("Capper");
	#endregion
	#region CapperIndex
	/// <summary>
	/// 	Gets or sets the 'CapperIndex' parameter value of the activity.
	/// </summary>
	public Int32? CapperIndex
	{
		get
		{
			// An unset index reads as null, which is distinct from index zero.
			if (TryGetValue("CapperIndex", out Int32 value))
				return value;
			return null;
		}
		set { this["CapperIndex"] = value; }
	}

	/// <summary>
	///     Gets the CapperIndexDefinition definition.
	/// </summary>
	public IParameterDefinition CapperIndex_Definition => Definition.GetParameterDefinition("CapperIndex");
	#endregion
	#region Dispose
	/// <summary>
	/// 	Gets or sets the 'Dispose' parameter value of the activity.
	/// </summary>
	public Boolean? Dispose
	{
		// This property hides nothing from IDisposable; it is only the 'Dispose' parameter, and it
		// is null when unset.
		get
		{
			if (TryGetValue("Dispose", out Boolean value))
				return value;
			return null;
		}
		set { this["Dispose"] = value; }
	}

	/// <summary>
	///     Gets the DisposeDefinition definition.
	/// </summary>
	public IParameterDefinition Dispose_Definition => Definition.GetParameterDefinition("Dispose");
	#endregion
	#endregion
	}
	#endregion
}
