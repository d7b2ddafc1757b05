/*
 * Wraps a needle type's stored settings in typed read-only properties, each backed by a
 * string-keyed TryGetValue call on the DynamicModule base. Every getter returns null when its
 * lookup fails, so no value can be assumed present. The point style, flange type and coating
 * numbers also have _Enum getters that map the number onto a nested enum by position. The
 * DriverModelObject attribute and TypeName share the key NeedleType_80Description.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    /// <summary>
    /// This module stores the properties of a needle type.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "NeedleType_80Description")]
	public class NeedleType_80 : DynamicModule
	{
		#region Fields
	
		#endregion
	
		#region Construction
		/// <summary>
		/// Internal constructor: only code in this assembly can create instances, and nothing is
		/// set here because all values live in the base class.
		/// </summary>
		internal NeedleType_80()
		{
		}
		#endregion

		#region Metadata
		/// <summary>
		/// Must match the string passed to the DriverModelObject attribute above.
		/// </summary>
		public static string TypeName { get { return "NeedleType_80Description"; } } 
	
		/// <summary>
		/// Looks up the class's own DriverModelObject attribute by reflection each time it is read;
		/// the false argument skips inherited attributes, and the class has one, so element 0
		/// exists.
		/// </summary>
		static DriverModelObjectAttribute Metadata { get { return typeof(NeedleType_80).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }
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
		/// Returns null, not zero, when no NeedleLength value is stored.
		/// </summary>
		public Quantity NeedleLength { get { Quantity NeedleLength; return TryGetValue<Quantity>("NeedleLength", out NeedleLength) ? NeedleLength : null; } }
		
		/// <summary>
		/// Values run 0 to 10 by declaration order; adding a member anywhere but the end shifts the
		/// meaning of stored numbers.
		/// </summary>
		public enum PointStyleOptions { NotSpecified, Conical, Flat, SidePort, StepNeedle, Bevel_20, Ham_PS2, PS_7, PS_8, PS_9, PS_10 }

        /// <summary>
        /// Parses the decimal text of PointStyle, so 1 gives Conical; PointStyle must not be null,
        /// and a number with no matching member still parses to an unnamed value.
        /// </summary>
        public PointStyleOptions PointStyle_Enum { get { return (PointStyleOptions) System.Enum.Parse(typeof(PointStyleOptions), PointStyle.ToString()); } }	

		/// <summary>
		/// Raw integer used by PointStyle_Enum.
		/// </summary>
		public int? PointStyle { get { int PointStyle; return TryGetValue<int>("PointStyle", out PointStyle) ? PointStyle : (int?)null; } }
		
		/// <summary>
		/// Stored and returned as a string.
		/// </summary>
		public string Gauge { get { string Gauge; return TryGetValue<string>("Gauge", out Gauge) ? Gauge : null; } }
		
		public Quantity NeedleOutDia { get { Quantity NeedleOutDia; return TryGetValue<Quantity>("NeedleOutDia", out NeedleOutDia) ? NeedleOutDia : null; } }
		
		public Quantity NeedleInnerDia { get { Quantity NeedleInnerDia; return TryGetValue<Quantity>("NeedleInnerDia", out NeedleInnerDia) ? NeedleInnerDia : null; } }
		
		/// <summary>
		/// Values 0 to 22 by position, e.g. F_5 is 3 and Glue is 9.
		/// </summary>
		public enum NeedleFlangeTypeOptions { NotSpecified, PIN_0, PIN_1, F_5, F_10, F_25, F_1000, HS_1000, F_10000, Glue, XTypeGlue, CrimpGlue, GlueFree, Tool_Flange, ITEX_Flange, SPDE_Flange, T_PIN_0, T_PIN_1, NF_18, NF_19, NF_20, NF_21, NF_22 }

        /// <summary>
        /// A stored 9 parses to Glue; NeedleFlangeType must hold a value before this is read.
        /// </summary>
        public NeedleFlangeTypeOptions NeedleFlangeType_Enum { get { return (NeedleFlangeTypeOptions) System.Enum.Parse(typeof(NeedleFlangeTypeOptions), NeedleFlangeType.ToString()); } }	

		public int? NeedleFlangeType { get { int NeedleFlangeType; return TryGetValue<int>("NeedleFlangeType", out NeedleFlangeType) ? NeedleFlangeType : (int?)null; } }
		
		/// <summary>
		/// Values 0 to 8 by position; NoCoating is 1, separate from NotSpecified at 0.
		/// </summary>
		public enum NeedleCoatingOptions { NotSpecified, NoCoating, Hydrophilic, Hydrophobic, NC_4, NC_5, NC_6, NC_7, NC_8 }

        /// <summary>
        /// A stored 1 maps to NoCoating; NeedleCoating must be non-null.
        /// </summary>
        public NeedleCoatingOptions NeedleCoating_Enum { get { return (NeedleCoatingOptions) System.Enum.Parse(typeof(NeedleCoatingOptions), NeedleCoating.ToString()); } }	

		public int? NeedleCoating { get { int NeedleCoating; return TryGetValue<int>("NeedleCoating", out NeedleCoating) ? NeedleCoating : (int?)null; } }
		
		/// <summary>
		/// Each penetration limit and default is its own entry and may be missing on its own.
		/// </summary>
		public Quantity PenDepthMax { get { Quantity PenDepthMax; return TryGetValue<Quantity>("PenDepthMax", out PenDepthMax) ? PenDepthMax : null; } }
		
		public Quantity PenVelMax { get { Quantity PenVelMax; return TryGetValue<Quantity>("PenVelMax", out PenVelMax) ? PenVelMax : null; } }
		
		public Quantity PenVelDef { get { Quantity PenVelDef; return TryGetValue<Quantity>("PenVelDef", out PenVelDef) ? PenVelDef : null; } }
		
		/// <summary>
		/// A null result means no entry, not false.
		/// </summary>
		public bool? BottomSense { get { bool BottomSense; return TryGetValue<bool>("BottomSense", out BottomSense) ? BottomSense : (bool?)null; } }
		
		/// <summary>
		/// Aspirate and dispense settings each follow the same pattern of maximum, default and
		/// default delay, each a separately keyed Quantity.
		/// </summary>
		public Quantity AspirateMax { get { Quantity AspirateMax; return TryGetValue<Quantity>("AspirateMax", out AspirateMax) ? AspirateMax : null; } }
		
		public Quantity AspirateDef { get { Quantity AspirateDef; return TryGetValue<Quantity>("AspirateDef", out AspirateDef) ? AspirateDef : null; } }
		
		public Quantity AspirateDelayDef { get { Quantity AspirateDelayDef; return TryGetValue<Quantity>("AspirateDelayDef", out AspirateDelayDef) ? AspirateDelayDef : null; } }
		
		public Quantity DispenseMax { get { Quantity DispenseMax; return TryGetValue<Quantity>("DispenseMax", out DispenseMax) ? DispenseMax : null; } }
		
		public Quantity DispenseDef { get { Quantity DispenseDef; return TryGetValue<Quantity>("DispenseDef", out DispenseDef) ? DispenseDef : null; } }
		
		/// <summary>
		/// Returns null when the entry is absent, like every other getter here.
		/// </summary>
		public Quantity DispenseDelayDef { get { Quantity DispenseDelayDef; return TryGetValue<Quantity>("DispenseDelayDef", out DispenseDelayDef) ? DispenseDelayDef : null; } }
		
		#endregion
	}
}
