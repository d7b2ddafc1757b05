namespace Telbezo.Palplus.Integration.Driver.Activities {
	using Telbezo.Palplus.PalPlusApi; //ActivityData
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities; //Activity
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions; //DriverModelObjectAttribute
	using Telbezo.Palplus.Integration.Driver.Direct; //IDirectExecutionSession

	/// <summary>
	/// Stops an SPME desorption.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "StopSpmeDesorb")]
	public class StopSpmeDesorb : Activity
	{
		/// <summary>
		/// Constructor for the StopSpmeDesorb Activity
		/// </summary>
		/// <param name="directExecutionSession">An IDirectExecutionSession for the Driver on which this activity shall be performed</param>
		public StopSpmeDesorb(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession) { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dataObject">The underlying activity data</param>
		internal StopSpmeDesorb(ActivityData dataObject)
			: base(dataObject)
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		public StopSpmeDesorb()
			: base() { }


		#region Static Members
		/// <summary>
		/// The name of the type 'StopSpmeDesorb'.
		/// </summary>
		public static string TypeName { get { return "StopSpmeDesorb"; } }

		/// <summary>
		/// The metadata of this activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return (typeof(StopSpmeDesorb).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute); } }
		#endregion
	}
}
