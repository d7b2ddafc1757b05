namespace Telbezo.Palplus.Integration.Driver.Activities {
	using Telbezo.Palplus.PalPlusApi; //ActivityData
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities; //Activity
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions; //DriverModelObjectAttribute
	using Telbezo.Palplus.Integration.Driver.Direct; //IDirectExecutionSession
	using Telbezo.Palplus.Integration.Driver.Entities; //Quantity

	/// <summary>
	/// Moves the statpos of the spe needle with a given velocity, acceleration/deceleration or both.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "MoveNeedleGuide")]
	public class MoveNeedleGuide : Activity
	{
		/// <summary>
		/// Constructor for the MoveNeedleGuide Activity
		/// </summary>
		/// <param name="directExecutionSession">An IDirectExecutionSession for the Driver on which this activity shall be performed</param>
		public MoveNeedleGuide(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession) { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dataObject">The underlying activity data</param>
		internal MoveNeedleGuide(ActivityData dataObject)
			: base(dataObject)
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		public MoveNeedleGuide()
			: base() { }


		#region Static Members
		/// <summary>
		/// The name of the type 'MoveNeedleGuide'.
		/// </summary>
		public static string TypeName { get { return "MoveNeedleGuide"; } }

		/// <summary>
		/// The metadata of this activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return (typeof(MoveNeedleGuide).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute); } }
		#endregion

		#region  Parameters
		/// <summary>
		/// Gets or sets the parameter 'Movement'.
		/// <param name="Movement">
		/// Distance to move.
		/// </param>
		/// </summary>
		public Quantity Movement
		{
			get
			{
				Quantity result;
				// An unset Movement reads back as default(Quantity). This value cannot be told
				// apart from an explicitly stored default.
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
		/// Gets or sets the parameter 'AccelerationFactor'.
		/// <param name="AccelerationFactor">
		/// Factor of the acceleration to use.
		/// </param>
		/// </summary>
		public Quantity AccelerationFactor
		{
			get
			{
				Quantity result;
				// AccelerationFactor is a Quantity rather than a plain number, so it carries
				// whatever unit or scale Quantity holds. Callers should compare Quantity values,
				// not raw numbers.
				return TryGetValue<Quantity>("AccelerationFactor", out result) ? result : default(Quantity);
			}
			set
			{
				this["AccelerationFactor"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'AccelerationFactor'.
		/// </summary>
		public IParameterDefinition AccelerationFactor_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("AccelerationFactor"); }
		}

		/// <summary>
		/// Gets or sets the parameter 'IsRelativeMovement'.
		/// <param name="IsRelativeMovement">
		/// A flag indicating whether to move the spe needle guide absolutely, or by a given distance relative to its current state.
		/// </param>
		/// </summary>
		public bool? IsRelativeMovement
		{
			get
			{
				bool result;
				// Null means the flag was never set. Only a stored true or false reaches the
				// caller as a value.
				return TryGetValue<bool>("IsRelativeMovement", out result) ? result : default(bool?);
			}
			set
			{
				// The indexer write goes into the same parameter store that TryGetValue reads
				// from. Keys here must match the getter exactly, because lookup is by string.
				this["IsRelativeMovement"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'IsRelativeMovement'.
		/// </summary>
		public IParameterDefinition IsRelativeMovement_Definition
		{
			// The lookup key must match the property's key. Definitions are found by name, not by
			// member.
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("IsRelativeMovement"); }
		}
		#endregion
	}
}
