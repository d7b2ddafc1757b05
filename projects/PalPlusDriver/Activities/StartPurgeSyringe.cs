using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	#region StartPurgeSyringe (Activity)
	
	#region Metadata
	/// <summary>
	/// The attribute name must match TypeName for reflection-based lookup.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "StartPurgeSyringe")]
	public class StartPurgeSyringe : Implementation.Objects.Activities.Activity
	{
		/// <summary>
		///     Creates a new StartPurgeSyringe instance for use in Activity Direct Execution (non-Simulation).
		/// </summary>
		/// <param name="directExecutionSession">The Activity Direct execution session, providing the Activity Monitor to send exceptions to and to get an activity resource for simulating the execution process in simulation (/NOHW).</param>
		public StartPurgeSyringe(Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
		{
		}

		/// <summary>
		///     Creates a new StartPurgeSyringe instance based on an existing ActivityData object.
		/// </summary>
		/// <param name="dataObject">The ActivityData object provided by the PEX framework as part of the Activity representation.</param>
		internal StartPurgeSyringe(ActivityData dataObject) : base(dataObject)
		{
		}

		/// <summary>
		/// Parameterless constructor for callers that set parameters afterwards.
		/// </summary>
		public StartPurgeSyringe() { }

		/// <summary>
		///     Driver model type name of the Activity.
		/// </summary>
		public static string TypeName => "StartPurgeSyringe";

		/// <summary>
		///     Metadata of the Activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata => (DriverModelObjectAttribute) typeof(StartPurgeSyringe).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
	#endregion
	
	#region Parameters
	#region Timer
	/// <summary>
	///     Gets or sets the 'Timer' parameter value of the activity.
	/// </summary>
	public Int32? Timer
	{
		get
		{
			// The Timer integer is the handle that WaitForTimer later looks up; null when unset.
			if (TryGetValue("Timer", out Int32 value))
				return value;
			return null;
		}
		set { this["Timer"] = value; }
	}

	/// <summary>
	///     Gets the TimerDefinition definition.
	/// </summary>
	public IParameterDefinition Timer_Definition => Definition.GetParameterDefinition("Timer");
	#endregion
	#endregion
	}
	#endregion
}
