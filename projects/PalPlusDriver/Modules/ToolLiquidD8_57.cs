namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Entities;
    using Implementation.Objects;
    using Implementation.Objects.Definitions;
    using Implementation.Objects.Modules;

    /// <summary>
    /// Registers this class as a module model under the same key that TypeName returns, so the two
    /// strings must be changed together.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "ToolLiquidD8_57Description")]
    public class ToolLiquidD8_57 : DynamicModule, IToolLiquid
    {
        /// <summary>
        /// The internal constructor keeps instances from being created outside this assembly; the
        /// driver creates and populates them.
        /// </summary>
        internal ToolLiquidD8_57() { }

        /// <summary>
        /// Must equal the name given in the DriverModelObject attribute above, or lookups by type
        /// name will not find this model.
        /// </summary>
        public static string TypeName => "ToolLiquidD8_57Description";

        /// <summary>
        /// Indexing [0] relies on the attribute being declared on this class, and it is declared
        /// above. The lookup repeats reflection on every access and is not cached.
        /// </summary>
        private static DriverModelObjectAttribute Metadata =>
            typeof(ToolLiquidD8_57).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
        
        /// <summary>
        /// Current volume of the container
        /// </summary>
        public Quantity Volume
        {
            get
            {
                Quantity result;
                // Every getter follows this pattern: a key that is missing, or that cannot be read
                // as the requested type, gives null rather than a default value. Callers must
                // treat null as "not reported" and not as zero.
                return TryGetValue(nameof(Volume), out result) ? result : null;
            }
        }
        /// <summary>
        /// Current length (of the tip of a container
        /// </summary>
        public Quantity Length
        {
            get
            {
                Quantity result;
                return TryGetValue(nameof(Length), out result) ? result : null;
            }
        }
        public string Type
        {
            get
            {
                string result;
                return TryGetValue(nameof(Type), out result) ? result : null;
            }
        }
        /// <summary>
        /// Physical Location of the container
        /// </summary>
        public string Location
        {
            get
            {
                string result;
                return TryGetValue(nameof(Location), out result) ? result : null;
            }
        }
        /// <summary>
        /// Gets the length of the needle
        /// </summary>
        public Quantity NeedleLength
        {
            get
            {
                Quantity result;
                return TryGetValue(nameof(NeedleLength), out result) ? result : null;
            }
        }
        public EuclideanVector CalibrationLeftHead
        {
            get
            {
                EuclideanVector result;
                return TryGetValue(nameof(CalibrationLeftHead), out result) ? result : null;
            }
        }
        public EuclideanVector CalibrationRightHead
        {
            get
            {
                EuclideanVector result;
                return TryGetValue(nameof(CalibrationRightHead), out result) ? result : null;
            }
        }
        /// <summary>
        /// Reference Point ID (ELN).
        /// </summary>
        public int? ReferencePointIdLeftHead
        {
            get
            {
                int result;
                // The cast to int? is needed so both branches of the conditional share a type.
                // Without it, a missing value could not be told apart from a stored 0.
                return TryGetValue(nameof(ReferencePointIdLeftHead), out result) ? (int?)result : null;
            }
        }
        /// <summary>
        /// Reference Point ID (ELN).
        /// </summary>
        public int? ReferencePointIdRightHead
        {
            get
            {
                int result;
                return TryGetValue(nameof(ReferencePointIdRightHead), out result) ? (int?)result : null;
            }
        }
        /// <summary>
        /// Display Physical Location of the container
        /// </summary>
        public string DisplayLocation
        {
            get
            {
                string result;
                return TryGetValue(nameof(DisplayLocation), out result) ? result : null;
            }
        }
        /// <summary>
        /// Thickness of the mounting plate.
        /// </summary>
        public Quantity MountingPlateThickness
        {
            get
            {
                Quantity result;
                return TryGetValue(nameof(MountingPlateThickness), out result) ? result : null;
            }
        }
        /// <summary>
        /// Id of tool map (same as slot number for this module)
        /// </summary>
        public int? ToolMapId
        {
            get
            {
                int result;
                return TryGetValue(nameof(ToolMapId), out result) ? (int?)result : null;
            }
        }
        /// <summary>
        /// Count the number of mountings
        /// </summary>
        public int? CouplingCount
        {
            get
            {
                int result;
                return TryGetValue(nameof(CouplingCount), out result) ? (int?)result : null;
            }
        }
        /// <summary>
        /// Reserved park slot
        /// </summary>
        public string ReservedParkSlot
        {
            get
            {
                string result;
                return TryGetValue(nameof(ReservedParkSlot), out result) ? result : null;
            }
        }
        
        
        /// <summary>
        /// Needle Gauge available from B-to-B (AFE)
        /// </summary>
        public string Gauge
        {
            get
            {
                string result;
                return TryGetValue(nameof(Gauge), out result) ? result : null;
            }
        }
        /// <summary>
        /// Point Style available from B-to-B (AFE).
        /// </summary>
        public string PointStyle
        {
            get
            {
                string result;
                return TryGetValue(nameof(PointStyle), out result) ? result : null;
            }
        }
        /// <summary>
        /// Scale Length available from B-to-B (AFE).
        /// </summary>
        public Quantity ScaleLength
        {
            get
            {
                Quantity result;
                return TryGetValue(nameof(ScaleLength), out result) ? result : null;
            }
        }
        /// <summary>
        /// The numbers are the stored codes, and there is a gap between 4 and 10. Keep each value
        /// as it is, because the parse below matches by number as well as by name.
        /// </summary>
        public enum NeedleGuideTypeOptions
        {
            NotSpecified=	0,
            Magn10or20mL=	1,
            Magn2mL=	2,
            FoilCutter=	3,
            NonMagn2mL=	4,
            Magn20mL_Cpl=	10,
            Magn40mL_Cpl=	11,
            MagnMw40mL=	12,
            
        }
        
        /// <summary>
        /// Valid only when NeedleGuideType has a value. Otherwise ToString on the empty nullable
        /// produces text that Enum.Parse rejects with an ArgumentException. A code that has no
        /// member here, for example 7, still parses and gives an unnamed enum value rather than
        /// throwing.
        /// </summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum => (NeedleGuideTypeOptions) System.Enum.Parse(typeof(NeedleGuideTypeOptions),NeedleGuideType.ToString());
        /// <summary>
        /// Needle guide type 
        /// </summary>
        public int? NeedleGuideType
        {
            get
            {
                int result;
                return TryGetValue(nameof(NeedleGuideType), out result) ? (int?)result : null;
            }
        }
        
        /// <summary>
        /// Reagent Product Number.
        /// </summary>
        public string ProductNumber
        {
            get
            {
                string result;
                return TryGetValue(nameof(ProductNumber), out result) ? result : null;
            }
        }
        /// <summary>
        /// The values map directly onto the stored SyringeStatus codes 0 to 2.
        /// </summary>
        public enum SyringeStatusOptions
        {
            Ok=	0,
            Suspect=	1,
            Defective=	2,
            
        }
        
        /// <summary>
        /// Same rule as NeedleGuideType_Enum. This throws when SyringeStatus is absent, and a code
        /// such as 5 yields an unnamed value.
        /// </summary>
        public SyringeStatusOptions SyringeStatus_Enum => (SyringeStatusOptions) System.Enum.Parse(typeof(SyringeStatusOptions),SyringeStatus.ToString());
        /// <summary>
        /// Consumable status report by alarm. Invalid if not fault with the consumable is known.
        /// </summary>
        public int? SyringeStatus
        {
            get
            {
                int result;
                return TryGetValue(nameof(SyringeStatus), out result) ? (int?)result : null;
            }
        }
        /// <summary>
        /// Plunger tip type.
        /// </summary>
        public string PlungerTip
        {
            get
            {
                string result;
                return TryGetValue(nameof(PlungerTip), out result) ? result : null;
            }
        }
        /// <summary>
        /// Codes 13 to 17 have only placeholder names. Keep them so that those stored codes still
        /// map to members.
        /// </summary>
        public enum BodyTypeOptions
        {
            NotSpecified=0,
            LiqFixNdl=	1,
            LiqXchngNdl=	2,
            HsFixNdl=	3,
            HsXchngNdl=	4,
            ItexXchngNdl=	5,
            LcMsXchngNdl=	6,
            SidePortFixNdl=	7,
            SidePortXChngNdl=	8,
            GstLiqFixNdl=	9,
            GstLiqXchngNdl=	10,
            SpdeXchngNdl=	11,
            LiqXchngNIP=	12,
            BT_13=	13,
            BT_14=	14,
            BT_15=	15,
            BT_16=	16,
            BT_17=	17,
            
        }
        
        /// <summary>
        /// Same rule as NeedleGuideType_Enum. This throws when BodyType is absent, and codes above
        /// 17 give unnamed values.
        /// </summary>
        public BodyTypeOptions BodyType_Enum => (BodyTypeOptions) System.Enum.Parse(typeof(BodyTypeOptions),BodyType.ToString());
        
        public int? BodyType
        {
            get
            {
                int result;
                return TryGetValue(nameof(BodyType), out result) ? (int?)result : null;
            }
        }
        /// <summary>
        /// Current Stroke Count
        /// </summary>
        public int? StrokesCount
        {
            get
            {
                int result;
                return TryGetValue(nameof(StrokesCount), out result) ? (int?)result : null;
            }
        }
        /// <summary>
        /// Max number of strokes.
        /// </summary>
        public int? MaximumStrokesCount
        {
            get
            {
                int result;
                return TryGetValue(nameof(MaximumStrokesCount), out result) ? (int?)result : null;
            }
        }
        /// <summary>
        /// Remaining strokes available on the consumable as indicated by the manufacturer.
        /// </summary>
        public int? RemainingStrokes
        {
            get
            {
                int result;
                return TryGetValue(nameof(RemainingStrokes), out result) ? (int?)result : null;
            }
        }
        /// <summary>
        /// Number of strokes used over the maximum number of strokes. Invalid if not met.
        /// </summary>
        public int? StrokesAboveMaximum
        {
            get
            {
                int result;
                return TryGetValue(nameof(StrokesAboveMaximum), out result) ? (int?)result : null;
            }
        }
        /// <summary>
        /// Expire duration time of the consumable.
        /// </summary>
        public int? ExpiryDuration
        {
            get
            {
                int result;
                return TryGetValue(nameof(ExpiryDuration), out result) ? (int?)result : null;
            }
        }
        /// <summary>
        /// Expire days remaining of the consumable.
        /// </summary>
        public int? DaysTillExpiry
        {
            get
            {
                int result;
                return TryGetValue(nameof(DaysTillExpiry), out result) ? (int?)result : null;
            }
        }
        /// <summary>
        /// Expired days of the consumable.
        /// </summary>
        public int? ExpiredDays
        {
            get
            {
                int result;
                return TryGetValue(nameof(ExpiredDays), out result) ? (int?)result : null;
            }
        }
        
        /// <summary>
        /// Loading date of the container. Invalid if the reagent is not already used.
        /// </summary>
        public string FirstUsageDate
        {
            get
            {
                string result;
                return TryGetValue(nameof(FirstUsageDate), out result) ? result : null;
            }
        }
        /// <summary>
        /// User defined description (Index 1)
        /// </summary>
        public string UserDescription1
        {
            get
            {
                string result;
                return TryGetValue(nameof(UserDescription1), out result) ? result : null;
            }
        }
        /// <summary>
        /// User defined description (Index 2)
        /// </summary>
        public string UserDescription2
        {
            get
            {
                string result;
                return TryGetValue(nameof(UserDescription2), out result) ? result : null;
            }
        }
        
        /// <summary>
        /// Report if needle exchangeable.
        /// </summary>
        public bool? IsNeedleExchangeable
        {
            get
            {
                bool result;
                // The cast to bool? keeps an absent flag as null, separate from false.
                return TryGetValue(nameof(IsNeedleExchangeable), out result) ? (bool?)result : null;
            }
        }
        /// <summary>
        /// Needle wear level. Invalid if not met.
        /// </summary>
        public Quantity WearLevel
        {
            get
            {
                Quantity result;
                return TryGetValue(nameof(WearLevel), out result) ? result : null;
            }
        }
        
        public IModuleReference SyringeType
        {
            get
            {
                IModuleReference result;
                // Returns a reference to another module, not the module itself. The value is null
                // when none is stored.
                return TryGetValue(nameof(SyringeType), out result) ? result : null;
            }
        }
        /// <summary>
        /// Needle Length available from B-to-B (AFE) or from AFG.
        /// </summary>
        public Quantity InstrumentLength
        {
            get
            {
                Quantity result;
                return TryGetValue(nameof(InstrumentLength), out result) ? result : null;
            }
        }
    }
}
