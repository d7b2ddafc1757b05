using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	#region ResumeRotator (Activity)
	
	#region Metadata
	/// <summary>
	/// The attribute name must match TypeName for reflection-based lookup.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "ResumeRotator")]
	public class ResumeRotator : Implementation.Objects.Activities.Activity
	{
		/// <summary>
		///     Creates a new ResumeRotator instance for use in Activity Direct Execution (non-Simulation).
		/// </summary>
		/// <param name="directExecutionSession">The Activity Direct execution session, providing the Activity Monitor to send exceptions to and to get an activity resource for simulating the execution process in simulation (/NOHW).</param>
		public ResumeRotator(Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
		{
		}

		/// <summary>
		///     Creates a new ResumeRotator instance based on an existing ActivityData object.
		/// </summary>
		/// <param name="dataObject">The ActivityData object provided by the PEX framework as part of the Activity representation.</param>
		internal ResumeRotator(ActivityData dataObject) : base(dataObject)
		{
		}

		/// <summary>
		/// Parameterless constructor for callers that set parameters afterwards.
		/// </summary>
		public ResumeRotator() { }

		/// <summary>
		///     Driver model type name of the Activity.
		/// </summary>
		public static string TypeName => "ResumeRotator";

		/// <summary>
		///     Metadata of the Activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata => (DriverModelObjectAttribute) typeof(ResumeRotator).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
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
			// Target reads as null until set.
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
	#endregion
	}
	#endregion
}
