using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	#region ResumeAgitator (Activity)
	
	#region Metadata
	/// <summary>
	/// The attribute name must match TypeName for reflection-based lookup.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "ResumeAgitator")]
	public class ResumeAgitator : Implementation.Objects.Activities.Activity
	{
		/// <summary>
		///     Creates a new ResumeAgitator instance for use in Activity Direct Execution (non-Simulation).
		/// </summary>
		/// <param name="directExecutionSession">The Activity Direct execution session, providing the Activity Monitor to send exceptions to and to get an activity resource for simulating the execution process in simulation (/NOHW).</param>
		public ResumeAgitator(Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
		{
		}

		/// <summary>
		///     Creates a new ResumeAgitator instance based on an existing ActivityData object.
		/// </summary>
		/// <param name="dataObject">The ActivityData object provided by the PEX framework as part of the Activity representation.</param>
		internal ResumeAgitator(ActivityData dataObject) : base(dataObject)
		{
		}

		/// <summary>
		/// Parameterless constructor for callers that set parameters afterwards.
		/// </summary>
		public ResumeAgitator() { }

		/// <summary>
		///     Driver model type name of the Activity.
		/// </summary>
		public static string TypeName => "ResumeAgitator";

		/// <summary>
		///     Metadata of the Activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata => (DriverModelObjectAttribute) typeof(ResumeAgitator).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
	#endregion
	
	#region Parameters
	#region Agitator
	/// <summary>
	///     Gets or sets the 'Agitator' parameter value of the activity.
	/// </summary>
	public IModuleReference Agitator
	{
		get
		{
			// Agitator reads as null until set.
			if (TryGetValue("Agitator", out IModuleReference value))
				return value;
			return null;
		}
		set { this["Agitator"] = value; }
	}

	/// <summary>
	///     Gets the AgitatorDefinition definition.
	/// </summary>
	public IParameterDefinition Agitator_Definition => Definition.GetParameterDefinition("Agitator");
	#endregion
	#endregion
	}
	#endregion
}
