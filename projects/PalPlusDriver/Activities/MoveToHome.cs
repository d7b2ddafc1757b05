namespace Telbezo.Palplus.Integration.Driver.Activities {
	using Telbezo.Palplus.PalPlusApi; //ActivityData
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities; //Activity
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions; //DriverModelObjectAttribute
	using Telbezo.Palplus.Integration.Driver.Direct; //IDirectExecutionSession

	/// <summary>
	/// Moves the head of the instrument to its home position.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "MoveToHome")]
	public class MoveToHome : Activity
	{
		/// <summary>
		/// Constructor for the MoveToHome Activity
		/// </summary>
		/// <param name="directExecutionSession">An IDirectExecutionSession for the Driver on which this activity shall be performed</param>
		public MoveToHome(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession) { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dataObject">The underlying activity data</param>
		internal MoveToHome(ActivityData dataObject)
			: base(dataObject)
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		public MoveToHome()
			: base() { }


		#region Static Members
		/// <summary>
		/// The name of the type 'MoveToHome'.
		/// </summary>
		public static string TypeName { get { return "MoveToHome"; } }

		/// <summary>
		/// The metadata of this activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return (typeof(MoveToHome).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute); } }
		#endregion
	}
}
