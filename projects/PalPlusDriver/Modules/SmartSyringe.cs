/*
 * Exposes a syringe module's stored values as typed, read-only properties over a keyed store held
 * by DynamicModule. Each property passes a literal key, identical to its own name, to
 * base.TryGetValue<T> and turns a failed lookup into null, so callers test for null rather than
 * catch exceptions. Integer codes such as SyringeStatus or BodyType also have an _Enum companion
 * that reads the nullable property and parses it into one of the nested enumerations. No getter in
 * this class writes or caches anything, so every read goes back to the base store.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using System;
using System.Linq;

// Be careful modifying the code below this comment

// The DriverModelObjectAttribute defines the name of the object as well as the type (Module, Tool, Labware)
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The attribute registers the class as a Module under the name "SmartSyringeDescription".
    /// TypeName repeats that string as a separate literal, so changing one without the other makes
    /// them disagree. Metadata reads the attribute back at run time.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Module, "SmartSyringeDescription")]
    public class SmartSyringe : DynamicModule, ISmartSyringe
    {
        #region static functions

        /// <summary>
        /// Gets the driver model object type
        /// </summary>
        public static string TypeName => "SmartSyringeDescription";

        /// <summary>
        /// Provides access to the Driver Model Object attribute metadata
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            // With inherit set to false, reflection returns only the attribute declared directly
            // on this class. Index [0] assumes it is there, so removing the attribute makes this
            // getter throw IndexOutOfRangeException instead of returning null. Nothing in this
            // class reads Metadata.
            get { return typeof(SmartSyringe).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        #endregion

        #region constructors and destructors

        /// <summary>
        /// Default constructor for class Module to create instances of this class from the factory
        /// </summary>
        internal SmartSyringe()
            : base()
        {

        }

        #endregion

        #region public methods

        /// <summary>
        /// The return type is a non-nullable enum, so it cannot express a missing value. When
        /// SyringeStatus is absent, Enum.Parse gets no number to read and throws ArgumentException.
        /// It does not fall back to Ok, even though Ok is 0. Read SyringeStatus first when the
        /// value may be missing.
        /// </summary>
        public SyringeStatusOptions SyringeStatus_Enum
        {
            // Enum.Parse accepts any numeric text, defined or not. A stored 2 yields Defective,
            // while a stored 7 yields (SyringeStatusOptions)7 with no name, so a switch over the
            // three members needs a default branch.
            get { return (SyringeStatusOptions)Enum.Parse(typeof(SyringeStatusOptions), SyringeStatus.ToString()); }
        }

        /// <summary>
        /// Every scalar getter below follows this pattern. TryGetValue reports success through its
        /// return value and fills result through the out argument. A missing entry therefore reads
        /// as null and is never confused with a stored 0.
        /// </summary>
        public int? SyringeStatus
        {
            get
            {
                // result has to be declared before the call because TryGetValue writes it as an
                // out argument. Its value is used only when the call returns true.
                int result;
                // The key literal selects the stored entry. Renaming the property leaves the
                // lookup unchanged, but editing this string changes which entry is read. The type
                // argument must match the int? return type.
                if (base.TryGetValue<int>("SyringeStatus", out result))
                    return result;
                // Returning null keeps the int? contract: callers see HasValue false rather than
                // an exception or a default number.
                return null;
            }
        }

        /// <summary>
        /// For reference types such as Quantity, null covers two cases: a failed lookup, and a
        /// lookup that succeeded but stored null. The getter cannot tell them apart.
        /// </summary>
        public Quantity StrokesDistance
        {
            get
            {
                Quantity result;
                if (base.TryGetValue<Quantity>("StrokesDistance", out result))
                    return result;
                return null;
            }
        }

        public int? ReplacementPlunger
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("ReplacementPlunger", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// Counters such as this one are only read here. Every property in the class is get-only,
        /// so nothing in this class increments or resets them.
        /// </summary>
        public int? FastInjectionCount
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("FastInjectionCount", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// TempBelow50 is read as a string, while its paired TempBelow50Sec is an int. They are
        /// separate keys with separate lookups, so one can be present while the other is null.
        /// </summary>
        public string TempBelow50
        {
            get
            {
                string result;
                if (base.TryGetValue<string>("TempBelow50", out result))
                    return result;
                return null;
            }
        }

        public int? TempBelow50Sec
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("TempBelow50Sec", out result))
                    return result;
                return null;
            }
        }

        public string TempBetween50_100
        {
            get
            {
                string result;
                if (base.TryGetValue<string>("TempBetween50_100", out result))
                    return result;
                return null;
            }
        }

        public int? TempBetween50_100Sec
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("TempBetween50_100Sec", out result))
                    return result;
                return null;
            }
        }

        public string TempBetween100_150
        {
            get
            {
                string result;
                if (base.TryGetValue<string>("TempBetween100_150", out result))
                    return result;
                return null;
            }
        }

        public int? TempBetween100_150Sec
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("TempBetween100_150Sec", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// The bands Below50, Between50_100, Between100_150 and Above150 exist only as key names.
        /// No code here checks the bands or relates a text value to its seconds value.
        /// </summary>
        public string TempAbove150
        {
            get
            {
                string result;
                if (base.TryGetValue<string>("TempAbove150", out result))
                    return result;
                return null;
            }
        }

        public int? TempAbove150Sec
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("TempAbove150Sec", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// BottomSenseCount is an integer stored under its own key. It is not derived from the
        /// BottomSense flag read further down, nor the flag from it.
        /// </summary>
        public int? BottomSenseCount
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("BottomSenseCount", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// The volume comes back exactly as the store holds it. Any unit handling is left to the
        /// Quantity type and the caller.
        /// </summary>
        public Quantity SyringeVolume
        {
            get
            {
                Quantity result;
                if (base.TryGetValue<Quantity>("SyringeVolume", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// bool? has three states: true, false, and null when the entry is missing. A caller
        /// writing BodyOnly == true treats null the same as false.
        /// </summary>
        public bool? BodyOnly
        {
            get
            {
                bool result;
                if (base.TryGetValue<bool>("BodyOnly", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// BodyType_Enum parses the same way as SyringeStatus_Enum. A stored 9 gives GstLiqFixNdl,
        /// an absent BodyType throws, and a value above 17 comes back as an unnamed enum value.
        /// </summary>
        public BodyTypeOptions BodyType_Enum
        {
            get { return (BodyTypeOptions)Enum.Parse(typeof(BodyTypeOptions), BodyType.ToString()); }
        }

        public int? BodyType
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("BodyType", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// The parse matches numbers, never member names. A stored 4 gives F_10 and a stored 13
        /// gives Tool_Flange.
        /// </summary>
        public NeedleFlangeTypeOptions NeedleFlangeType_Enum
        {
            get { return (NeedleFlangeTypeOptions)Enum.Parse(typeof(NeedleFlangeTypeOptions), NeedleFlangeType.ToString()); }
        }

        public int? NeedleFlangeType
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("NeedleFlangeType", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// A stored 0 gives NotSpecified, which is a real member, whereas a missing NeedleCoating
        /// throws. The two cases stay distinct.
        /// </summary>
        public NeedleCoatingOptions NeedleCoating_Enum
        {
            get { return (NeedleCoatingOptions)Enum.Parse(typeof(NeedleCoatingOptions), NeedleCoating.ToString()); }
        }

        public int? NeedleCoating
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("NeedleCoating", out result))
                    return result;
                return null;
            }
        }

        public Quantity NeedleLength
        {
            get
            {
                Quantity result;
                if (base.TryGetValue<Quantity>("NeedleLength", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// Trace: PointStyle holds 5, its text is parsed, and the result is Bevel_20. If PointStyle
        /// holds null, the call throws.
        /// </summary>
        public PointStyleOptions PointStyle_Enum
        {
            get { return (PointStyleOptions)Enum.Parse(typeof(PointStyleOptions), PointStyle.ToString()); }
        }

        public int? PointStyle
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("PointStyle", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// Trace: PlungerTip holds 1 and parses to PTFE. Holding 3 gives PlgInNeedle.
        /// </summary>
        public PlungerTipOptions PlungerTip_Enum
        {
            get { return (PlungerTipOptions)Enum.Parse(typeof(PlungerTipOptions), PlungerTip.ToString()); }
        }

        public int? PlungerTip
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("PlungerTip", out result))
                    return result;
                return null;
            }
        }

        public Quantity ScaleLength
        {
            get
            {
                Quantity result;
                if (base.TryGetValue<Quantity>("ScaleLength", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// Gauge is text, not a number, so it is returned as stored with no parsing or range check.
        /// </summary>
        public string Gauge
        {
            get
            {
                string result;
                if (base.TryGetValue<string>("Gauge", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// The outer and inner diameters are independent entries. Nothing here checks that the
        /// inner one is smaller than the outer one.
        /// </summary>
        public Quantity NeedleOutDia
        {
            get
            {
                Quantity result;
                if (base.TryGetValue<Quantity>("NeedleOutDia", out result))
                    return result;
                return null;
            }
        }

        public Quantity NeedleInnerDia
        {
            get
            {
                Quantity result;
                if (base.TryGetValue<Quantity>("NeedleInnerDia", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// PenDepthMax is returned as stored. No getter here compares it against any other depth or
        /// length.
        /// </summary>
        public Quantity PenDepthMax
        {
            get
            {
                Quantity result;
                if (base.TryGetValue<Quantity>("PenDepthMax", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// The Max and Def pairs (penetration velocity, aspirate, dispense) are separate keys. No
        /// getter clamps a default to its maximum, so both values are reported exactly as stored,
        /// even if the default exceeds the maximum.
        /// </summary>
        public Quantity PenVelMax
        {
            get
            {
                Quantity result;
                if (base.TryGetValue<Quantity>("PenVelMax", out result))
                    return result;
                return null;
            }
        }

        public Quantity PenVelDef
        {
            get
            {
                Quantity result;
                if (base.TryGetValue<Quantity>("PenVelDef", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// BottomSense is a bool? read independently of BottomSenseCount. A true flag with a null
        /// count, or the reverse, is possible.
        /// </summary>
        public bool? BottomSense
        {
            get
            {
                bool result;
                if (base.TryGetValue<bool>("BottomSense", out result))
                    return result;
                return null;
            }
        }

        public Quantity AspirateMax
        {
            get
            {
                Quantity result;
                if (base.TryGetValue<Quantity>("AspirateMax", out result))
                    return result;
                return null;
            }
        }

        public Quantity AspirateDef
        {
            get
            {
                Quantity result;
                if (base.TryGetValue<Quantity>("AspirateDef", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// The delay defaults for aspirate and dispense are separate Quantity entries. Each one is
        /// null on its own when its key is missing.
        /// </summary>
        public Quantity AspirateDelayDef
        {
            get
            {
                Quantity result;
                if (base.TryGetValue<Quantity>("AspirateDelayDef", out result))
                    return result;
                return null;
            }
        }

        public Quantity DispenseMax
        {
            get
            {
                Quantity result;
                if (base.TryGetValue<Quantity>("DispenseMax", out result))
                    return result;
                return null;
            }
        }

        public Quantity DispenseDef
        {
            get
            {
                Quantity result;
                if (base.TryGetValue<Quantity>("DispenseDef", out result))
                    return result;
                return null;
            }
        }

        public Quantity DispenseDelayDef
        {
            get
            {
                Quantity result;
                if (base.TryGetValue<Quantity>("DispenseDelayDef", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// The fill-stroke default is split into a count read as int? and a volume read as Quantity
        /// just below. Either can be missing while the other is present.
        /// </summary>
        public int? FillStrokesCountDef
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("FillStrokesCountDef", out result))
                    return result;
                return null;
            }
        }

        public Quantity FillStrokesVolDef
        {
            get
            {
                Quantity result;
                if (base.TryGetValue<Quantity>("FillStrokesVolDef", out result))
                    return result;
                return null;
            }
        }

        public Quantity GasInletPosition
        {
            get
            {
                Quantity result;
                if (base.TryGetValue<Quantity>("GasInletPosition", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// The serial number is text, so leading zeros or letters survive unchanged.
        /// </summary>
        public string SyringeSerialNumber
        {
            get
            {
                string result;
                if (base.TryGetValue<string>("SyringeSerialNumber", out result))
                    return result;
                return null;
            }
        }

        public bool? IsMounted
        {
            get
            {
                bool result;
                if (base.TryGetValue<bool>("IsMounted", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// DataRevision is returned as text. No comparison or ordering of revisions happens in this
        /// class.
        /// </summary>
        public string DataRevision
        {
            get
            {
                string result;
                if (base.TryGetValue<string>("DataRevision", out result))
                    return result;
                return null;
            }
        }

        public int? BrandingID
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("BrandingID", out result))
                    return result;
                return null;
            }
        }

        public string Manufacturer
        {
            get
            {
                string result;
                if (base.TryGetValue<string>("Manufacturer", out result))
                    return result;
                return null;
            }
        }

        public string ProductNumber
        {
            get
            {
                string result;
                if (base.TryGetValue<string>("ProductNumber", out result))
                    return result;
                return null;
            }
        }

        public string Lot
        {
            get
            {
                string result;
                if (base.TryGetValue<string>("Lot", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// Dates come back as strings with no parsing, so format checks and conversion to DateTime
        /// are up to callers. The Iso variants below are separate keys, not conversions of the
        /// plain ones.
        /// </summary>
        public string ManufacturingDate
        {
            get
            {
                string result;
                if (base.TryGetValue<string>("ManufacturingDate", out result))
                    return result;
                return null;
            }
        }

        public string FirstUsageDate
        {
            get
            {
                string result;
                if (base.TryGetValue<string>("FirstUsageDate", out result))
                    return result;
                return null;
            }
        }

        public string FirstUsageDateIso
        {
            get
            {
                string result;
                if (base.TryGetValue<string>("FirstUsageDateIso", out result))
                    return result;
                return null;
            }
        }

        public string LastUsageDate
        {
            get
            {
                string result;
                if (base.TryGetValue<string>("LastUsageDate", out result))
                    return result;
                return null;
            }
        }

        public string LastUsageDateIso
        {
            get
            {
                string result;
                if (base.TryGetValue<string>("LastUsageDateIso", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// ExpiryDuration, ExpiredDays and DaysTillExpiry are read independently. None of them is
        /// computed from the usage dates or from the others in this class.
        /// </summary>
        public int? ExpiryDuration
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("ExpiryDuration", out result))
                    return result;
                return null;
            }
        }

        public int? ExpiredDays
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("ExpiredDays", out result))
                    return result;
                return null;
            }
        }

        public int? DaysTillExpiry
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("DaysTillExpiry", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// StrokesCount, MaximumStrokesCount, StrokesAboveMaximum and RemainingStrokes are four
        /// stored integers. RemainingStrokes is not worked out here as maximum minus count, so a
        /// reader sees whatever the store holds even when the numbers disagree.
        /// </summary>
        public int? StrokesCount
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("StrokesCount", out result))
                    return result;
                return null;
            }
        }

        public int? MaximumStrokesCount
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("MaximumStrokesCount", out result))
                    return result;
                return null;
            }
        }

        public int? StrokesAboveMaximum
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("StrokesAboveMaximum", out result))
                    return result;
                return null;
            }
        }

        public int? RemainingStrokes
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("RemainingStrokes", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// CouplingCount and the two penetration counts after it are separate counters, each
        /// returned as int? from its own key.
        /// </summary>
        public int? CouplingCount
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("CouplingCount", out result))
                    return result;
                return null;
            }
        }

        public int? VialPenetrationCount
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("VialPenetrationCount", out result))
                    return result;
                return null;
            }
        }

        public int? InjectorPenetrationCount
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("InjectorPenetrationCount", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// The two user description fields are free text returned unchanged. They are null when the
        /// key is missing.
        /// </summary>
        public string UserDescription1
        {
            get
            {
                string result;
                if (base.TryGetValue<string>("UserDescription1", out result))
                    return result;
                return null;
            }
        }

        public string UserDescription2
        {
            get
            {
                string result;
                if (base.TryGetValue<string>("UserDescription2", out result))
                    return result;
                return null;
            }
        }

        public int? SamplesCount
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("SamplesCount", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// The percentages and WearLevel are read as Quantity rather than as a plain double, unlike
        /// AverageStrokesPerSample.
        /// </summary>
        public Quantity PercentRemainingDays
        {
            get
            {
                Quantity result;
                if (base.TryGetValue<Quantity>("PercentRemainingDays", out result))
                    return result;
                return null;
            }
        }

        public Quantity PercentRemainingSamples
        {
            get
            {
                Quantity result;
                if (base.TryGetValue<Quantity>("PercentRemainingSamples", out result))
                    return result;
                return null;
            }
        }

        public Quantity WearLevel
        {
            get
            {
                Quantity result;
                if (base.TryGetValue<Quantity>("WearLevel", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// RemainingSamples is read, not derived from SamplesCount or PercentRemainingSamples.
        /// </summary>
        public int? RemainingSamples
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("RemainingSamples", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// double? means a missing average gives null rather than NaN or 0.
        /// </summary>
        public double? AverageStrokesPerSample
        {
            get
            {
                double result;
                if (base.TryGetValue<double>("AverageStrokesPerSample", out result))
                    return result;
                return null;
            }
        }

        public string ManufacturerPartNumber
        {
            get
            {
                string result;
                if (base.TryGetValue<string>("ManufacturerPartNumber", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// The gain is a bare double, while the offset read next is a Quantity. This class only
        /// reports them and applies neither one to any volume.
        /// </summary>
        public double? VolumeCalCustomerGain
        {
            get
            {
                double result;
                if (base.TryGetValue<double>("VolumeCalCustomerGain", out result))
                    return result;
                return null;
            }
        }

        public Quantity VolumeCalCustomerOffset
        {
            get
            {
                Quantity result;
                if (base.TryGetValue<Quantity>("VolumeCalCustomerOffset", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// LengthCorrection is reported as stored and is not added to NeedleLength or ScaleLength
        /// here.
        /// </summary>
        public Quantity LengthCorrection
        {
            get
            {
                Quantity result;
                if (base.TryGetValue<Quantity>("LengthCorrection", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// UpToDateStrokesCount uses its own key, separate from StrokesCount, so the two can
        /// differ.
        /// </summary>
        public int? UpToDateStrokesCount
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("UpToDateStrokesCount", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// HwVersion is a plain int?. No mapping to names or ranges is done for it.
        /// </summary>
        public int? HwVersion
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("HwVersion", out result))
                    return result;
                return null;
            }
        }

        public int? WritesCount
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("WritesCount", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// Only the stored flag is read. This class cannot set it, since every property here has
        /// only a getter.
        /// </summary>
        public bool? CopyDataToChip
        {
            get
            {
                bool result;
                if (base.TryGetValue<bool>("CopyDataToChip", out result))
                    return result;
                return null;
            }
        }

        public EditionOptions Edition_Enum
        {
            // EditionOptions values are powers of two, so a stored Edition of 5 parses to TELBEZO
            // | GST. Edition_Enum can therefore hold a combination, and an exact equality test
            // against one member fails for combined values. It throws when Edition is absent.
            get { return (EditionOptions)Enum.Parse(typeof(EditionOptions), Edition.ToString()); }
        }

        /// <summary>
        /// Edition stays a raw int?, so a combined value such as 5 is returned unchanged here. Only
        /// Edition_Enum interprets the bits.
        /// </summary>
        public int? Edition
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("Edition", out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// Despite the name, StrokesInSamplesIncrement is read as a string, so any numeric use
        /// requires the caller to parse it.
        /// </summary>
        public string StrokesInSamplesIncrement
        {
            get
            {
                string result;
                if (base.TryGetValue<string>("StrokesInSamplesIncrement", out result))
                    return result;
                return null;
            }
        }

        #endregion

        #region enumerations

        /// <summary>
        /// Members carry explicit values because the _Enum parsers match the stored integer, not
        /// the member name. Renumbering a member changes how existing stored values are read.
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
            /// <summary>
            /// BT_13 to BT_17 give the stored numbers 13 to 17 named members, so those values print
            /// by name in ToString instead of as bare numbers.
            /// </summary>
            BT_13 = 13,
            BT_14 = 14,
            BT_15 = 15,
            BT_16 = 16,
            BT_17 = 17,
        }

        /// <summary>
        /// No [Flags] attribute is present, so ToString on a combined value such as 5 prints the
        /// number rather than member names. HasFlag or a bitwise AND tests a single edition.
        /// </summary>
        public enum EditionOptions : int
        {
            TELBEZO = 1,
            TMO = 2,
            GST = 4,
            AGI = 8,
            SHI = 16,
            ELVORIA = 32,
            Ed7 = 64,
            Ed8 = 128,
            Ed9 = 256,
        }

        /// <summary>
        /// NotSpecified = 0 is also default(NeedleCoatingOptions), so an unassigned variable of
        /// this type reads as NotSpecified.
        /// </summary>
        public enum NeedleCoatingOptions : int
        {
            NotSpecified = 0,
            NoCoating = 1,
            Hydrophilic = 2,
            Hydrophobic = 3,
            NC_4 = 4,
            NC_5 = 5,
            NC_6 = 6,
            NC_7 = 7,
            NC_8 = 8,
        }

        /// <summary>
        /// After NotSpecified at 0, values 1 to 22 run without gaps. Inserting a member in the
        /// middle would shift the meaning of stored numbers.
        /// </summary>
        public enum NeedleFlangeTypeOptions : int
        {
            NotSpecified = 0,
            PIN_0 = 1,
            PIN_1 = 2,
            F_5 = 3,
            F_10 = 4,
            F_25 = 5,
            F_1000 = 6,
            HS_1000 = 7,
            F_10000 = 8,
            Glue = 9,
            XTypeGlue = 10,
            CrimpGlue = 11,
            GlueFree = 12,
            Tool_Flange = 13,
            ITEX_Flange = 14,
            SPDE_Flange = 15,
            T_PIN_0 = 16,
            T_PIN_1 = 17,
            NF_18 = 18,
            NF_19 = 19,
            NF_20 = 20,
            NF_21 = 21,
            NF_22 = 22,
        }

        /// <summary>
        /// Value 0 is NotSpecified, so a stored 0 and an unassigned variable both read as
        /// NotSpecified.
        /// </summary>
        public enum PlungerTipOptions : int
        {
            NotSpecified = 0,
            PTFE = 1,
            Metal = 2,
            PlgInNeedle = 3,
            Polyethylene = 4,
            PT_5 = 5,
            PT_6 = 6,
            PT_7 = 7,
            PT_8 = 8,
            PT_9 = 9,
        }

        /// <summary>
        /// Like the other option enums, the members are fixed to explicit numbers that the stored
        /// PointStyle integer is parsed against.
        /// </summary>
        public enum PointStyleOptions : int
        {
            NotSpecified = 0,
            Conical = 1,
            Flat = 2,
            SidePort = 3,
            StepNeedle = 4,
            Bevel_20 = 5,
            Ham_PS2 = 6,
            PS_7 = 7,
            PS_8 = 8,
            PS_9 = 9,
            PS_10 = 10,
        }

        /// <summary>
        /// Ok = 0 makes default(SyringeStatusOptions) Ok. A status variable declared without a
        /// value starts at Ok, not at an unknown state.
        /// </summary>
        public enum SyringeStatusOptions : int
        {
            Ok = 0,
            Suspect = 1,
            Defective = 2,
        }

        #endregion

    }
}
