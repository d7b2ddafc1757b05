using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Dilutor tool module.
    /// </summary>
    [Implementation.Objects.Definitions.DriverModelObjectAttribute(Implementation.Objects.Definitions.DriverModelObjectType.Module, "ToolDilutor_80Description")]
    public class ToolDilutor_80 : Implementation.Objects.Modules.DynamicModule, IToolDilutor
    {
        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot create this module and
        /// gets instances from the driver instead.
        /// </summary>
        internal ToolDilutor_80() : base() { }

        /// <summary>
        /// Gets the Pal plus module type name
        /// </summary>
        public static string TypeName => @"ToolDilutor_80Description";

        /// <summary>
        /// Indexing [0] relies on the DriverModelObjectAttribute on this class; inherit is false,
        /// so only an attribute declared directly on ToolDilutor_80 counts, not one from a base
        /// class.
        /// </summary>
        private static Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata => typeof(ToolDilutor_80).GetCustomAttributes(typeof(Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Implementation.Objects.Definitions.DriverModelObjectAttribute;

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
        /// Like every setting here, this returns null when TryGetValue reports no stored value, so
        /// callers must treat null as "not set" rather than as an empty text.
        /// </summary>
        public string DisplayLocation { get{ if(TryGetValue<string>("DisplayLocation",out var value))return value; else return null; }}
        
        /// <summary>
        /// A null return means no thickness is stored; no default is substituted, so any length
        /// arithmetic that uses it has to handle the missing case itself.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity MountingPlateThickness { get{ if(TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("MountingPlateThickness",out var value))return value; else return null; }}
        
        /// <summary>
        /// The int? return type keeps "no stored id" (null) apart from a stored id of 0.
        /// </summary>
        public int? ToolMapId { get{ if(TryGetValue<int>("ToolMapId",out var value))return value; else return null; }}
        
        /// <summary>
        /// A stored count of 0 comes back as 0, while a missing count comes back as null; the two
        /// are never merged.
        /// </summary>
        public int? CouplingCount { get{ if(TryGetValue<int>("CouplingCount",out var value))return value; else return null; }}
        
        /// <summary>
        /// Returns the stored text unchanged; null only when TryGetValue finds nothing under
        /// "ReservedParkSlot".
        /// </summary>
        public string ReservedParkSlot { get{ if(TryGetValue<string>("ReservedParkSlot",out var value))return value; else return null; }}
        
        /// <summary>
        /// The gauge is kept as text, not a number, so no numeric check or conversion happens here.
        /// </summary>
        public string Gauge { get{ if(TryGetValue<string>("Gauge",out var value))return value; else return null; }}
        
        /// <summary>
        /// The options for the <see cref="PointStyle"/> property.
        /// </summary>
        public enum PointStyleOptions
        {
	        /// <summary>
	        /// These numbers must match the stored PointStyle codes, because PointStyle_Enum parses
	        /// the code's decimal text by value; renumbering a member changes which stored code
	        /// maps to it.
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
	        /// A stored code above 10 is not rejected by Enum.Parse: for example, 11 yields
	        /// (PointStyleOptions)11, which has no name, so check it with Enum.IsDefined where a
	        /// named option is required.
	        /// </summary>
	        PS_10=10
        }
        
        /// <summary>
        /// Gets the named value of the <see cref="PointStyle"/> property.
        /// </summary>
        public PointStyleOptions PointStyle_Enum => (PointStyleOptions)Enum.Parse(typeof(PointStyleOptions), this.PointStyle.ToString());
        
        /// <summary>
        /// This raw code feeds PointStyle_Enum; when it is null, the enum property has no number to
        /// parse.
        /// </summary>
        public int? PointStyle { get{ if(TryGetValue<int>("PointStyle",out var value))return value; else return null; }}

        /// <summary>
        /// The options for the <see cref="NeedleGuideType"/> property.
        /// </summary>
        public enum NeedleGuideTypeOptions
        {
	        /// <summary>
	        /// The values are matched to stored NeedleGuideType codes by number, so every existing
	        /// member must keep its value.
	        /// </summary>
	        NotSpecified=0,
	        Magn10or20mL=1,
	        Magn2mL=2,
	        FoilCutter=3,
	        NonMagn2mL=4,
	        /// <summary>
	        /// Codes 5 to 9 have no member; Enum.Parse still accepts them, so NeedleGuideType_Enum
	        /// can return an unnamed value such as (NeedleGuideTypeOptions)7.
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
        /// This raw code feeds NeedleGuideType_Enum; null here means no guide type is stored.
        /// </summary>
        public int? NeedleGuideType { get{ if(TryGetValue<int>("NeedleGuideType",out var value))return value; else return null; }}
        
        /// <summary>
        /// This is a reference to the dilutor module, not the module itself; it is null when no
        /// reference is stored.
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
        /// The needle type is held as a module reference, not as a value, so its details have to be
        /// read from the referenced module.
        /// </summary>
        public IModuleReference NeedleType { get{ if(TryGetValue<IModuleReference>("NeedleType",out var value))return value; else return null; }}
        
        /// <summary>
        /// Returns null when no instrument length is stored; it is not derived from Length,
        /// NeedleLength or MountingPlateThickness.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity InstrumentLength { get{ if(TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("InstrumentLength",out var value))return value; else return null; }}
    }
}
