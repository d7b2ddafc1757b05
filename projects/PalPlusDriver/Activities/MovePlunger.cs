namespace Telbezo.Palplus.Integration.Driver.Activities {
	using Telbezo.Palplus.PalPlusApi; //ActivityData
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities; //Activity
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions; //DriverModelObjectAttribute
	using Telbezo.Palplus.Integration.Driver.Direct; //IDirectExecutionSession
	using Telbezo.Palplus.Integration.Driver.Entities; //Quantity

	/// <summary>
	/// Moves a plunger.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "MovePlunger")]
	public class MovePlunger : Activity
	{
		/// <summary>
		/// Constructor for the MovePlunger Activity
		/// </summary>
		/// <param name="directExecutionSession">An IDirectExecutionSession for the Driver on which this activity shall be performed</param>
		public MovePlunger(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession) { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dataObject">The underlying activity data</param>
		internal MovePlunger(ActivityData dataObject)
			: base(dataObject)
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		public MovePlunger()
			: base() { }


		#region Static Members
		/// <summary>
		/// The name of the type 'MovePlunger'.
		/// </summary>
		public static string TypeName { get { return "MovePlunger"; } }

		/// <summary>
		/// The metadata of this activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return (typeof(MovePlunger).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute); } }
		#endregion

		#region  Parameters
		/// <summary>
		/// Gets or sets the parameter 'Movement'.
		/// <param name="Movement">
		/// Distance to move the plunger.
		/// </param>
		/// </summary>
		public Quantity Movement
		{
			get
			{
				Quantity result;
				// When "Movement" has not been set, this returns default(Quantity) instead of
				// failing. Whether that is null or a zero value depends on whether Quantity is a
				// class or a struct.
				return TryGetValue<Quantity>("Movement", out result) ? result : default(Quantity);
			}
			set
			{
				this["Movement"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'Movement'.
		/// </summary>
		public IParameterDefinition Movement_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Movement"); }
		}

		/// <summary>
		/// Gets or sets the parameter 'Speed'.
		/// <param name="Speed">
		/// The speed of the movement.
		/// </param>
		/// </summary>
		public Quantity Speed
		{
			get
			{
				Quantity result;
				// Speed is read from its own key, independent of Movement. Setting one never fills
				// in the other.
				return TryGetValue<Quantity>("Speed", out result) ? result : default(Quantity);
			}
			set
			{
				this["Speed"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'Speed'.
		/// </summary>
		public IParameterDefinition Speed_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Speed"); }
		}

		/// <summary>
		/// Gets or sets the parameter 'IsRelativeMovement'.
		/// <param name="IsRelativeMovement">
		/// A flag indicating whether to move the plunger absolutely, or by a relative distance.
		/// </param>
		/// </summary>
		public bool? IsRelativeMovement
		{
			get
			{
				bool result;
				// The stored value is read as a plain bool and then lifted to bool?. Null
				// therefore means "never set", not false, and the driver decides what an unset
				// flag does.
				return TryGetValue<bool>("IsRelativeMovement", out result) ? result : default(bool?);
			}
			set
			{
				// Assigning null stores null under the key. Whether the later TryGetValue<bool>
				// then fails and returns null depends on the base class.
				this["IsRelativeMovement"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'IsRelativeMovement'.
		/// </summary>
		public IParameterDefinition IsRelativeMovement_Definition
		{
			// The string passed here must stay identical to the key used by the IsRelativeMovement
			// property. A rename in only one place breaks the link between value and definition.
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("IsRelativeMovement"); }
		}
		#endregion
	}
}
