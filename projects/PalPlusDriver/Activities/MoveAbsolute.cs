namespace Telbezo.Palplus.Integration.Driver.Activities {
	using System;
	using Telbezo.Palplus.PalPlusApi; //ActivityData
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities; //Activity
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions; //DriverModelObjectAttribute
	using Telbezo.Palplus.Integration.Driver.Direct; //IDirectExecutionSession
	using Telbezo.Palplus.Integration.Driver.Entities; //Quantity

	/// <summary>
	/// Moves an instrument head absolutely to a destination.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "MoveAbsolute")]
	public class MoveAbsolute : Activity
	{
		/// <summary>
		/// Constructor for the MoveAbsolute Activity
		/// </summary>
		/// <param name="directExecutionSession">An IDirectExecutionSession for the Driver on which this activity shall be performed</param>
		public MoveAbsolute(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession) { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dataObject">The underlying activity data</param>
		internal MoveAbsolute(ActivityData dataObject)
			: base(dataObject)
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		public MoveAbsolute()
			: base() { }


		#region Static Members
		/// <summary>
		/// The name of the type 'MoveAbsolute'.
		/// </summary>
		public static string TypeName { get { return "MoveAbsolute"; } }

		/// <summary>
		/// The metadata of this activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return (typeof(MoveAbsolute).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute); } }
		#endregion

		#region  Parameters
		/// <summary>
		/// Gets or sets the parameter 'DestinationX'.
		/// <param name="DestinationX">
		/// The xpos to move to.
		/// </param>
		/// </summary>
		public Quantity DestinationX
		{
			get
			{
				Quantity result;
				return TryGetValue<Quantity>("DestinationX", out result) ? result : default(Quantity);
			}
			set
			{
				this["DestinationX"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'DestinationX'.
		/// </summary>
		public IParameterDefinition DestinationX_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("DestinationX"); }
		}

		/// <summary>
		/// Gets or sets the parameter 'DestinationY'.
		/// <param name="DestinationY">
		/// The ypos to move to.
		/// </param>
		/// </summary>
		public Quantity DestinationY
		{
			get
			{
				Quantity result;
				return TryGetValue<Quantity>("DestinationY", out result) ? result : default(Quantity);
			}
			set
			{
				this["DestinationY"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'DestinationY'.
		/// </summary>
		public IParameterDefinition DestinationY_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("DestinationY"); }
		}

		/// <summary>
		/// Gets or sets the parameter 'DestinationZ'.
		/// <param name="DestinationZ">
		/// The zpos to move to.
		/// </param>
		/// </summary>
		public Quantity DestinationZ
		{
			get
			{
				Quantity result;
				return TryGetValue<Quantity>("DestinationZ", out result) ? result : default(Quantity);
			}
			set
			{
				this["DestinationZ"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'DestinationZ'.
		/// </summary>
		public IParameterDefinition DestinationZ_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("DestinationZ"); }
		}

		/// <summary>
		/// Enum type of the parameter 'Part'.
		/// </summary>
		public PartOptions Part_Enum
		{
			// Part.ToString() on a null Part gives an empty string, so Enum.Parse throws
			// ArgumentException. An int with no named member parses to an unnamed PartOptions
			// value. Set Part before reading this.
			get { return (PartOptions)Enum.Parse(typeof(PartOptions), Part.ToString()); }
			// The enum value is stored as its int, so PartOptions.Tool writes 2 into "Part". The
			// numbers in PartOptions must keep matching the documented 1 Head, 2 Tool, 3 Tooltip.
			set { Part = (int)value; }
		}
		/// <summary>
		/// Gets or sets the parameter 'Part'.
		/// <param name="Part">
		/// 1: Head
		/// 2: Tool
		/// 3: Tooltip
		/// The part of instrument to move.
		/// </param>
		/// </summary>
		public int? Part
		{
			get
			{
				int result;
				// Part is the raw int behind Part_Enum. Null means unset, and this is the case in
				// which Part_Enum throws.
				return TryGetValue<int>("Part", out result) ? result : default(int?);
			}
			set
			{
				this["Part"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'Part'.
		/// </summary>
		public IParameterDefinition Part_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Part"); }
		}

		/// <summary>
		/// Gets or sets the parameter 'AccelerationFactor'.
		/// <param name="AccelerationFactor">
		/// The factor of acceleration and deceleration to use.
		/// </param>
		/// </summary>
		public Quantity AccelerationFactor
		{
			get
			{
				Quantity result;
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
		/// Enum type of the parameter 'DrfOption'.
		/// </summary>
		public DrfOptionOptions DrfOption_Enum
		{
			// The same rule applies as for Part_Enum: a null DrfOption makes Enum.Parse throw. An
			// unlisted int such as 3 parses to an unnamed DrfOptionOptions value.
			get { return (DrfOptionOptions)Enum.Parse(typeof(DrfOptionOptions), DrfOption.ToString()); }
			// This writes 1, 2 or 4. The values look like bit flags, but VelAcc is its own value
			// 4, not Vel combined with Acc (1 plus 2 equals 3).
			set { DrfOption = (int)value; }
		}
		/// <summary>
		/// Gets or sets the parameter 'DrfOption'.
		/// <param name="DrfOption">
		/// Whether to actively control motion by specifying velocity, acceleration or both.
		/// </param>
		/// </summary>
		public int? DrfOption
		{
			get
			{
				int result;
				return TryGetValue<int>("DrfOption", out result) ? result : default(int?);
			}
			set
			{
				this["DrfOption"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'DrfOption'.
		/// </summary>
		public IParameterDefinition DrfOption_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("DrfOption"); }
		}

		/// <summary>
		/// Gets or sets the parameter 'ForceDirectMovement'.
		/// <param name="ForceDirectMovement">
		/// Whether to allow collision checks and forces a direct execution of the move command. The syringe is always moved for its full length of the trajectory with this setting.
		/// </param>
		/// </summary>
		public bool? ForceDirectMovement
		{
			get
			{
				bool result;
				// Null leaves the choice to the driver. Only an explicit true requests the direct
				// move described above.
				return TryGetValue<bool>("ForceDirectMovement", out result) ? result : default(bool?);
			}
			set
			{
				this["ForceDirectMovement"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'ForceDirectMovement'.
		/// </summary>
		public IParameterDefinition ForceDirectMovement_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("ForceDirectMovement"); }
		}
		#endregion

		/// <summary>
		/// Enum declaration with the options of the parameter 'DrfOption'.
		/// </summary>
		public enum DrfOptionOptions
		{
			/// <summary>
			/// These numbers are what the driver receives through the DrfOption int. Changing them
			/// changes which motion control the driver is asked for.
			/// </summary>
			Vel = 1,
			Acc = 2,
			VelAcc = 4,
		}

		/// <summary>
		/// Enum declaration with the options of the parameter 'Part'.
		/// </summary>
		public enum PartOptions
		{
			/// <summary>
			/// These values must match the numbers documented on Part, because Part_Enum converts
			/// between the two by value.
			/// </summary>
			Head = 1,
			Tool = 2,
			ToolTip = 3,
		}
	}
}
