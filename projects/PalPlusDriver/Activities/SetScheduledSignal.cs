namespace Telbezo.Palplus.Integration.Driver.Activities {
	using Telbezo.Palplus.PalPlusApi; //ActivityData
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities; //Activity
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions; //DriverModelObjectAttribute
	using Telbezo.Palplus.Integration.Driver.Direct; //IDirectExecutionSession
	using Telbezo.Palplus.Integration.Driver.Entities; //Quantity

	/// <summary>
	/// Sets a signal after a delay time.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "SetScheduledSignal")]
	public class SetScheduledSignal : Activity
	{
		/// <summary>
		/// Constructor for the SetScheduledSignal Activity
		/// </summary>
		/// <param name="directExecutionSession">An IDirectExecutionSession for the Driver on which this activity shall be performed</param>
		public SetScheduledSignal(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession) { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dataObject">The underlying activity data</param>
		internal SetScheduledSignal(ActivityData dataObject)
			: base(dataObject)
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		public SetScheduledSignal()
			: base() { }


		#region Static Members
		/// <summary>
		/// The name of the type 'SetScheduledSignal'.
		/// </summary>
		public static string TypeName { get { return "SetScheduledSignal"; } }

		/// <summary>
		/// The metadata of this activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return (typeof(SetScheduledSignal).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute); } }
		#endregion

		#region  Parameters
		/// <summary>
		/// Gets or sets the parameter 'Signal'.
		/// <param name="Signal">
		/// The signal to set.
		/// </param>
		/// </summary>
		public IModuleReference Signal
		{
			get
			{
				IModuleReference result;
				// An unset Signal reads back as null. This activity has no other way to report
				// that no target was chosen.
				return TryGetValue<IModuleReference>("Signal", out result) ? result : default(IModuleReference);
			}
			set
			{
				this["Signal"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'Signal'.
		/// </summary>
		public IParameterDefinition Signal_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Signal"); }
		}

		/// <summary>
		/// Gets or sets the parameter 'Time'.
		/// <param name="Time">
		/// The delay time until the signal is set.
		/// </param>
		/// </summary>
		public Quantity Time
		{
			get
			{
				Quantity result;
				// Time is the delay before the signal is set. An unset Time returns
				// default(Quantity), not zero by rule.
				return TryGetValue<Quantity>("Time", out result) ? result : default(Quantity);
			}
			set
			{
				// Storing under "Time" overwrites any earlier value. Only the last assignment is
				// kept.
				this["Time"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'Time'.
		/// </summary>
		public IParameterDefinition Time_Definition
		{
			// The key "Time" must match the property key for the definition to describe this
			// value.
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Time"); }
		}
		#endregion
	}
}
