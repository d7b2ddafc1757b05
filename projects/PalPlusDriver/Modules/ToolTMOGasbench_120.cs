using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using NLog;
using System;
using System.Linq;


namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Registers this class as a driver module. The description key here must match the string that
    /// TypeName returns.
    /// </summary>
    [DriverModelObjectAttribute( DriverModelObjectType.Module, "ToolTMOGasbench_120Description")]
    public class ToolTMOGasbench_120 : DynamicModule,  IToolNeedle, IToolTMOGasbench
    {
    	/// <summary>
    	/// Internal, so instances are created only inside this assembly. All values are read from
    	/// the dynamic module store, not passed in here.
    	/// </summary>
    	internal ToolTMOGasbench_120()
    	{
    	}
        
    	/// <summary>
    	/// Hides the base TypeName. Keep it equal to the key in the class attribute, or name-based
    	/// lookups and the attribute will disagree.
    	/// </summary>
    	public new static string TypeName { get { return "ToolTMOGasbench_120Description"; } }
    	
        /// <summary>
        /// Reads the class attribute by reflection. Indexing [0] depends on the attribute staying
        /// on the class; removing it makes this throw.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(ToolTMOGasbench_120).GetCustomAttributes(typeof(DriverModelObjectAttribute), false) as DriverModelObjectAttribute[])[0] as DriverModelObjectAttribute;
            }
        }
    	/// <summary>Capacity of the Needle</summary> 
    	public Quantity Volume
    	{
    		get
    		{
    			Quantity value;
    			// Every accessor follows this pattern: a key that is absent or cannot be read as
    			// the requested type yields null, never a default. Callers must handle null.
    			if(TryGetValue<Quantity>("Volume", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>1/2 the length of the conventional needle</summary> 
    	public Quantity Length
    	{
    		get
    		{
    			Quantity value;
    			if(TryGetValue<Quantity>("Length", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>The type of the tool</summary> 
    	public string Type
    	{
    		get
    		{
    			string value;
    			if(TryGetValue<string>("Type", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Location of the tool</summary> 
    	public string Location
    	{
    		get
    		{
    			string value;
    			if(TryGetValue<string>("Location", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Needle length from seal flange to (blunt) tip</summary> 
    	public Quantity NeedleLength
    	{
    		get
    		{
    			Quantity value;
    			if(TryGetValue<Quantity>("NeedleLength", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}


		/// <summary>
		/// The numbers are the codes held in the store. Renumbering a member changes how existing
		/// stored values are read.
		/// </summary>
		public enum NeedleModeOptions
		{
			Single = 0,
			Double = 1
			}

		/// <summary>
		/// Parses the text of the stored number. If NeedleMode is null, Enum.Parse throws. A number
		/// with no named member, such as 7, parses without error and gives an unnamed enum value.
		/// </summary>
		public NeedleModeOptions NeedleMode_Enum { get { return (NeedleModeOptions)Enum.Parse(typeof(NeedleModeOptions), NeedleMode.ToString() ); } }

    	/// <summary>The values that can be dispensed/aspirated for these needles.</summary> 
    	public int? NeedleMode
    	{
    		get
    		{
    			int value;
    			if(TryGetValue<int>("NeedleMode", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Calibration polynomial for the left needle.</summary> 
    	public EuclideanVector CalibrationLeftHead
    	{
    		get
    		{
    			EuclideanVector value;
    			// CalibrationLeftHead and CalibrationRightHead are stored and read separately, so
    			// either one can be null while the other is set.
    			if(TryGetValue<EuclideanVector>("CalibrationLeftHead", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Calibration polynomial for the right needle.</summary> 
    	public EuclideanVector CalibrationRightHead
    	{
    		get
    		{
    			EuclideanVector value;
    			if(TryGetValue<EuclideanVector>("CalibrationRightHead", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Internal id (needle calibration?)</summary> 
    	public int? ReferencePointIdLeftHead
    	{
    		get
    		{
    			int value;
    			// Stays nullable, so a missing id is not confused with id 0.
    			if(TryGetValue<int>("ReferencePointIdLeftHead", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Internal id (needle calibration?)</summary> 
    	public int? ReferencePointIdRightHead
    	{
    		get
    		{
    			int value;
    			if(TryGetValue<int>("ReferencePointIdRightHead", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>User-defined name to be displayed at needle tool.</summary> 
    	public string DisplayLocation
    	{
    		get
    		{
    			string value;
    			if(TryGetValue<string>("DisplayLocation", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Measured thickness of mounting plate.</summary> 
    	public Quantity MountingPlateThickness
    	{
    		get
    		{
    			Quantity value;
    			if(TryGetValue<Quantity>("MountingPlateThickness", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Internal Id out of Dixion Dummy tool map mapping 8 configs to 5 codes</summary> 
    	public int? ToolMapId
    	{
    		get
    		{
    			int value;
    			if(TryGetValue<int>("ToolMapId", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}


    	/// <summary>Number of coupling actions since last service.</summary> 
    	public int? CouplingCount
    	{
    		get
    		{
    			int value;
    			if(TryGetValue<int>("CouplingCount", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Issue Manager 8.5.2 reserved park slot mandatory for ToolChanger module</summary> 
    	public string ReservedParkSlot
    	{
    		get
    		{
    			string value;
    			if(TryGetValue<string>("ReservedParkSlot", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>The measured length of the instrument which the IM firmware will use to derive the DisplayLocation value</summary> 
    	public Quantity InstrumentLength
    	{
    		get
    		{
    			Quantity value;
    			if(TryGetValue<Quantity>("InstrumentLength", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}


		/// <summary>
		/// Gasbench uses the code 1008, not the next number in sequence. The codes must match the
		/// stored value exactly.
		/// </summary>
		public enum NeedleGuideTypeOptions
		{
			NotSpecified = 0,// --Please Select--
			Gasbench = 1008// Gasbench\u003AThe Gasbench needle guide type assumes that the TMO TrayHolderGB and TraySlotGB.
			}

		/// <summary>
		/// Throws when NeedleGuideType is null. A stored code other than 0 or 1008 comes back as an
		/// unnamed value.
		/// </summary>
		public NeedleGuideTypeOptions NeedleGuideType_Enum { get { return (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString() ); } }

    	/// <summary>Needle Guide type is required by the ToolChanger.</summary> 
    	public int? NeedleGuideType
    	{
    		get
    		{
    			int value;
    			if(TryGetValue<int>("NeedleGuideType", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Left needle type</summary> 
    	public IModuleReference LeftNeedleType
    	{
    		get
    		{
    			IModuleReference value;
    			// Returns only a reference to a needle type module. Resolving it to NeedleType_55,
    			// NeedleType_120 or another type happens outside this class.
    			if(TryGetValue<IModuleReference>("LeftNeedleType", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Right needle type</summary> 
    	public IModuleReference RightNeedleType
    	{
    		get
    		{
    			IModuleReference value;
    			if(TryGetValue<IModuleReference>("RightNeedleType", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}


    	/// <summary>Plunger calibration support.</summary> 
    	public bool? SupportsPlungerCalibration
    	{
    		get
    		{
    			bool value;
    			// Null means the flag is not stored. It is not the same as false, so do not read
    			// it with GetValueOrDefault unless false is the intended default.
    			if(TryGetValue<bool>("SupportsPlungerCalibration", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}
    }
}
