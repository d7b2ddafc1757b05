using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	#region DispenseSyringe (Activity)
	
	#region Metadata
	/// <summary>
	/// The type name in this attribute must stay equal to TypeName, because Metadata reads the
	/// attribute back by reflection and the driver model matches activities by this string.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "DispenseSyringe")]
	public class DispenseSyringe : Implementation.Objects.Activities.Activity
	{
		/// <summary>
		///     Creates a new DispenseSyringe instance for use in Activity Direct Execution (non-Simulation).
		/// </summary>
		/// <param name="directExecutionSession">The Activity Direct execution session, providing the Activity Monitor to send exceptions to and to get an activity resource for simulating the execution process in simulation (/NOHW).</param>
		public DispenseSyringe(Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
		{
		}

		/// <summary>
		///     Creates a new DispenseSyringe instance based on an existing ActivityData object.
		/// </summary>
		/// <param name="dataObject">The ActivityData object provided by the PEX framework as part of the Activity representation.</param>
		internal DispenseSyringe(ActivityData dataObject) : base(dataObject)
		{
		}

		/// <summary>
		/// Parameterless constructor leaves the base to set up the activity; it carries no session
		/// or data object.
		/// </summary>
		public DispenseSyringe() { }

		/// <summary>
		///     Driver model type name of the Activity.
		/// </summary>
		public static string TypeName => "DispenseSyringe";

		/// <summary>
		///     Metadata of the Activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata => (DriverModelObjectAttribute) typeof(DispenseSyringe).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
	#endregion
	
	#region Parameters
	#region Volume
	/// <summary>
	///     Gets or sets the 'Volume' parameter value of the activity. This is syringe dispense volume.
	/// </summary>
	public Quantity Volume
	{
		get
		{
			// A parameter that was never set reads as null rather than throwing, so callers must
			// check before using the quantity.
			if (TryGetValue("Volume", out Quantity value))
				return value;
			return null;
		}
		// Assigning null stores null under the key; it does not remove the parameter.
		set { this["Volume"] = value; }
	}

	/// <summary>
	///     Gets the VolumeDefinition definition.
	/// </summary>
	public IParameterDefinition Volume_Definition => Definition.GetParameterDefinition("Volume");
	#endregion
	
	#region FlowRate
	/// <summary>
	///     Gets or sets the 'FlowRate' parameter value of the activity. It is specified as the syringe pump speed, while the syringe volue and cannula diameter determine the flow velocity.
	/// </summary>
	public Quantity FlowRate
	{
		get
		{
			// The key string must match the parameter name in the driver model definition exactly,
			// or the value is never found and the getter returns null.
			if (TryGetValue("FlowRate", out Quantity value))
				return value;
			return null;
		}
		set { this["FlowRate"] = value; }
	}

	/// <summary>
	///     Gets the FlowRateDefinition definition.
	/// </summary>
	public IParameterDefinition FlowRate_Definition => Definition.GetParameterDefinition("FlowRate");
	#endregion
	#endregion
	}
	#endregion
}
