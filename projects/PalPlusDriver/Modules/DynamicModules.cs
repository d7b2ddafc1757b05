/*
 * Declares typed, read-only views over dynamic driver modules. Each class derives from
 * DynamicModule and is tagged with a DriverModelObject attribute of kind Module, whose description
 * string its static TypeName repeats. Every property getter looks up a value through
 * TryGetValue<T> with a string key equal to the property's name, and returns the found value or
 * null when the lookup reports failure; no property has a setter. Integer-coded fields on
 * ToolLiquidD8_COC also get _Enum companions that turn the raw int into a nested enum through
 * Enum.Parse. Constructors are internal, so instances can only be created by code in the same
 * assembly.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;


namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The description string in this attribute is the same literal that TypeName returns; the two
    /// are separate literals, so changing one does not change the other.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module,"SyringeTypeLiquidD8_COCDescription")]
	public class SyringeTypeLiquidD8_COC : DynamicModule
	{
	    /// <summary>
	    /// Being internal, this constructor lets only code inside this assembly create the module;
	    /// outside code receives instances rather than building them.
	    /// </summary>
	    internal SyringeTypeLiquidD8_COC() {}
	
	    /// <summary>
	    /// Returns the literal directly instead of reading the attribute, so it costs no
	    /// reflection, but it stays correct only while it matches the attribute argument above.
	    /// </summary>
	    public static string TypeName => "SyringeTypeLiquidD8_COCDescription";
        /// <summary>
        /// Reads the attribute by reflection on every access, since an expression-bodied property
        /// caches nothing. Index 0 throws IndexOutOfRangeException if the attribute is removed. The
        /// array holds only that attribute type, so the as-cast never turns an existing element
        /// into null.
        /// </summary>
        private static DriverModelObjectAttribute Metadata => typeof(SyringeTypeLiquidD8_COC).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
		
        /// <summary>
        /// TryGetValue is called with the non-nullable bool and the result is lifted to bool?, so
        /// null means the lookup failed and stays distinct from a stored false.
        /// </summary>
        public bool? IsImmutable
        {
            get => this.TryGetValue<bool>("IsImmutable", out var value)
                ? value
                : null as bool?; 
        }
		
        public bool? IsEmbeddedResource
        {
            get => this.TryGetValue<bool>("IsEmbeddedResource", out var value)
                ? value
                : null as bool?; 
        }
		
        /// <summary>
        /// Quantity is a reference type, so a failed lookup gives a plain null. The lookup key is
        /// the string literal and not the property name, so renaming the property leaves the key
        /// unchanged.
        /// </summary>
        public Quantity SyringeVolume
        {
            get => this.TryGetValue<Quantity>("SyringeVolume", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity NeedleLength
        {
            get => this.TryGetValue<Quantity>("NeedleLength", out var value)
                ? value
                : null as Quantity; 
        }
		
        /// <summary>
        /// A failed lookup returns null; whatever string is stored is returned as it stands, with
        /// no trimming or validation here.
        /// </summary>
        public string PointStyle
        {
            get => this.TryGetValue<string>("PointStyle", out var value)
                ? value
                : null as string; 
        }
		
        public string PlungerTip
        {
            get => this.TryGetValue<string>("PlungerTip", out var value)
                ? value
                : null as string; 
        }
		
        public Quantity ScaleLength
        {
            get => this.TryGetValue<Quantity>("ScaleLength", out var value)
                ? value
                : null as Quantity; 
        }
		
        public string Gauge
        {
            get => this.TryGetValue<string>("Gauge", out var value)
                ? value
                : null as string; 
        }
		
        public Quantity NeedleOutDia
        {
            get => this.TryGetValue<Quantity>("NeedleOutDia", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity NeedleInnerDia
        {
            get => this.TryGetValue<Quantity>("NeedleInnerDia", out var value)
                ? value
                : null as Quantity; 
        }
		
        /// <summary>
        /// This getter and its neighbours each read their own key independently; nothing in this
        /// class checks a Def value against its Max value, so any ordering between them is left to
        /// whoever stores the values.
        /// </summary>
        public Quantity PenDepthMax
        {
            get => this.TryGetValue<Quantity>("PenDepthMax", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity PenVelMax
        {
            get => this.TryGetValue<Quantity>("PenVelMax", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity PenVelDef
        {
            get => this.TryGetValue<Quantity>("PenVelDef", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity PenForceMax
        {
            get => this.TryGetValue<Quantity>("PenForceMax", out var value)
                ? value
                : null as Quantity; 
        }
		
        /// <summary>
        /// Same nullable-bool lifting as IsImmutable: null means the key was not found, not false.
        /// </summary>
        public bool? BottomSense
        {
            get => this.TryGetValue<bool>("BottomSense", out var value)
                ? value
                : null as bool?; 
        }
		
        public Quantity AspirateMax
        {
            get => this.TryGetValue<Quantity>("AspirateMax", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity AspirateDef
        {
            get => this.TryGetValue<Quantity>("AspirateDef", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity AspirateAccDef
        {
            get => this.TryGetValue<Quantity>("AspirateAccDef", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity AspirateDelayDef
        {
            get => this.TryGetValue<Quantity>("AspirateDelayDef", out var value)
                ? value
                : null as Quantity; 
        }
		
        /// <summary>
        /// The Dispense group mirrors the Aspirate group key for key. Each getter is independent,
        /// so a missing key in one group does not affect the other.
        /// </summary>
        public Quantity DispenseMax
        {
            get => this.TryGetValue<Quantity>("DispenseMax", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity DispenseDef
        {
            get => this.TryGetValue<Quantity>("DispenseDef", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity DispenseAccDef
        {
            get => this.TryGetValue<Quantity>("DispenseAccDef", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity DispenseDelayDef
        {
            get => this.TryGetValue<Quantity>("DispenseDelayDef", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity FillStrokesAspMax
        {
            get => this.TryGetValue<Quantity>("FillStrokesAspMax", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity FillStrokesAspDef
        {
            get => this.TryGetValue<Quantity>("FillStrokesAspDef", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity FillStrokesDispMax
        {
            get => this.TryGetValue<Quantity>("FillStrokesDispMax", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity FillStrokesDispDef
        {
            get => this.TryGetValue<Quantity>("FillStrokesDispDef", out var value)
                ? value
                : null as Quantity; 
        }
		
        /// <summary>
        /// Unlike the neighbouring fill-stroke values, this one is read as a plain int and lifted
        /// to int?, so it carries no unit, and null marks a failed lookup rather than zero.
        /// </summary>
        public int? FillStrokesCountDef
        {
            get => this.TryGetValue<int>("FillStrokesCountDef", out var value)
                ? value
                : null as int?; 
        }
		
        public Quantity FillStrokesVolDef
        {
            get => this.TryGetValue<Quantity>("FillStrokesVolDef", out var value)
                ? value
                : null as Quantity; 
        }
		
	}

    /// <summary>
    /// Besides DynamicModule, the class is declared against seven interfaces; anything those
    /// interfaces require must be supplied by this class's properties or by DynamicModule.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module,"ToolLiquidD8_COCDescription")]
	public class ToolLiquidD8_COC : DynamicModule, IToolLiquid, IModule, IModuleReference, ICapability, IToolFluid, ITool, IClipHolder
	{
	    internal ToolLiquidD8_COC() {}
	
	    public static string TypeName => "ToolLiquidD8_COCDescription";
        /// <summary>
        /// Same reflection lookup as the other classes: repeated on every access, and it throws if
        /// the attribute is missing.
        /// </summary>
        private static DriverModelObjectAttribute Metadata => typeof(ToolLiquidD8_COC).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
		
        /// <summary>
        /// Several keys here (NeedleLength, Gauge, PointStyle, ScaleLength, PlungerTip) share names
        /// with SyringeTypeLiquidD8_COC, but each class reads them from its own instance, so the
        /// values are not linked by this code.
        /// </summary>
        public Quantity Volume
        {
            get => this.TryGetValue<Quantity>("Volume", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity Length
        {
            get => this.TryGetValue<Quantity>("Length", out var value)
                ? value
                : null as Quantity; 
        }
		
        public string Type
        {
            get => this.TryGetValue<string>("Type", out var value)
                ? value
                : null as string; 
        }
		
        public string Location
        {
            get => this.TryGetValue<string>("Location", out var value)
                ? value
                : null as string; 
        }
		
        public Quantity NeedleLength
        {
            get => this.TryGetValue<Quantity>("NeedleLength", out var value)
                ? value
                : null as Quantity; 
        }
		
        /// <summary>
        /// EuclideanVector is returned as stored, or null on a failed lookup. The left and right
        /// head values are separate keys and may be present independently.
        /// </summary>
        public EuclideanVector CalibrationLeftHead
        {
            get => this.TryGetValue<EuclideanVector>("CalibrationLeftHead", out var value)
                ? value
                : null as EuclideanVector; 
        }
		
        public EuclideanVector CalibrationRightHead
        {
            get => this.TryGetValue<EuclideanVector>("CalibrationRightHead", out var value)
                ? value
                : null as EuclideanVector; 
        }
		
        /// <summary>
        /// Kept under a separate key from CalibrationLeftHead; one can be set while the other
        /// returns null.
        /// </summary>
        public int? ReferencePointIdLeftHead
        {
            get => this.TryGetValue<int>("ReferencePointIdLeftHead", out var value)
                ? value
                : null as int?; 
        }
		
        public int? ReferencePointIdRightHead
        {
            get => this.TryGetValue<int>("ReferencePointIdRightHead", out var value)
                ? value
                : null as int?; 
        }
		
        public string DisplayLocation
        {
            get => this.TryGetValue<string>("DisplayLocation", out var value)
                ? value
                : null as string; 
        }
		
        public Quantity MountingPlateThickness
        {
            get => this.TryGetValue<Quantity>("MountingPlateThickness", out var value)
                ? value
                : null as Quantity; 
        }
		
        /// <summary>
        /// Like every int? getter here, a failed lookup yields null, while a stored 0 is returned
        /// as 0.
        /// </summary>
        public int? ToolMapId
        {
            get => this.TryGetValue<int>("ToolMapId", out var value)
                ? value
                : null as int?; 
        }
		
        public int? CouplingCount
        {
            get => this.TryGetValue<int>("CouplingCount", out var value)
                ? value
                : null as int?; 
        }
		
        public string ReservedParkSlot
        {
            get => this.TryGetValue<string>("ReservedParkSlot", out var value)
                ? value
                : null as string; 
        }
		
        public string Gauge
        {
            get => this.TryGetValue<string>("Gauge", out var value)
                ? value
                : null as string; 
        }
		
        public string PointStyle
        {
            get => this.TryGetValue<string>("PointStyle", out var value)
                ? value
                : null as string; 
        }
		
        public Quantity ScaleLength
        {
            get => this.TryGetValue<Quantity>("ScaleLength", out var value)
                ? value
                : null as Quantity; 
        }
		
        /// <summary>
        /// Builds the enum from the decimal text of the raw int. For example, NeedleGuideType 6
        /// gives "6", which parses to COC. A stored 3 parses to the unnamed value 3, because
        /// Enum.Parse accepts numeric strings outside the named members. If NeedleGuideType is
        /// null, ToString gives an empty string and Enum.Parse throws ArgumentException.
        /// </summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum => (NeedleGuideTypeOptions)System.Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString());
        /// <summary>
        /// Raw integer behind NeedleGuideType_Enum; read this first when a missing value must not
        /// throw.
        /// </summary>
        public int? NeedleGuideType
        {
            get => this.TryGetValue<int>("NeedleGuideType", out var value)
                ? value
                : null as int?; 
        }
		
        public string ProductNumber
        {
            get => this.TryGetValue<string>("ProductNumber", out var value)
                ? value
                : null as string; 
        }
		
        /// <summary>
        /// Same conversion as NeedleGuideType_Enum. For example, SyringeStatus 2 gives "2", which
        /// parses to Defective. A null SyringeStatus makes Enum.Parse throw ArgumentException on
        /// the empty string.
        /// </summary>
        public SyringeStatusOptions SyringeStatus_Enum => (SyringeStatusOptions)System.Enum.Parse(typeof(SyringeStatusOptions), SyringeStatus.ToString());
        public int? SyringeStatus
        {
            get => this.TryGetValue<int>("SyringeStatus", out var value)
                ? value
                : null as int?; 
        }
		
        public string PlungerTip
        {
            get => this.TryGetValue<string>("PlungerTip", out var value)
                ? value
                : null as string; 
        }
		
        /// <summary>
        /// BodyType 13 converts through "13" to BT_13, and 0 converts to NotSpecified. As with the
        /// other _Enum properties, it throws when BodyType is null.
        /// </summary>
        public BodyTypeOptions BodyType_Enum => (BodyTypeOptions)System.Enum.Parse(typeof(BodyTypeOptions), BodyType.ToString());
        public int? BodyType
        {
            get => this.TryGetValue<int>("BodyType", out var value)
                ? value
                : null as int?; 
        }
		
        /// <summary>
        /// StrokesCount, MaximumStrokesCount, RemainingStrokes and StrokesAboveMaximum are each
        /// stored values read by key. None is computed from the others here, so they are consistent
        /// only if the stored data is.
        /// </summary>
        public int? StrokesCount
        {
            get => this.TryGetValue<int>("StrokesCount", out var value)
                ? value
                : null as int?; 
        }
		
        public int? MaximumStrokesCount
        {
            get => this.TryGetValue<int>("MaximumStrokesCount", out var value)
                ? value
                : null as int?; 
        }
		
        public int? RemainingStrokes
        {
            get => this.TryGetValue<int>("RemainingStrokes", out var value)
                ? value
                : null as int?; 
        }
		
        public int? StrokesAboveMaximum
        {
            get => this.TryGetValue<int>("StrokesAboveMaximum", out var value)
                ? value
                : null as int?; 
        }
		
        /// <summary>
        /// ExpiryDuration, DaysTillExpiry and ExpiredDays are read as stored integers; no date
        /// arithmetic happens in this class.
        /// </summary>
        public int? ExpiryDuration
        {
            get => this.TryGetValue<int>("ExpiryDuration", out var value)
                ? value
                : null as int?; 
        }
		
        public int? DaysTillExpiry
        {
            get => this.TryGetValue<int>("DaysTillExpiry", out var value)
                ? value
                : null as int?; 
        }
		
        public int? ExpiredDays
        {
            get => this.TryGetValue<int>("ExpiredDays", out var value)
                ? value
                : null as int?; 
        }
		
        /// <summary>
        /// Kept as a raw string; nothing here parses it, so its format is whatever the stored value
        /// holds.
        /// </summary>
        public string FirstUsageDate
        {
            get => this.TryGetValue<string>("FirstUsageDate", out var value)
                ? value
                : null as string; 
        }
		
        public string UserDescription1
        {
            get => this.TryGetValue<string>("UserDescription1", out var value)
                ? value
                : null as string; 
        }
		
        public string UserDescription2
        {
            get => this.TryGetValue<string>("UserDescription2", out var value)
                ? value
                : null as string; 
        }
		
        /// <summary>
        /// Nullable bool, as elsewhere: null means the lookup failed, not that the needle is fixed.
        /// </summary>
        public bool? IsNeedleExchangeable
        {
            get => this.TryGetValue<bool>("IsNeedleExchangeable", out var value)
                ? value
                : null as bool?; 
        }
		
        public Quantity WearLevel
        {
            get => this.TryGetValue<Quantity>("WearLevel", out var value)
                ? value
                : null as Quantity; 
        }
		
        /// <summary>
        /// Read with the interface type IModuleReference as the type argument, so the getter
        /// returns whatever object TryGetValue yields for that type, or null.
        /// </summary>
        public IModuleReference SyringeType
        {
            get => this.TryGetValue<IModuleReference>("SyringeType", out var value)
                ? value
                : null as IModuleReference; 
        }
		
        public Quantity InstrumentLength
        {
            get => this.TryGetValue<Quantity>("InstrumentLength", out var value)
                ? value
                : null as Quantity; 
        }
		
		/// <summary>
		/// The numeric values are explicit and consecutive from 0 to 17. BodyType_Enum maps by
		/// number, so each value must keep matching the integers stored under the BodyType key.
		/// </summary>
		public enum BodyTypeOptions : int
		{
		    NotSpecified = 0,
		    LiqFixNdl = 1,
		    LiqXchngNdl = 2,
		    HsFixNdl = 3,
		    HsXchngNdl = 4,
		    ItexXchngNdl = 5,
		    LcMsXchngNdl = 6,
		    SidePortFixNdl = 7,
		    SidePortXChngNdl = 8,
		    GstLiqFixNdl = 9,
		    GstLiqXchngNdl = 10,
		    SpdeXchngNdl = 11,
		    LiqXchngNIP = 12,
		    BT_13 = 13,
		    BT_14 = 14,
		    BT_15 = 15,
		    BT_16 = 16,
		    BT_17 = 17,
		}
		
		
		/// <summary>
		/// Only 0 and 6 are named. Any other stored integer still converts through
		/// NeedleGuideType_Enum, but to an unnamed value.
		/// </summary>
		public enum NeedleGuideTypeOptions : int
		{
		    NotSpecified = 0,
		    COC = 6,
		}
		
		
		/// <summary>
		/// SyringeStatus_Enum converts stored values 0, 1 and 2 to these members by number.
		/// </summary>
		public enum SyringeStatusOptions : int
		{
		    Ok = 0,
		    Suspect = 1,
		    Defective = 2,
		}
		
	}

    /// <summary>
    /// Declared against eight interfaces beyond DynamicModule, and holds only keyed, read-only
    /// injector settings.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module,"CocInjectorDescription")]
	public class CocInjector : DynamicModule, ITeachTarget, IModule, IModuleReference, ICapability, IInjector, IMoveTarget, IConditioningStation, IMinPenetrationDepthTarget
	{
	    internal CocInjector() {}
	
	    public static string TypeName => "CocInjectorDescription";
        private static DriverModelObjectAttribute Metadata => typeof(CocInjector).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
		
        public string Type
        {
            get => this.TryGetValue<string>("Type", out var value)
                ? value
                : null as string; 
        }
		
        /// <summary>
        /// MaxIndex is read as an int; a failed lookup yields null rather than a default of zero.
        /// </summary>
        public int? MaxIndex
        {
            get => this.TryGetValue<int>("MaxIndex", out var value)
                ? value
                : null as int?; 
        }
		
        /// <summary>
        /// The minimum, default and maximum penetration depths are three independent keys; this
        /// class does not check that they are ordered.
        /// </summary>
        public Quantity MinNdlPenetrDepth
        {
            get => this.TryGetValue<Quantity>("MinNdlPenetrDepth", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity PenetrationSpeed
        {
            get => this.TryGetValue<Quantity>("PenetrationSpeed", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity DepenetrationSpeed
        {
            get => this.TryGetValue<Quantity>("DepenetrationSpeed", out var value)
                ? value
                : null as Quantity; 
        }
		
        /// <summary>
        /// ZTolerance and PositionTolerance are separate Quantity keys; either may be null while
        /// the other is set.
        /// </summary>
        public Quantity ZTolerance
        {
            get => this.TryGetValue<Quantity>("ZTolerance", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity PositionTolerance
        {
            get => this.TryGetValue<Quantity>("PositionTolerance", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity DefNdlPenetrDepth
        {
            get => this.TryGetValue<Quantity>("DefNdlPenetrDepth", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity MaxNdlPenetrDepth
        {
            get => this.TryGetValue<Quantity>("MaxNdlPenetrDepth", out var value)
                ? value
                : null as Quantity; 
        }
		
	}
	
	/// <summary>
	/// Has the same keys, getters and interface list as CocInjector and differs only in its
	/// description string, so a change to one class's key set is not carried over to the other.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module,"AGIInjectorDescription")]
	public class AGIInjector : DynamicModule, ITeachTarget, IModule, IModuleReference, ICapability, IInjector, IMoveTarget, IConditioningStation, IMinPenetrationDepthTarget
	{
	    internal AGIInjector() {}
	
	    public static string TypeName => "AGIInjectorDescription";
        private static DriverModelObjectAttribute Metadata => typeof(AGIInjector).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
		
        public string Type
        {
            get => this.TryGetValue<string>("Type", out var value)
                ? value
                : null as string; 
        }
		
        public int? MaxIndex
        {
            get => this.TryGetValue<int>("MaxIndex", out var value)
                ? value
                : null as int?; 
        }
		
        public Quantity MinNdlPenetrDepth
        {
            get => this.TryGetValue<Quantity>("MinNdlPenetrDepth", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity PenetrationSpeed
        {
            get => this.TryGetValue<Quantity>("PenetrationSpeed", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity DepenetrationSpeed
        {
            get => this.TryGetValue<Quantity>("DepenetrationSpeed", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity ZTolerance
        {
            get => this.TryGetValue<Quantity>("ZTolerance", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity PositionTolerance
        {
            get => this.TryGetValue<Quantity>("PositionTolerance", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity DefNdlPenetrDepth
        {
            get => this.TryGetValue<Quantity>("DefNdlPenetrDepth", out var value)
                ? value
                : null as Quantity; 
        }
		
        public Quantity MaxNdlPenetrDepth
        {
            get => this.TryGetValue<Quantity>("MaxNdlPenetrDepth", out var value)
                ? value
                : null as Quantity; 
        }
		
	}
	
	/// <summary>
	/// Adds no keyed properties of its own; its data comes from DynamicModule, and it takes its
	/// type identity from the attribute and its four interfaces.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module,"ChangeStationDescription")]
	public class ChangeStation : DynamicModule, IParkStation, IModule, IModuleReference, ICapability
	{
	    internal ChangeStation() {}
	
	    public static string TypeName => "ChangeStationDescription";
        /// <summary>
        /// Same per-access reflection lookup as the other classes, indexing the first attribute
        /// found.
        /// </summary>
        private static DriverModelObjectAttribute Metadata => typeof(ChangeStation).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
		
	}
	    
}
