using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using NLog;
using System;
using System.Linq;


namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Registers this needle type. The description key must stay equal to TypeName.
    /// </summary>
    [DriverModelObjectAttribute( DriverModelObjectType.Module, "NeedleType_55Description")]
    public class NeedleType_55 : DynamicModule
    {
    	/// <summary>
    	/// Internal constructor; all data comes from the module store.
    	/// </summary>
    	internal NeedleType_55()
    	{
    	}
        
    	public new static string TypeName { get { return "NeedleType_55Description"; } }
    	
        /// <summary>
        /// Depends on the class attribute being present, because [0] throws on an empty array.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(NeedleType_55).GetCustomAttributes(typeof(DriverModelObjectAttribute), false) as DriverModelObjectAttribute[])[0] as DriverModelObjectAttribute;
            }
        }
    	/// <summary>If true the typ cannot be changed i.e. value cannot be defined in metadata</summary> 
    	public bool? IsImmutable
    	{
    		get
    		{
    			bool value;
    			// Null means the flag is absent, which is distinct from false.
    			if(TryGetValue<bool>("IsImmutable", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Defines whether this instance represents an embedded driver resource. Embedded driver resources are loaded as static drivers. Please contact TELBEZO before using this property.</summary> 
    	public bool? IsEmbeddedResource
    	{
    		get
    		{
    			bool value;
    			if(TryGetValue<bool>("IsEmbeddedResource", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Needle length in mm from stop collar to tip.</summary> 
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
		/// The codes are the stored values. This list is kept the same as the one in
		/// NeedleType_120; a change in one and not the other makes the same stored code read as
		/// different names.
		/// </summary>
		public enum PointStyleOptions
		{
			NotSpecified = 0,// --Please Select--
			Conical = 1,// Conical
			Flat = 2,// Flat
			SidePort = 3,// SidePort
			StepNeedle = 4,// Step
			Bevel_20 = 5,// Bevel_20\u003ABevel shape through 20\u00B0C. angle.
			Ham_PS2 = 6,// Ham-PS2\u003AConical dispensing style designated by Hamilton.
			PS_7 = 7,// PS_7\u003AManufacturer specific style not otherwise defined
			PS_8 = 8,// PS_8\u003AManufacturer specific style not otherwise defined
			PS_9 = 9,// PS_9\u003AManufacturer specific style not otherwise defined
			PS_10 = 10// PS_10\u003AManufacturer specific style not otherwise defined
			}

		/// <summary>
		/// Parses the stored number's text. Throws when PointStyle is null. A code above 10 gives
		/// an unnamed enum value instead of failing.
		/// </summary>
		public PointStyleOptions PointStyle_Enum { get { return (PointStyleOptions)Enum.Parse(typeof(PointStyleOptions), PointStyle.ToString() ); } }

    	/// <summary>Needle design. Angle of the needle tip. Pin designation 0, 1, and 2 is taken from Harvard Apparatus MicroLiter syringe tips. Conical tip is as provided by Hamilton and others. Bevel 20 has a flattened end with a 20 degree (degrees of a circle) bevel cut (as used in Gilson pipettes). NOTE conical is a 6 degree (degrees of a circle) intersection of two cones. Step means the tip starts with a nearly flat circumferential surface and bevels off at about 45 degrees (degress of a circle).</summary> 
    	public int? PointStyle
    	{
    		get
    		{
    			int value;
    			if(TryGetValue<int>("PointStyle", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>The gauge of the needle. Always displayed with a T appended. 0-7</summary> 
    	public string Gauge
    	{
    		get
    		{
    			string value;
    			// The gauge is stored as text, not as a number. Any "T" shown after it is not part
    			// of the stored value.
    			if(TryGetValue<string>("Gauge", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Outside diameter of the needle near the tip measured with micrometer (mm)</summary> 
    	public Quantity NeedleOutDia
    	{
    		get
    		{
    			Quantity value;
    			if(TryGetValue<Quantity>("NeedleOutDia", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Inner diameter of syringe. Normal size is expected near needle tip measured with micrometer (mm)</summary> 
    	public Quantity NeedleInnerDia
    	{
    		get
    		{
    			Quantity value;
    			if(TryGetValue<Quantity>("NeedleInnerDia", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

		/// <summary>
		/// Flange codes run 0 to 22 with no gaps. The stored number picks the member, so inserting
		/// or reordering members changes existing data.
		/// </summary>
		public enum NeedleFlangeTypeOptions
		{
			NotSpecified = 0,// --Please Select--
			PIN_0 = 1,// Pin_0\u003AGlass needle flange type defined by Harvard Apparatus - Nominal dimension
			PIN_1 = 2,// Pin_1\u003AGlass needle flange type defined by Harvard Apparatus - Nominal dimension
			F_5 = 3,// F_5\u003ANeedle flange. 5mm - conical
			F_10 = 4,// F_10\u003ANeedle flange: 10mm - conical as provided by Hamilton.
			F_25 = 5,// F_25\u003ANeedle flange. 25mm - conical
			F_1000 = 6,// F_1000\u003ASeal flange: 10mm - semicircular missing from one side, as made for XTP 1000uL syringe pump
			HS_1000 = 7,// Hs_1000\u003ASeal flange: 10mm 0.5mm thick semicircular half shells missing from one side (by 90 degrees), as made for M1000 40 and 246 $ microsyringe pumps
			F_10000 = 8,// F_10000\u003ASeal flange: 10mm - semicircular missing from one side, as made for XTP 10000uL syringe pump
			Glue = 9,// Glue\u003ANeedle flange design for PALs Sample Dispense Probe Device (SPDE).  P/N GLU-S-SPDE
			XTypeGlue = 10,// X-TypeGlue\u003ANeedle flange glue style for SPDE P/N 5361-0072
			CrimpGlue = 11,// Crimp Glue\u003ACrimp Glue style for NDP P/N 5361-0184
			GlueFree = 12,// Glue Free\u003ACrimp style for NDP P/N 5362-0185
			Tool_Flange = 13,// Tool Flange\u003ANeedle have wide flange that typically adapts to needle guide or can be used alone, typically for SPDE P/N 5361-0073
			ITEX_Flange = 14,// ITEX_Flange\u003AC-seal glue flange designed as interface to probe head P/N 5518-0011
			SPDE_Flange = 15,// SPDE_Flange\u003ASPDE Needle
			T_PIN_0 = 16,// T_PIN_0\u003ANeedle heat shrunk into T size flange pin; bottom of pin 1/2" below bottom of flange; top of needle top of pin. Corresponds to NDP pin size, but for StandAlone syringes, and through 5001 for NDP.
			T_PIN_1 = 17,// T_PIN_1\u003ANeedle heat shrunk into T size flange pin; bottom of pin at bottom of flange; top of needle is 1/2" below top of pin. Corresponds to NDP pin size, but for StandAlone syringes, and per 5022 for NDP.
			NF_18 = 18,// NF_18\u003ANeedle Flange Designation 18\u003AManufacturer defined
			NF_19 = 19,// NF_19\u003ANeedle Flange Designation 19\u003AManufacturer defined
			NF_20 = 20,// NF_20\u003ANeedle Flange Designation 20\u003AManufacturer defined
			NF_21 = 21,// NF_21\u003ANeedle Flange Designation 21\u003AManufacturer defined
			NF_22 = 22// NF_22\u003ANeedle Flange Designation 22\u003AManufacturer defined
			}

		/// <summary>
		/// Throws when NeedleFlangeType is null. A code outside 0 to 22 is returned as an unnamed
		/// value without error.
		/// </summary>
		public NeedleFlangeTypeOptions NeedleFlangeType_Enum { get { return (NeedleFlangeTypeOptions)Enum.Parse(typeof(NeedleFlangeTypeOptions), NeedleFlangeType.ToString() ); } }

    	///  Needle Flange Type 
    	public int? NeedleFlangeType
    	{
    		get
    		{
    			int value;
    			if(TryGetValue<int>("NeedleFlangeType", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

		/// <summary>
		/// Codes 4 to 8 are reserved, manufacturer-defined values. Keep them so stored codes still
		/// have names.
		/// </summary>
		public enum NeedleCoatingOptions
		{
			NotSpecified = 0,// --Please Select--
			NoCoating = 1,// NoCoating\u003ANo needle coating
			Hydrophilic = 2,// Hydrophilic
			Hydrophobic = 3,// Hydrophobic
			NC_4 = 4,// NC_4\u003ANeedle Coating Code This value is manufacturer defined
			NC_5 = 5,// NC_5\u003ANeedle Coating Code This value is manufacturer defined
			NC_6 = 6,// NC_6\u003ANeedle Coating Code This value is manufacturer defined
			NC_7 = 7,// NC_7\u003ANeedle Coating Code This value is manufacturer defined
			NC_8 = 8// NC_8\u003ANeedle Coating Code This value is manufacturer defined
			}

		/// <summary>
		/// Throws when NeedleCoating is null. An unknown code passes through as an unnamed value.
		/// </summary>
		public NeedleCoatingOptions NeedleCoating_Enum { get { return (NeedleCoatingOptions)Enum.Parse(typeof(NeedleCoatingOptions), NeedleCoating.ToString() ); } }

    	///  Description of teh kind of coating (if any). Relates to wettability 
    	public int? NeedleCoating
    	{
    		get
    		{
    			int value;
    			if(TryGetValue<int>("NeedleCoating", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Maximum distance teh needle can travel from the needle guide flange. Used for PenMode</summary> 
    	public Quantity PenDepthMax
    	{
    		get
    		{
    			Quantity value;
    			// The PenMode limits (depth and velocity maximum and default) are read separately.
    			// No check here ensures that the default is at or below the maximum.
    			if(TryGetValue<Quantity>("PenDepthMax", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Max speed needle can travel. Used for PenMode</summary> 
    	public Quantity PenVelMax
    	{
    		get
    		{
    			Quantity value;
    			if(TryGetValue<Quantity>("PenVelMax", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Default lower velocity needle should travel in order to preserve needle integrity. Used for PenMode</summary> 
    	public Quantity PenVelDef
    	{
    		get
    		{
    			Quantity value;
    			if(TryGetValue<Quantity>("PenVelDef", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>If false the needle will reject actions based on a user defined bottom.  Used for PenMode</summary> 
    	public bool? BottomSense
    	{
    		get
    		{
    			bool value;
    			// Null means not stored, which is distinct from false and from the behaviour
    			// described for false.
    			if(TryGetValue<bool>("BottomSense", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Maximum amount that can be aspirated</summary> 
    	public Quantity AspirateMax
    	{
    		get
    		{
    			Quantity value;
    			// The aspirate and dispense limits and defaults are independent entries. This
    			// class does not compare a default with its maximum.
    			if(TryGetValue<Quantity>("AspirateMax", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Default value for aspiration</summary> 
    	public Quantity AspirateDef
    	{
    		get
    		{
    			Quantity value;
    			if(TryGetValue<Quantity>("AspirateDef", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Default delay in seconds after aspiration.</summary> 
    	public Quantity AspirateDelayDef
    	{
    		get
    		{
    			Quantity value;
    			// Returned as a Quantity, so the unit comes with the value instead of being
    			// assumed to be seconds.
    			if(TryGetValue<Quantity>("AspirateDelayDef", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Maximum amount that can be dispensed.</summary> 
    	public Quantity DispenseMax
    	{
    		get
    		{
    			Quantity value;
    			if(TryGetValue<Quantity>("DispenseMax", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Default value for dispensing</summary> 
    	public Quantity DispenseDef
    	{
    		get
    		{
    			Quantity value;
    			if(TryGetValue<Quantity>("DispenseDef", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Default delay in seconds after dispensing.</summary> 
    	public Quantity DispenseDelayDef
    	{
    		get
    		{
    			Quantity value;
    			if(TryGetValue<Quantity>("DispenseDelayDef", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}
    }
}
