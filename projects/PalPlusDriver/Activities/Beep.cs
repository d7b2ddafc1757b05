namespace Telbezo.Palplus.Integration.Driver.Activities {
	using System.Linq;
	using Telbezo.Palplus.PalPlusApi; //ActivityData
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities; //Activity
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions; //DriverModelObjectAttribute
	using Telbezo.Palplus.Integration.Driver.Direct; //IDirectExecutionSession
	using Telbezo.Palplus.Integration.Driver.Entities; //Quantity

	/// <summary>
	/// Produce a beep sound from the computer's default speaker.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "Beep")]
	public class Beep : Activity
	{
		/// <summary>
		/// Constructor for the Beep Activity
		/// </summary>
		/// <param name="directExecutionSession">An IDirectExecutionSession for the Driver on which this activity shall be performed</param>
		public Beep(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession) { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dataObject">The underlying activity data</param>
		internal Beep(ActivityData dataObject)
			: base(dataObject)
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		public Beep()
			: base() { }


		#region Static Members
		/// <summary>
		/// The name of the type 'Beep'.
		/// </summary>
		public static string TypeName { get { return "Beep"; } }

		/// <summary>
		/// The metadata of this activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return (typeof(Beep).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute); } }
		#endregion

		#region  Parameters
		/// <summary>
		/// Gets or sets the parameter 'Duration'.
		/// <param name="Duration">
		/// The duration of the beep in ms.
		/// </param>
		/// </summary>
		public Quantity Duration
		{
			get
			{
				Quantity result;
				// Duration is in milliseconds. For example, 1000 gives a one-second beep.
				return TryGetValue<Quantity>("Duration", out result) ? result : default(Quantity);
			}
			set
			{
				this["Duration"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'Duration'.
		/// </summary>
		public IParameterDefinition Duration_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Duration"); }
		}

		/// <summary>
		/// Gets or sets the parameter 'Frequency'.
		/// <param name="Frequency">
		/// The frequency of the beep in Hertz.
		/// </param>
		/// </summary>
		public Quantity Frequency
		{
			get
			{
				Quantity result;
				// Frequency is in hertz. An unset Frequency returns default(Quantity) and is
				// passed on as it is.
				return TryGetValue<Quantity>("Frequency", out result) ? result : default(Quantity);
			}
			set
			{
				this["Frequency"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'Frequency'.
		/// </summary>
		public IParameterDefinition Frequency_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Frequency"); }
		}
		#endregion
	}
}
