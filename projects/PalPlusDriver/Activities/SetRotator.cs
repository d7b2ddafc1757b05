namespace Telbezo.Palplus.Integration.Driver.Activities {
	using Telbezo.Palplus.PalPlusApi; //ActivityData
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities; //Activity
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions; //DriverModelObjectAttribute
	using Telbezo.Palplus.Integration.Driver.Direct; //IDirectExecutionSession
	using Telbezo.Palplus.Integration.Driver.Entities; //Quantity

	/// <summary>
	/// Sets the state of the target rotator.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "SetRotator")]
	public class SetRotator : Activity
	{
		/// <summary>
		/// Constructor for the SetRotator Activity
		/// </summary>
		/// <param name="directExecutionSession">An IDirectExecutionSession for the Driver on which this activity shall be performed</param>
		public SetRotator(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession) { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dataObject">The underlying activity data</param>
		internal SetRotator(ActivityData dataObject)
			: base(dataObject)
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		public SetRotator()
			: base() { }


		#region Static Members
		/// <summary>
		/// The name of the type 'SetRotator'.
		/// </summary>
		public static string TypeName { get { return "SetRotator"; } }

		/// <summary>
		/// The metadata of this activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return (typeof(SetRotator).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute); } }
		#endregion

		#region  Parameters
		/// <summary>
		/// Gets or sets the parameter 'Target'.
		/// <param name="Target">
		/// The rotator.
		/// </param>
		/// </summary>
		public IModuleReference Target
		{
			get
			{
				IModuleReference result;
				// A null Target means no rotator was chosen. Nothing here checks for it before the
				// activity runs.
				return TryGetValue<IModuleReference>("Target", out result) ? result : default(IModuleReference);
			}
			set
			{
				this["Target"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'Target'.
		/// </summary>
		public IParameterDefinition Target_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Target"); }
		}

		/// <summary>
		/// Gets or sets the parameter 'Speed'.
		/// <param name="Speed">
		/// The rotation speed (1/min).
		/// </param>
		/// </summary>
		public Quantity Speed
		{
			get
			{
				Quantity result;
				// Speed is given in revolutions per minute, as the parameter text states. For
				// example, 60 means one turn per second.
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
		/// Gets or sets the parameter 'State'.
		/// <param name="State">
		/// The on/off state of the rotator.
		/// </param>
		/// </summary>
		public bool? State
		{
			get
			{
				bool result;
				// State is tri-valued: true, false, or null when never set. Null is not the same
				// as off.
				return TryGetValue<bool>("State", out result) ? result : default(bool?);
			}
			set
			{
				this["State"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'State'.
		/// </summary>
		public IParameterDefinition State_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("State"); }
		}

		/// <summary>
		/// Gets or sets the parameter 'OnTime'.
		/// <param name="OnTime">
		/// The on-time (ms).
		/// </param>
		/// </summary>
		public Quantity OnTime
		{
			get
			{
				Quantity result;
				// OnTime and OffTime are in milliseconds. For example, 500 and 500 give a
				// one-second on/off cycle.
				return TryGetValue<Quantity>("OnTime", out result) ? result : default(Quantity);
			}
			set
			{
				this["OnTime"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'OnTime'.
		/// </summary>
		public IParameterDefinition OnTime_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("OnTime"); }
		}

		/// <summary>
		/// Gets or sets the parameter 'OffTime'.
		/// <param name="OffTime">
		/// The off-time (ms).
		/// </param>
		/// </summary>
		public Quantity OffTime
		{
			get
			{
				Quantity result;
				// OffTime is stored independently of OnTime. Setting only one leaves the other
				// unset.
				return TryGetValue<Quantity>("OffTime", out result) ? result : default(Quantity);
			}
			set
			{
				this["OffTime"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'OffTime'.
		/// </summary>
		public IParameterDefinition OffTime_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("OffTime"); }
		}

		/// <summary>
		/// Gets or sets the parameter 'WaitForConstSpeed'.
		/// <param name="WaitForConstSpeed">
		/// Wait for constant rotation speed before completing the activity.
		/// </param>
		/// </summary>
		public bool? WaitForConstSpeed
		{
			get
			{
				bool result;
				// When the flag is unset, this returns null, and the driver's default decides
				// whether completion waits for constant speed.
				return TryGetValue<bool>("WaitForConstSpeed", out result) ? result : default(bool?);
			}
			set
			{
				this["WaitForConstSpeed"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'WaitForConstSpeed'.
		/// </summary>
		public IParameterDefinition WaitForConstSpeed_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("WaitForConstSpeed"); }
		}
		#endregion
	}
}
