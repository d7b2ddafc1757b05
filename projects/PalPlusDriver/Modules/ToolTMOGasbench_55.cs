namespace Telbezo.Palplus.Integration.Driver.Modules
{
	using System;
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

	/// <summary>
	/// Description of one type of a TMO gasbench needle tool with 55 needle length
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "ToolTMOGasbench_55Description")]
	public class ToolTMOGasbench_55 : DynamicModule, IToolNeedle, ITool, IToolTMOGasbench
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ToolTMOGasbench_55"/> class.
		/// </summary>
		internal ToolTMOGasbench_55()
		{ }

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets the model object type name.
		/// </summary>
		/// <value>The model object type name.</value>
		public static new string TypeName
		{
			// This string must stay equal to the DriverModelObject attribute name on this class.
			get
			{
				return "ToolTMOGasbench_55Description";
			}
		}

		/// <summary>
		/// Gets the meta data of the DriverModelObject.
		/// </summary>
		/// <value>The meta data.</value>
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// This relies on the attribute declared on this class, so index 0 is present.
				return (DriverModelObjectAttribute)typeof(ToolTMOGasbench_55).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
			}
		}

		/// <summary>
		/// Volume of the inner headspace of the tool
		/// </summary>
		/// <value>The volume.</value>
		public Quantity Volume // Volume
		{
			// A missing key yields default(Quantity).
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("Volume", out value))
				{
					return value;
				}
				return default(Quantity);
			}
		}

		/// <summary>
		/// Maximum distance between TeachPoint and needle opening
		/// </summary>
		/// <value>The length.</value>
		public Quantity Length // Length
		{
			// A missing key yields default(Quantity).
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("Length", out value))
				{
					return value;
				}
				return default(Quantity);
			}
		}

		/// <summary>
		/// Type of the tool
		/// </summary>
		/// <value>The type.</value>
		public string Type // Type
		{
			// This returns null when the key is missing.
			get
			{
				string value;
				if (TryGetValue<string>("Type", out value))
				{
					return value;
				}
				return default(string);
			}
		}

		/// <summary>
		/// Location name of the tool
		/// </summary>
		/// <value>The location.</value>
		/// <remarks>Revision: Added in 6.0.27843.0</remarks>
		public string Location // Location
		{
			// This returns null when the key is missing. A stored empty string is passed through
			// unchanged.
			get
			{
				string value;
				if (TryGetValue<string>("Location", out value))
				{
					return value;
				}
				return default(string);
			}
		}

		/// <summary>
		/// Distance between the offset of the needle. For a single tool only the left Needlelength is used, for a double tool both are used.
		/// </summary>
		/// <value>The length of the needle.</value>
		public Quantity NeedleLength // NeedleLength
		{
			// In single mode only the left needle length applies. In double mode both apply.
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("NeedleLength", out value))
				{
					return value;
				}
				return default(Quantity);
			}
		}

		/// <summary>
		/// Tool mode
		/// </summary>
		/// <value>The needle mode enum.</value>
		public NeedleModeOptions NeedleMode_Enum
		{
			// This throws ArgumentException when NeedleMode is null. 0 parses to Single and 1 to
			// Double. Other codes come back as unnamed values.
			get
			{
				return (ToolTMOGasbench_55.NeedleModeOptions)Enum.Parse(typeof(ToolTMOGasbench_55.NeedleModeOptions), NeedleMode.ToString());
			}
		}

		/// <summary>
		/// Tool mode
		/// </summary>
		/// <value>The needle mode.</value>
		public int? NeedleMode // NeedleMode
		{
			// This is the raw mode code behind NeedleMode_Enum. Check it for null first.
			get
			{
				int value;
				if (TryGetValue<int>("NeedleMode", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Paremeter for calibration head set on left only
		/// </summary>
		/// <value>The calibration left head.</value>
		public EuclideanVector CalibrationLeftHead // CalibrationLeftHead
		{
			// This returns null when the key is missing, because EuclideanVector is compared
			// against null elsewhere in these files.
			get
			{
				EuclideanVector value;
				if (TryGetValue<EuclideanVector>("CalibrationLeftHead", out value))
				{
					return value;
				}
				return default(EuclideanVector);
			}
		}

		/// <summary>
		/// Paremeter for calibration head set on right only
		/// </summary>
		/// <value>The calibration right head.</value>
		public EuclideanVector CalibrationRightHead // CalibrationRightHead
		{
			// This returns null when the key is missing.
			get
			{
				EuclideanVector value;
				if (TryGetValue<EuclideanVector>("CalibrationRightHead", out value))
				{
					return value;
				}
				return default(EuclideanVector);
			}
		}

		/// <summary>
		/// Reference point ID for left Repro Head
		/// </summary>
		/// <value>The reference point id left head.</value>
		public int? ReferencePointIdLeftHead // ReferencePointIdLeftHead
		{
			// The value is null when absent.
			get
			{
				int value;
				if (TryGetValue<int>("ReferencePointIdLeftHead", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Reference point ID for right Repro Head
		/// </summary>
		/// <value>The reference point id right head.</value>
		public int? ReferencePointIdRightHead // ReferencePointIdRightHead
		{
			// The value is null when absent.
			get
			{
				int value;
				if (TryGetValue<int>("ReferencePointIdRightHead", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// String representation of the location if tool is attached
		/// </summary>
		/// <value>The display location.</value>
		/// <remarks>Revision: Added in 13.0.05750.0</remarks>
		public string DisplayLocation // DisplayLocation
		{
			// This returns null when the key is missing.
			get
			{
				string value;
				if (TryGetValue<string>("DisplayLocation", out value))
				{
					return value;
				}
				return default(string);
			}
		}

		/// <summary>
		/// Thickness of the mounting plate, i.e. distance from TeachPoint to start of needles
		/// </summary>
		/// <value>The thickness of the mounting plate.</value>
		public Quantity MountingPlateThickness // MountingPlateThickness
		{
			// A missing key yields default(Quantity).
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("MountingPlateThickness", out value))
				{
					return value;
				}
				return default(Quantity);
			}
		}

		/// <summary>
		/// ToolMap ID used for ReproHead on GSTAM side
		/// </summary>
		/// <value>The tool map id.</value>
		public int? ToolMapId // ToolMapId
		{
			// The value is null when absent.
			get
			{
				int value;
				if (TryGetValue<int>("ToolMapId", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Number of known coupling events (not includig simulation, attaching without coupling, ...)
		/// </summary>
		/// <value>The coupling count.</value>
		public int? CouplingCount // CouplingCount
		{
			// The value is null when absent. The count excludes simulated and non-coupling
			// attaches, so it can be lower than the number of attach calls.
			get
			{
				int value;
				if (TryGetValue<int>("CouplingCount", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Name of the park slot reserved for this tool (can be empty string)
		/// </summary>
		/// <value>The reserved park slot.</value>
		/// <remarks>Revision: Added in 11.0.00000.0</remarks>
		public string ReservedParkSlot // ReservedParkSlot
		{
			// This returns null when the key is missing, which is separate from a stored empty
			// name.
			get
			{
				string value;
				if (TryGetValue<string>("ReservedParkSlot", out value))
				{
					return value;
				}
				return default(string);
			}
		}

		/// <summary>
		/// Length of the instrument including the needle length, but excluding the tool park length
		/// </summary>
		/// <value>The length of the instrument.</value>
		/// <remarks>Revision: Added in 12.0.00000.0</remarks>
		public Quantity InstrumentLength // InstrumentLength
		{
			// A missing key yields default(Quantity).
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("InstrumentLength", out value))
				{
					return value;
				}
				return default(Quantity);
			}
		}

		/// <summary>
		/// TMO gasbench needle guide type described as enumeration value
		/// </summary>
		/// <value>The needle guide type enum.</value>
		/// <remarks>Revision: Added in 12.0.00000.0</remarks>
		public NeedleGuideTypeOptions NeedleGuideType_Enum
		{
			// This throws ArgumentException when NeedleGuideType is null. 1008 parses to Gasbench
			// and 0 to NotSpecified. Other codes come back as unnamed values.
			get
			{
				return (ToolTMOGasbench_55.NeedleGuideTypeOptions)Enum.Parse(typeof(ToolTMOGasbench_55.NeedleGuideTypeOptions), NeedleGuideType.ToString());
			}
		}

		/// <summary>
		/// TMO gasbench needle guide type described as integer value
		/// </summary>
		/// <value>The needle guide type.</value>
		/// <remarks>Revision: Added in 12.0.00000.0</remarks>
		public int? NeedleGuideType // NeedleGuideType
		{
			// This is the raw guide code behind NeedleGuideType_Enum. Check it for null first.
			get
			{
				int value;
				if (TryGetValue<int>("NeedleGuideType", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Pointer to the description of the left needle
		/// </summary>
		/// <value>The type of the left needle.</value>
		public IModuleReference LeftNeedleType // LeftNeedleType
		{
			// This returns null when the key is missing.
			get
			{
				IModuleReference value;
				if (TryGetValue<IModuleReference>("LeftNeedleType", out value))
				{
					return value;
				}
				return default(IModuleReference);
			}
		}

		/// <summary>
		/// Pointer to the description of the right needle
		/// </summary>
		/// <value>The type of the right needle.</value>
		public IModuleReference RightNeedleType // RightNeedleType
		{
			// This returns null when the key is missing. In single mode a right needle may not be
			// used at all.
			get
			{
				IModuleReference value;
				if (TryGetValue<IModuleReference>("RightNeedleType", out value))
				{
					return value;
				}
				return default(IModuleReference);
			}
		}

		/// <summary>
		/// Indicates, whether the plunger calibration is supported by a probe
		/// </summary>
		/// <value><c>true</c> if [supports plunger calibration]; otherwise, <c>false</c>.</value>
		public bool? SupportsPlungerCalibration // SupportsPlungerCalibration
		{
			// The value is null when absent, so do not read null as false.
			get
			{
				bool value;
				if (TryGetValue<bool>("SupportsPlungerCalibration", out value))
				{
					return value;
				}
				return null;
			}
		}

		#endregion

		#region Types

		/// <summary>
		/// Possible enum values of ToolTMOGasbench_55.NeedleGuideType
		/// </summary>
		public enum NeedleGuideTypeOptions
		{
			/// <summary>
			/// Type of the needle guide was not determined
			/// </summary>
			NotSpecified = 0,
			/// <summary>
			/// TMO headspace gasbench tool with 55mm needle and magnetic needle guide for Mw40mL vial
			/// </summary>
			Gasbench = 1008,
		}

		/// <summary>
		/// Possible enum values of ToolTMOGasbench_55.NeedleMode
		/// </summary>
		public enum NeedleModeOptions
		{
			/// <summary>
			/// Tool used in single mode
			/// </summary>
			Single = 0,
			/// <summary>
			/// Tool used in double mode
			/// </summary>
			Double = 1,
		}
		#endregion
	}
}
