namespace Telbezo.Palplus.Integration.Driver.Activities {
	using Telbezo.Palplus.PalPlusApi; //ActivityData
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities; //Activity
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions; //DriverModelObjectAttribute
	using Telbezo.Palplus.Integration.Driver.Direct; //IDirectExecutionSession
	using Telbezo.Palplus.Integration.Driver.Entities; //Quantity

	/// <summary>
	/// Requests the state of a signal.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "GetSignalState")]
	public class GetSignalState : Activity
	{
		/// <summary>
		/// Constructor for the GetSignalState Activity
		/// </summary>
		/// <param name="directExecutionSession">An IDirectExecutionSession for the Driver on which this activity shall be performed</param>
		public GetSignalState(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession) { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dataObject">The underlying activity data</param>
		internal GetSignalState(ActivityData dataObject)
			: base(dataObject)
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		public GetSignalState()
			: base() { }


		#region Static Members
		/// <summary>
		/// The name of the type 'GetSignalState'.
		/// </summary>
		public static string TypeName { get { return "GetSignalState"; } }

		/// <summary>
		/// The metadata of this activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return (typeof(GetSignalState).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute); } }
		#endregion

		#region  Parameters
		/// <summary>
		/// Gets or sets the parameter 'Signal'.
		/// <param name="Signal">
		/// The signal whose state is requested.
		/// </param>
		/// </summary>
		public IModuleReference Signal
		{
			get
			{
				IModuleReference result;
				// When no value is stored under "Signal", the getter returns null instead of
				// throwing, so callers must check for null before using the reference.
				return TryGetValue<IModuleReference>("Signal", out result) ? result : default(IModuleReference);
			}
			set
			{
				// The value is stored under the string key "Signal". This key must match the one
				// read in the getter and the one looked up in Signal_Definition, or the value and
				// its definition will drift apart.
				this["Signal"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'Signal'.
		/// </summary>
		public IParameterDefinition Signal_Definition
		{
			// The cast assumes the Definition of every activity implements
			// IParameterDefinitionContainer. If it does not, this getter throws
			// InvalidCastException rather than returning null.
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Signal"); }
		}
		#endregion
	}
}
