using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	#region WaitForTimer (Activity)
	
	#region Metadata
	/// <summary>
	/// Also implements ILocalActivityExecution, so Execute below runs inside the driver in addition
	/// to the regular activity.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "WaitForTimer")]
	public class WaitForTimer : Implementation.Objects.Activities.Activity, Direct.ILocalActivityExecution
	{
		/// <summary>
		///     Creates a new WaitForTimer instance for use in Activity Direct Execution (non-Simulation).
		/// </summary>
		/// <param name="directExecutionSession">The Activity Direct execution session, providing the Activity Monitor to send exceptions to and to get an activity resource for simulating the execution process in simulation (/NOHW).</param>
		public WaitForTimer(Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
		{
		}

		/// <summary>
		///     Creates a new WaitForTimer instance based on an existing ActivityData object.
		/// </summary>
		/// <param name="dataObject">The ActivityData object provided by the PEX framework as part of the Activity representation.</param>
		internal WaitForTimer(ActivityData dataObject) : base(dataObject)
		{
		}

		/// <summary>
		/// Parameterless constructor for callers that set parameters afterwards.
		/// </summary>
		public WaitForTimer() { }

		/// <summary>
		///     Driver model type name of the Activity.
		/// </summary>
		public static string TypeName => "WaitForTimer";

		/// <summary>
		///     Metadata of the Activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata => (DriverModelObjectAttribute) typeof(WaitForTimer).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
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
			// This handle must equal the one given to the start activity for the wait to find the
			// timer.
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
	
	#region Time
	/// <summary>
	///     Gets or sets the 'Time' parameter value of the activity.
	/// </summary>
	public Quantity Time
	{
		get
		{
			if (TryGetValue("Time", out Quantity value))
				return value;
			return null;
		}
		set { this["Time"] = value; }
	}

	/// <summary>
	///     Gets the TimeDefinition definition.
	/// </summary>
	public IParameterDefinition Time_Definition => Definition.GetParameterDefinition("Time");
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
	#endregion
	#region Methods
	/// <summary>
	///     Implementation of the local portion of the Activity, which is executed in the context of the PEX Driver.
	///     This portion ist executed additionally to the regular Activity and can be used in addition.
	///     An Activity may or may not have a Local portion.
	/// </summary>
	void Direct.ILocalActivityExecution.Execute()
	{
	    // Timer and Time are required here: Value throws when Timer is unset, and a null Time
	    // fails on conversion.
	    var handle = Timer.Value;
		var time = Time.ToTimeSpan();
		// Tolerance is optional and defaults to zero when unset.
		var tolerance = TimeSpan.Zero;
		var toleranceQuantity = Tolerance;
		if (toleranceQuantity != null)
			tolerance = toleranceQuantity.ToTimeSpan();

		TimerWaitHandler timer;
		// Waiting on a handle that was never registered fails at once instead of blocking.
		if (!TimerWaitHandler.Timers.TryGetValue(handle, out timer))
            throw new InvalidOperationException($"Timer [{handle}] has not been started!");

		// The status message is sent before the wait, which may block for the whole duration.
		ExecutionSession.SendStatusMessageByText($"Wait For Timer [{handle}]");
		timer.Wait(time, tolerance);
	}
	#endregion
	}
	#endregion
}
