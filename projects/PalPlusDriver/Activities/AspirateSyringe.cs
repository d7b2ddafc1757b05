namespace Telbezo.Palplus.Integration.Driver.Activities {
	using Telbezo.Palplus.PalPlusApi; //ActivityData
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities; //Activity
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions; //DriverModelObjectAttribute
	using Telbezo.Palplus.Integration.Driver.Direct; //IDirectExecutionSession
	using Telbezo.Palplus.Integration.Driver.Entities; //Quantity

	/// <summary>
	/// Performs a draw cycle with a syringe.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "AspirateSyringe")]
	public class AspirateSyringe : Activity
	{
		/// <summary>
		/// Constructor for the AspirateSyringe Activity
		/// </summary>
		/// <param name="directExecutionSession">An IDirectExecutionSession for the Driver on which this activity shall be performed</param>
		public AspirateSyringe(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession) { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dataObject">The underlying activity data</param>
		internal AspirateSyringe(ActivityData dataObject)
			: base(dataObject)
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		public AspirateSyringe()
			: base() { }


		#region Static Members
		/// <summary>
		/// The name of the type 'AspirateSyringe'.
		/// </summary>
		public static string TypeName { get { return "AspirateSyringe"; } }

		/// <summary>
		/// The metadata of this activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return (typeof(AspirateSyringe).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute); } }
		#endregion

		#region  Parameters
		/// <summary>
		/// Gets or sets the parameter 'Volume'.
		/// <param name="Volume">
		/// The volume of the syringe draw.
		/// </param>
		/// </summary>
		public Quantity Volume
		{
			get
			{
				Quantity result;
				// An unset Volume returns default(Quantity), so a draw built without setting
				// Volume carries that default to the driver.
				return TryGetValue<Quantity>("Volume", out result) ? result : default(Quantity);
			}
			set
			{
				this["Volume"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'Volume'.
		/// </summary>
		public IParameterDefinition Volume_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Volume"); }
		}

		/// <summary>
		/// Gets or sets the parameter 'FlowRate'.
		/// <param name="FlowRate">
		/// The flowrate of the syringe draw.
		/// </param>
		/// </summary>
		public Quantity FlowRate
		{
			get
			{
				Quantity result;
				// FlowRate and Volume are independent keys. Setting one leaves the other as it
				// was.
				return TryGetValue<Quantity>("FlowRate", out result) ? result : default(Quantity);
			}
			set
			{
				this["FlowRate"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'FlowRate'.
		/// </summary>
		public IParameterDefinition FlowRate_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("FlowRate"); }
		}

		/// <summary>
		/// Gets or sets the parameter 'OverfillRate'.
		/// <param name="OverfillRate">
		/// The factor by which the syringe volume is to be exceeded in case of overfill.
		/// </param>
		/// </summary>
		public Quantity OverfillRate
		{
			get
			{
				Quantity result;
				// OverfillRate is a factor applied to the syringe volume. For example, a value of
				// 1.5 on a 10-unit draw means exceeding to 15 units in the overfill case.
				return TryGetValue<Quantity>("OverfillRate", out result) ? result : default(Quantity);
			}
			set
			{
				this["OverfillRate"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'OverfillRate'.
		/// </summary>
		public IParameterDefinition OverfillRate_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("OverfillRate"); }
		}

		/// <summary>
		/// Gets or sets the parameter 'PullupDelay'.
		/// <param name="PullupDelay">
		/// The duration to wait prior to issuing the draw command.
		/// </param>
		/// </summary>
		public Quantity PullupDelay
		{
			get
			{
				Quantity result;
				// PullupDelay is read like any other parameter. When it is unset, the default
				// Quantity is returned and the wait length is left to the driver.
				return TryGetValue<Quantity>("PullupDelay", out result) ? result : default(Quantity);
			}
			set
			{
				this["PullupDelay"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'PullupDelay'.
		/// </summary>
		public IParameterDefinition PullupDelay_Definition
		{
			// Each definition getter repeats the cast on Definition. It throws if Definition is
			// not an IParameterDefinitionContainer.
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("PullupDelay"); }
		}
		#endregion
	}
}
