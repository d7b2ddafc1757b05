using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Dilutor tool module.
    /// </summary>
    [Implementation.Objects.Definitions.DriverModelObjectAttribute(Implementation.Objects.Definitions.DriverModelObjectType.Module, "ToolDilutor_93Description")]
    public class ToolDilutor_93 : Implementation.Objects.Modules.DynamicModule, IToolDilutor
    {
        /// <summary>
        /// The constructor is internal, so only code in this assembly creates ToolDilutor_93
        /// instances.
        /// </summary>
        internal ToolDilutor_93() : base() { }

        /// <summary>
        /// Gets the Pal plus module type name
        /// </summary>
        public static string TypeName => @"ToolDilutor_93Description";

        /// <summary>
        /// The [0] index depends on the DriverModelObjectAttribute declared on ToolDilutor_93
        /// itself; inherit is false, so base-class attributes are not searched.
        /// </summary>
        private static Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata => typeof(ToolDilutor_93).GetCustomAttributes(typeof(Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Implementation.Objects.Definitions.DriverModelObjectAttribute;

        /// <summary>
        /// Gets the Volume.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume { get{ if(TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Volume",out var value))return value; else return null; }}
        
        /// <summary>
        /// Gets the length of the needle tip from syringe head to the needle tip.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Length { get{ if(TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Length",out var value))return value; else return null; }}
        
        /// <summary>
        /// Gets the tool type.
        /// </summary>
        public string Type { get{ if(TryGetValue<string>("Type",out var value))return value; else return null; }}
        
        /// <summary>
        /// Gets the location.
        /// </summary>
        public string Location { get{ if(TryGetValue<string>("Location",out var value))return value; else return null; }}
        
        /// <summary>
        /// Gets the transfer tube volume.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity TransferTubeVolume { get{ if(TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("TransferTubeVolume",out var value))return value; else return null; }}
        
        /// <summary>
        /// Gets the needle length.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity NeedleLength { get{ if(TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("NeedleLength",out var value))return value; else return null; }}
        
        /// <summary>
        /// Gets the left head calibration vector.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector CalibrationLeftHead { get{ if(TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector>("CalibrationLeftHead",out var value))return value; else return null; }}
        
        /// <summary>
        /// Gets the right head calibration vector.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector CalibrationRightHead { get{ if(TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector>("CalibrationRightHead",out var value))return value; else return null; }}
        
        /// <summary>
        /// Gets the reference point identifier left head.
        /// </summary>
        public int? ReferencePointIdLeftHead { get{ if(TryGetValue<int>("ReferencePointIdLeftHead",out var value))return value; else return null; }}
        
        /// <summary>
        /// Gets the reference point identifier right head.
        /// </summary>
        public int? ReferencePointIdRightHead { get{ if(TryGetValue<int>("ReferencePointIdRightHead",out var value))return value; else return null; }}
        
        /// <summary>
        /// This returns null when TryGetValue reports no stored "DisplayLocation", and it has no
        /// fallback to Location.
        /// </summary>
        public string DisplayLocation { get{ if(TryGetValue<string>("DisplayLocation",out var value))return value; else return null; }}
        
        /// <summary>
        /// Gets the thickness mounting plate.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity MountingPlateThickness { get{ if(TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("MountingPlateThickness",out var value))return value; else return null; }}
        
        /// <summary>
        /// Nullable so that a missing tool map id (null) stays apart from a stored 0.
        /// </summary>
        public int? ToolMapId { get{ if(TryGetValue<int>("ToolMapId",out var value))return value; else return null; }}
        
        /// <summary>
        /// Gets the number per coupling.
        /// </summary>
        public int? CouplingCount { get{ if(TryGetValue<int>("CouplingCount",out var value))return value; else return null; }}
        
        /// <summary>
        /// The stored text is returned as is; a missing slot comes back as null, never as an empty
        /// text.
        /// </summary>
        public string ReservedParkSlot { get{ if(TryGetValue<string>("ReservedParkSlot",out var value))return value; else return null; }}
        
        /// <summary>
        /// The gauge stays a string; nothing here parses or range-checks it.
        /// </summary>
        public string Gauge { get{ if(TryGetValue<string>("Gauge",out var value))return value; else return null; }}
        
        /// <summary>
        /// The options for the <see cref="PointStyle"/> property.
        /// </summary>
        public enum PointStyleOptions
        {
	        /// <summary>
	        /// PointStyle_Enum maps stored codes onto these members by number, so the values must
	        /// stay equal to the stored codes and in line with ToolDilutor_80.
	        /// </summary>
	        NotSpecified=0,
	        Conical=1,
	        Flat=2,
	        SidePort=3,
	        StepNeedle=4,
	        Bevel_20=5,
	        Ham_PS2=6,
	        PS_7=7,
	        PS_8=8,
	        PS_9=9,
	        /// <summary>
	        /// Enum.Parse accepts a numeric code beyond 10 without error, for example 12 becomes
	        /// (PointStyleOptions)12, so a returned value may have no name.
	        /// </summary>
	        PS_10=10
        }
        
        /// <summary>
        /// Gets the named value of the <see cref="PointStyle"/> property.
        /// </summary>
        public PointStyleOptions PointStyle_Enum => (PointStyleOptions)Enum.Parse(typeof(PointStyleOptions), this.PointStyle.ToString());
        
        /// <summary>
        /// Gets the style of the point.
        /// </summary>
        public int? PointStyle { get{ if(TryGetValue<int>("PointStyle",out var value))return value; else return null; }}

        /// <summary>
        /// The options for the <see cref="NeedleGuideType"/> property.
        /// </summary>
        public enum NeedleGuideTypeOptions
        {
	        /// <summary>
	        /// Members are matched to stored NeedleGuideType codes by value; changing a number
	        /// remaps existing stored settings.
	        /// </summary>
	        NotSpecified=0,
	        Magn10or20mL=1,
	        Magn2mL=2,
	        FoilCutter=3,
	        NonMagn2mL=4,
	        /// <summary>
	        /// The gap from 5 to 9 is not filled: a stored 6 parses to (NeedleGuideTypeOptions)6
	        /// instead of throwing, and that value has no name.
	        /// </summary>
	        Magn20mL_Cpl=10,
	        Magn40mL_Cpl=11,
	        MagnMw40mL=12
        }
        
        /// <summary>
        /// Gets the named value of the <see cref="NeedleGuideType"/> property.
        /// </summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum => (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), this.NeedleGuideType.ToString());
        
        /// <summary>
        /// The raw code used by NeedleGuideType_Enum; null means no guide type is stored for this
        /// tool.
        /// </summary>
        public int? NeedleGuideType { get{ if(TryGetValue<int>("NeedleGuideType",out var value))return value; else return null; }}
        
        /// <summary>
        /// Holds only a reference to the dilutor module; it is null when no "Dilutor" entry is
        /// stored.
        /// </summary>
        public IModuleReference Dilutor { get{ if(TryGetValue<IModuleReference>("Dilutor",out var value))return value; else return null; }}
        
        /// <summary>
        /// Gets the lower boundary for the x axis of the syringe head.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity XAxisLowerBoundary { get{ if(TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("XAxisLowerBoundary",out var value))return value; else return null; }}
        
        /// <summary>
        /// Gets the upper boundary for the x axis of the syringe head.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity XAxisUpperBoundary { get{ if(TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("XAxisUpperBoundary",out var value))return value; else return null; }}
        
        /// <summary>
        /// Gets a flag that indicates whether the instrument supports plunger stop 
        /// calibration.
        /// </summary>
        public bool? SupportsPlungerCalibration { get{ if(TryGetValue<bool>("SupportsPlungerCalibration",out var value))return value; else return null; }}
        
        /// <summary>
        /// The needle type is a module reference, so needle details come from the referenced module
        /// and not from this one.
        /// </summary>
        public IModuleReference NeedleType { get{ if(TryGetValue<IModuleReference>("NeedleType",out var value))return value; else return null; }}
        
        /// <summary>
        /// Read straight from the stored settings; a missing value gives null and is not computed
        /// from the other lengths.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity InstrumentLength { get{ if(TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("InstrumentLength",out var value))return value; else return null; }}
    }
}
