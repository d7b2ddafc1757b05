/*
 * Presents a needle type's settings as typed read-only properties, each fetched from the
 * DynamicModule base with TryGetValue under a fixed key and returned as null when the fetch fails.
 * Results are therefore always optional to callers. Point style, flange type and coating are
 * stored as integers, and their _Enum getters convert those integers to nested enums by position.
 * The class is tied to the key NeedleType_93Description through both its DriverModelObject
 * attribute and TypeName.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    /// <summary>
    /// This module stores the properties of a needle type.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "NeedleType_93Description")]
	public class NeedleType_93 : DynamicModule
	{
		#region Fields
	
		#endregion
	
		#region Construction
		/// <summary>
		/// Internal, so only this assembly creates instances; the class has no fields, and its
		/// getters read everything from the base.
		/// </summary>
		internal NeedleType_93()
		{
		}
		#endregion

		#region Metadata
		/// <summary>
		/// Keep identical to the attribute's key string.
		/// </summary>
		public static string TypeName { get { return "NeedleType_93Description"; } } 
	
		/// <summary>
		/// Fetches the DriverModelObject attribute by reflection on each read, ignoring inherited
		/// attributes; the class declares one, so element 0 is present.
		/// </summary>
		static DriverModelObjectAttribute Metadata { get { return typeof(NeedleType_93).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }
		#endregion

		#region Implementation
		
        /// <summary>
        /// true: needle type is immutable; false: needle type not immutable(can be edited).
        ///</summary>
		public bool? IsImmutable { get { bool isImmutable; return TryGetValue("IsImmutable", out isImmutable) ? isImmutable : (bool?)null; } }
		
	
        /// <summary>
        /// True: needle type is an embedded resource.
        ///</summary>
		public bool? IsEmbeddedResource { get { bool isEmbeddedResource; return TryGetValue("IsEmbeddedResource", out isEmbeddedResource) ? isEmbeddedResource : (bool?)null; } }
		
	
		/// <summary>
		/// Null here means the entry is missing rather than a zero length.
		/// </summary>
		public Quantity NeedleLength { get { Quantity NeedleLength; return TryGetValue<Quantity>("NeedleLength", out NeedleLength) ? NeedleLength : null; } }
		
		/// <summary>
		/// Declaration order fixes the numbers 0 to 10, which stored PointStyle values depend on.
		/// </summary>
		public enum PointStyleOptions { NotSpecified, Conical, Flat, SidePort, StepNeedle, Bevel_20, Ham_PS2, PS_7, PS_8, PS_9, PS_10 }

        /// <summary>
        /// Requires a non-null PointStyle; the number's text is parsed, so 4 gives StepNeedle, and
        /// an out-of-range number yields an unnamed enum value.
        /// </summary>
        public PointStyleOptions PointStyle_Enum { get { return (PointStyleOptions) System.Enum.Parse(typeof(PointStyleOptions), PointStyle.ToString()); } }	

		/// <summary>
		/// Integer source for PointStyle_Enum.
		/// </summary>
		public int? PointStyle { get { int PointStyle; return TryGetValue<int>("PointStyle", out PointStyle) ? PointStyle : (int?)null; } }
		
		/// <summary>
		/// Kept as text.
		/// </summary>
		public string Gauge { get { string Gauge; return TryGetValue<string>("Gauge", out Gauge) ? Gauge : null; } }
		
		public Quantity NeedleOutDia { get { Quantity NeedleOutDia; return TryGetValue<Quantity>("NeedleOutDia", out NeedleOutDia) ? NeedleOutDia : null; } }
		
		public Quantity NeedleInnerDia { get { Quantity NeedleInnerDia; return TryGetValue<Quantity>("NeedleInnerDia", out NeedleInnerDia) ? NeedleInnerDia : null; } }
		
		/// <summary>
		/// Numbered 0 to 22 in order, e.g. CrimpGlue is 11.
		/// </summary>
		public enum NeedleFlangeTypeOptions { NotSpecified, PIN_0, PIN_1, F_5, F_10, F_25, F_1000, HS_1000, F_10000, Glue, XTypeGlue, CrimpGlue, GlueFree, Tool_Flange, ITEX_Flange, SPDE_Flange, T_PIN_0, T_PIN_1, NF_18, NF_19, NF_20, NF_21, NF_22 }

        /// <summary>
        /// A stored 11 parses to CrimpGlue; NeedleFlangeType must have a value.
        /// </summary>
        public NeedleFlangeTypeOptions NeedleFlangeType_Enum { get { return (NeedleFlangeTypeOptions) System.Enum.Parse(typeof(NeedleFlangeTypeOptions), NeedleFlangeType.ToString()); } }	

		public int? NeedleFlangeType { get { int NeedleFlangeType; return TryGetValue<int>("NeedleFlangeType", out NeedleFlangeType) ? NeedleFlangeType : (int?)null; } }
		
		/// <summary>
		/// Numbered 0 to 8 in order.
		/// </summary>
		public enum NeedleCoatingOptions { NotSpecified, NoCoating, Hydrophilic, Hydrophobic, NC_4, NC_5, NC_6, NC_7, NC_8 }

        /// <summary>
        /// A stored 2 maps to Hydrophilic; NeedleCoating must be non-null.
        /// </summary>
        public NeedleCoatingOptions NeedleCoating_Enum { get { return (NeedleCoatingOptions) System.Enum.Parse(typeof(NeedleCoatingOptions), NeedleCoating.ToString()); } }	

		public int? NeedleCoating { get { int NeedleCoating; return TryGetValue<int>("NeedleCoating", out NeedleCoating) ? NeedleCoating : (int?)null; } }
		
		/// <summary>
		/// Penetration maximum and default values are separate entries, each of which may be
		/// absent.
		/// </summary>
		public Quantity PenDepthMax { get { Quantity PenDepthMax; return TryGetValue<Quantity>("PenDepthMax", out PenDepthMax) ? PenDepthMax : null; } }
		
		public Quantity PenVelMax { get { Quantity PenVelMax; return TryGetValue<Quantity>("PenVelMax", out PenVelMax) ? PenVelMax : null; } }
		
		public Quantity PenVelDef { get { Quantity PenVelDef; return TryGetValue<Quantity>("PenVelDef", out PenVelDef) ? PenVelDef : null; } }
		
		/// <summary>
		/// Null means no entry, as opposed to false.
		/// </summary>
		public bool? BottomSense { get { bool BottomSense; return TryGetValue<bool>("BottomSense", out BottomSense) ? BottomSense : (bool?)null; } }
		
		/// <summary>
		/// The aspirate and dispense groups each hold a maximum, a default and a default delay as
		/// separately keyed Quantity values.
		/// </summary>
		public Quantity AspirateMax { get { Quantity AspirateMax; return TryGetValue<Quantity>("AspirateMax", out AspirateMax) ? AspirateMax : null; } }
		
		public Quantity AspirateDef { get { Quantity AspirateDef; return TryGetValue<Quantity>("AspirateDef", out AspirateDef) ? AspirateDef : null; } }
		
		public Quantity AspirateDelayDef { get { Quantity AspirateDelayDef; return TryGetValue<Quantity>("AspirateDelayDef", out AspirateDelayDef) ? AspirateDelayDef : null; } }
		
		public Quantity DispenseMax { get { Quantity DispenseMax; return TryGetValue<Quantity>("DispenseMax", out DispenseMax) ? DispenseMax : null; } }
		
		public Quantity DispenseDef { get { Quantity DispenseDef; return TryGetValue<Quantity>("DispenseDef", out DispenseDef) ? DispenseDef : null; } }
		
		/// <summary>
		/// Null when absent, matching the other getters.
		/// </summary>
		public Quantity DispenseDelayDef { get { Quantity DispenseDelayDef; return TryGetValue<Quantity>("DispenseDelayDef", out DispenseDelayDef) ? DispenseDelayDef : null; } }
		
		#endregion
	}
}
