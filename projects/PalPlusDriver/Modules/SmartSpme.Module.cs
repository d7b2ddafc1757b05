namespace Telbezo.Palplus.Integration.Driver.Modules {
    using System;
    using System.Linq;

    using Telbezo.Palplus.Integration.Driver;
    using Telbezo.Palplus.Integration.Driver.Implementation;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Entities;
    


    /// <summary>
    /// Specialized test tools (SPME fibers for example)
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Module, "SmartSpmeDescription")]
    public class SmartSpme : DynamicModule, ISmartSpme {
        /// <summary>
        /// Instances are created only inside this assembly, so the driver controls which module
        /// objects exist. Values are read through TryGetValue rather than set here.
        /// </summary>
        internal SmartSpme()
            : base() {
            }

        /// <summary>
        /// The name of this type as defined within the DriverModel
        /// </summary>
        public new static String TypeName {
            // This must stay equal to the name in the DriverModelObjectAttribute on the class,
            // because both identify the same DriverModel type. 'new' hides the base TypeName, so a
            // call through a DynamicModule reference gets the base value, not this one.
            get { return "SmartSpmeDescription"; }
        }

        /// <summary>
        /// Metadata holding all the specific information for type SmartSpmeDescription
        /// </summary>
        private static DriverModelObjectAttribute Metadata {
            get {
                // Indexing [0] throws IndexOutOfRangeException if the class attribute is removed.
                // The 'false' argument ignores inherited attributes, so only the attribute
                // declared on this class counts.
                return (typeof(SmartSpme).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
            }
        }
    
        /// <summary>
        /// Enumeration definition
        /// </summary>
        public enum SpmeStatusOptions {
            /// <summary>
            /// These numbers must match the integer codes stored in SpmeStatus, because
            /// SpmeStatus_Enum converts by number.
            /// </summary>
            Ok = 0,
            Suspect = 1,
            Defective = 2
        }

        /// <summary>
        /// Value as enum
        /// </summary>
        public SpmeStatusOptions SpmeStatus_Enum {
            get {
                // If SpmeStatus is null, ToString() gives an empty string and Enum.Parse throws
                // ArgumentException, so check SpmeStatus.HasValue first. A number with no named
                // member, such as 7, does not throw. It comes back as an unnamed SpmeStatusOptions
                // value.
                return (SpmeStatusOptions)Enum.Parse(typeof(SpmeStatusOptions), this.SpmeStatus.ToString());
                }
            }

        /// <summary>
    	/// Current status of the Spme fiber
    	/// </summary>
        public Nullable<int> SpmeStatus {
            // Every getter below follows the same rule: a missing or unconvertible value returns
            // null instead of throwing, so callers must handle null for each property
            // independently.
            get {
                int value;
                // When TryGetValue fails, the out variable holds default(int), 0, which would look
                // like Ok. Returning null keeps "no value" apart from status 0.
                if(this.TryGetValue<int>("SpmeStatus", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Phase Length
    	/// </summary>
        public Quantity PhaseLength {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("PhaseLength", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Size of the glass capillary
    	/// </summary>
        public String Gauge {
            get {
                String value;
                if(this.TryGetValue<String>("Gauge", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Head colour
    	/// </summary>
        public String HeadColour {
            get {
                String value;
                if(this.TryGetValue<String>("HeadColour", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Needle external diameter
    	/// </summary>
        public Quantity NeedleOutDia {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("NeedleOutDia", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Needle length
    	/// </summary>
        public Quantity NeedleLength {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("NeedleLength", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// For fused silica fiber are defined the fiber core coating thickness, for stablefilm the wire thickness and so on.
    	/// </summary>
        public Quantity PenDepthMax {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("PenDepthMax", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
        /// Maximum penetration velocity. It is a Quantity, so its unit comes with the value.
        /// </summary>
        public Quantity PenVelMax {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("PenVelMax", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
        /// Default penetration velocity. It is read separately from PenVelMax, and nothing here
        /// keeps it at or below that maximum.
        /// </summary>
        public Quantity PenVelDef {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("PenVelDef", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// for MIP fibers only
    	/// </summary>
        public Quantity TotalPhasesVolume {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("TotalPhasesVolume", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Inner phase composition
    	/// </summary>
        public String InnerPhase {
            get {
                String value;
                if(this.TryGetValue<String>("InnerPhase", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Inner phase thickness
    	/// </summary>
        public Quantity InnerPhaseThickness {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("InnerPhaseThickness", out value))
                    return value;
                return null;
            }
        }
        public Quantity InnerPhaseSurface {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("InnerPhaseSurface", out value))
                    return value;
                return null;
            }
        }
        public Quantity InnerPhaseVolume {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("InnerPhaseVolume", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Middle phase composition
    	/// </summary>
        public String MiddlePhase {
            get {
                String value;
                if(this.TryGetValue<String>("MiddlePhase", out value))
                    return value;
                return null;
            }
        }
        public Quantity MiddlePhaseThickness {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("MiddlePhaseThickness", out value))
                    return value;
                return null;
            }
        }
        public Quantity MiddlePhaseSurface {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("MiddlePhaseSurface", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// for MIP fibers only
    	/// </summary>
        public Quantity MiddlePhaseVolume {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("MiddlePhaseVolume", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Outer phase composition
    	/// </summary>
        public String OuterPhase {
            get {
                String value;
                if(this.TryGetValue<String>("OuterPhase", out value))
                    return value;
                return null;
            }
        }
        public Quantity OuterPhaseThickness {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("OuterPhaseThickness", out value))
                    return value;
                return null;
            }
        }
        public Quantity OuterPhaseSurface {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("OuterPhaseSurface", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// For MIP fibers only
    	/// </summary>
        public Quantity OuterPhaseVolume {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("OuterPhaseVolume", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
        /// Enumeration definition
        /// </summary>
        public enum FiberCoreTypeOptions {
            /// <summary>
            /// The integer codes of FiberCoreType map onto these members by number. Codes 5 to 9
            /// have placeholder names only, so renaming or reordering members changes what existing
            /// codes mean.
            /// </summary>
            FusedSilica = 0,
            StableFlex = 1,
            MetalAlloy = 2,
            StainlessSteel = 3,
            Nitinol = 4,
            FiberCore_5 = 5,
            FiberCore_6 = 6,
            FiberCore_7 = 7,
            FiberCore_8 = 8,
            FiberCore_9 = 9
        }

        /// <summary>
        /// Value as enum
        /// </summary>
        public FiberCoreTypeOptions FiberCoreType_Enum {
            get {
                // This has the same conversion rule as SpmeStatus_Enum: null throws
                // ArgumentException, and an out-of-range code such as 12 returns an unnamed value
                // without error.
                return (FiberCoreTypeOptions)Enum.Parse(typeof(FiberCoreTypeOptions), this.FiberCoreType.ToString());
                }
            }

        /// <summary>
        /// This is the raw integer code behind FiberCoreType_Enum. Null means no value was read.
        /// </summary>
        public Nullable<int> FiberCoreType {
            get {
                int value;
                if(this.TryGetValue<int>("FiberCoreType", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Minimum temperature value at which the fiber can be conditioning. For a good life of the fiber is recommended to
        /// associate for this parameter a set point 50 &#176;C lower of the set point on which the the temperature will be stabilized.  For this fiber: <br>
        /// if 300&#176;C is the set point, suggest 250&#176;C as minimum value  to be monitored <br>
        /// if 280&#176;C is the set point, suggest 230&#176;C as minimum value to be monitored
    	/// </summary>
        public Quantity CondTempMin {
            // The summary's rule of thumb is the conditioning set point minus 50 °C. For example,
            // a set point of 300 °C gives a monitored minimum of 250 °C.
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("CondTempMin", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Maximum temperature value at which the fiber can be conditioning
    	/// </summary>
        public Quantity CondTempMax {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("CondTempMax", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Recommended injector conditioning temperature
    	/// </summary>
        public Quantity RecomCondTemp {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("RecomCondTemp", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Autosampler cutted stroke count when the injector conditioning temperature was above the fiber maximum conditioning temperature
    	/// </summary>
        public Nullable<bool> TempAboveMax {
            get {
                bool value;
                // This is a nullable flag. Null means the value was not read, which is different
                // from false.
                if(this.TryGetValue<bool>("TempAboveMax", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Last temperature value
    	/// </summary>
        public Quantity TempAboveMaxValue {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("TempAboveMaxValue", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
        /// This is the duration in whole seconds. TempAboveMaxDuration holds the same measure as
        /// text. Each is read from its own key, so the two are not converted into each other here.
        /// </summary>
        public Nullable<int> TempAboveMaxDurationSec {
            get {
                int value;
                if(this.TryGetValue<int>("TempAboveMaxDurationSec", out value))
                    return value;
                return null;
            }
        }
        public String TempAboveMaxDuration {
            get {
                String value;
                if(this.TryGetValue<String>("TempAboveMaxDuration", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Total injecting time resulting from the sum of the time of each injections effectuated (in second). <br>
        /// The injection time of every injection is the time not taken into account for the conditioning of the fiber. <br>
        /// That is to say the "Injection" time described in the method for the injector controller.
    	/// </summary>
        public Nullable<int> InjectionDurationSec {
            // Injection time is counted apart from conditioning time. With three injections of 60
            // s each, this would be 180.
            get {
                int value;
                if(this.TryGetValue<int>("InjectionDurationSec", out value))
                    return value;
                return null;
            }
        }
        public String InjectionDuration {
            get {
                String value;
                if(this.TryGetValue<String>("InjectionDuration", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Total Conditioning time spent by the fiber until the temperature reached 250&#176;C.
    	/// </summary>
        public Nullable<int> InjectorConditioningDurationSec {
            // The integer is in seconds. Its text twin is InjectorConditioningDuration.
            get {
                int value;
                if(this.TryGetValue<int>("InjectorConditioningDurationSec", out value))
                    return value;
                return null;
            }
        }
        public String InjectorConditioningDuration {
            get {
                String value;
                if(this.TryGetValue<String>("InjectorConditioningDuration", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Total Conditioning time spent by the fiber for a temperature below 250&#176;C.
    	/// </summary>
        public Nullable<int> TempBelow250Sec {
            // The temperature bands below (below 250, 250–265, 265–280, 280–295, 295–310, 310–325,
            // above 325 °C) are 15 °C steps between 250 and 325. Each is a separate counter in
            // seconds, and nothing here checks that their sum equals any total.
            get {
                int value;
                if(this.TryGetValue<int>("TempBelow250Sec", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
        /// This is the text form of TempBelow250Sec, read under its own key.
        /// </summary>
        public String TempBelow250 {
            get {
                String value;
                if(this.TryGetValue<String>("TempBelow250", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Total Conditioning time spent by the fiber for a temperature integrated between 250&#176;C and 265&#176;C.
    	/// </summary>
        public Nullable<int> TempBetween250_265Sec {
            get {
                int value;
                if(this.TryGetValue<int>("TempBetween250_265Sec", out value))
                    return value;
                return null;
            }
        }
        public String TempBetween250_265 {
            get {
                String value;
                if(this.TryGetValue<String>("TempBetween250_265", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Total Conditioning time spent by the fiber for a temperature integrated between 265&#176;C and 280&#176;C.
    	/// </summary>
        public Nullable<int> TempBetween265_280Sec {
            get {
                int value;
                if(this.TryGetValue<int>("TempBetween265_280Sec", out value))
                    return value;
                return null;
            }
        }
        public String TempBetween265_280 {
            get {
                String value;
                if(this.TryGetValue<String>("TempBetween265_280", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Total Conditioning time spent by the fiber for a temperature integrated between 280&#176;C and 295&#176;C.
    	/// </summary>
        public Nullable<int> TempBetween280_295Sec {
            get {
                int value;
                if(this.TryGetValue<int>("TempBetween280_295Sec", out value))
                    return value;
                return null;
            }
        }
        public String TempBetween280_295 {
            get {
                String value;
                if(this.TryGetValue<String>("TempBetween280_295", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Total Conditioning time spent by the fiber for a temperature integrated between 295&#176;C and 310&#176;C.
    	/// </summary>
        public Nullable<int> TempBetween295_310Sec {
            get {
                int value;
                if(this.TryGetValue<int>("TempBetween295_310Sec", out value))
                    return value;
                return null;
            }
        }
        public String TempBetween295_310 {
            get {
                String value;
                if(this.TryGetValue<String>("TempBetween295_310", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Total Conditioning time spent by the fiber for a temperature integrated between 310&#176;C and 325&#176;C.
    	/// </summary>
        public Nullable<int> TempBetween310_325Sec {
            get {
                int value;
                if(this.TryGetValue<int>("TempBetween310_325Sec", out value))
                    return value;
                return null;
            }
        }
        public String TempBetween310_325 {
            get {
                String value;
                if(this.TryGetValue<String>("TempBetween310_325", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Total Conditioning time spent by the fiber for a temperature above 325&#176;C.
    	/// </summary>
        public Nullable<int> TempAbove325Sec {
            get {
                int value;
                if(this.TryGetValue<int>("TempAbove325Sec", out value))
                    return value;
                return null;
            }
        }
        public String TempAbove325 {
            get {
                String value;
                if(this.TryGetValue<String>("TempAbove325", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Total Cloth time spent by the fiber since the last conditioning cycle. <br>
        /// To reset this calculation, it's necessary to use the software "Fiber Initializer".
    	/// </summary>
        public Nullable<int> TotalConditioningDurationSec {
            // According to its summary, this counter keeps adding up until it is reset by external
            // software. Nothing in this class resets it.
            get {
                int value;
                if(this.TryGetValue<int>("TotalConditioningDurationSec", out value))
                    return value;
                return null;
            }
        }
        public String TotalConditioningDuration {
            get {
                String value;
                if(this.TryGetValue<String>("TotalConditioningDuration", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
        /// Like the other counters, this returns null rather than 0 when the value is missing, so 0
        /// means a real count of zero.
        /// </summary>
        public Nullable<int> ImmersionExtractionCount {
            get {
                int value;
                if(this.TryGetValue<int>("ImmersionExtractionCount", out value))
                    return value;
                return null;
            }
        }
        public String SpmeFiberSerialNumber {
            get {
                String value;
                if(this.TryGetValue<String>("SpmeFiberSerialNumber", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Flag indicates if tool is currently mounted on an adaptor.
    	/// </summary>
        public Nullable<bool> IsMounted {
            get {
                bool value;
                if(this.TryGetValue<bool>("IsMounted", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Driver Data Revision
    	/// </summary>
        public String DataRevision {
            // This is kept as a string, so revisions compare as text, not as numbers.
            get {
                String value;
                if(this.TryGetValue<String>("DataRevision", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Company specific ID
    	/// </summary>
        public Nullable<int> BrandingID {
            get {
                int value;
                if(this.TryGetValue<int>("BrandingID", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
        /// Enumeration definition
        /// </summary>
        public enum EditionOptions {
            /// <summary>
            /// The members are powers of two (1, 2, 4 … 256), and there is no [Flags] attribute. A
            /// combined code such as 3 parses to an unnamed value whose ToString gives "3", not a
            /// list of names.
            /// </summary>
            TELBEZO = 1,
            TMO = 2,
            GST = 4,
            AGI = 8,
            SHI = 16,
            ELVORIA = 32,
            Ed7 = 64,
            Ed8 = 128,
            Ed9 = 256
        }

        /// <summary>
        /// Value as enum
        /// </summary>
        public EditionOptions Edition_Enum {
            get {
                // Null Edition makes Enum.Parse throw ArgumentException. Zero and combined codes
                // parse without error but match no single member.
                return (EditionOptions)Enum.Parse(typeof(EditionOptions), this.Edition.ToString());
                }
            }

        /// <summary>
    	/// Edition (company)
    	/// </summary>
        public Nullable<int> Edition {
            // This is the raw edition code behind Edition_Enum. Null means no value was read.
            get {
                int value;
                if(this.TryGetValue<int>("Edition", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Strokes that must be done in each sample to normalize strokes to the best value
    	/// </summary>
        public String StrokesInSamplesIncrement {
            // This is text, not a number, so any numeric use has to parse it first.
            get {
                String value;
                if(this.TryGetValue<String>("StrokesInSamplesIncrement", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Manufacturer of spme
    	/// </summary>
        public String Manufacturer {
            get {
                String value;
                if(this.TryGetValue<String>("Manufacturer", out value))
                    return value;
                return null;
            }
        }
        public String ProductNumber {
            get {
                String value;
                if(this.TryGetValue<String>("ProductNumber", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Manufacturing lot number of SPME
    	/// </summary>
        public String Lot {
            get {
                String value;
                if(this.TryGetValue<String>("Lot", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
        /// This date is held as text in whatever format the device data uses. No parsing happens
        /// here.
        /// </summary>
        public String ManufacturingDate {
            get {
                String value;
                if(this.TryGetValue<String>("ManufacturingDate", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Date of 1st usage
    	/// </summary>
        public String FirstUsageDate {
            get {
                String value;
                if(this.TryGetValue<String>("FirstUsageDate", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
        /// This is a separate key from FirstUsageDate, so the two strings can differ in format and
        /// are not derived from each other here.
        /// </summary>
        public String FirstUsageDateIso {
            get {
                String value;
                if(this.TryGetValue<String>("FirstUsageDateIso", out value))
                    return value;
                return null;
            }
        }
        public String LastUsageDate {
            get {
                String value;
                if(this.TryGetValue<String>("LastUsageDate", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
        /// This is the text counterpart of LastUsageDate under its own key. Nothing here links the
        /// two values.
        /// </summary>
        public String LastUsageDateIso {
            get {
                String value;
                if(this.TryGetValue<String>("LastUsageDateIso", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Number of days to expiry date
    	/// </summary>
        public Nullable<int> ExpiryDuration {
            // ExpiryDuration, ExpiredDays and DaysTillExpiry are read independently. Nothing here
            // computes one from the others or checks that they agree.
            get {
                int value;
                if(this.TryGetValue<int>("ExpiryDuration", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Number of days expired
    	/// </summary>
        public Nullable<int> ExpiredDays {
            get {
                int value;
                if(this.TryGetValue<int>("ExpiredDays", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Days remaining
    	/// </summary>
        public Nullable<int> DaysTillExpiry {
            get {
                int value;
                if(this.TryGetValue<int>("DaysTillExpiry", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
        /// This is the stroke count as read. It is a different key from UpToDateStrokesCount.
        /// </summary>
        public Nullable<int> StrokesCount {
            get {
                int value;
                if(this.TryGetValue<int>("StrokesCount", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Maximum strokes that the spme can accept after a conditioning
    	/// </summary>
        public Nullable<int> MaximumStrokesCount {
            // StrokesAboveMaximum and RemainingStrokes below are read as stored values. They are
            // not computed from StrokesCount and this maximum here.
            get {
                int value;
                if(this.TryGetValue<int>("MaximumStrokesCount", out value))
                    return value;
                return null;
            }
        }
        public Nullable<int> StrokesAboveMaximum {
            get {
                int value;
                if(this.TryGetValue<int>("StrokesAboveMaximum", out value))
                    return value;
                return null;
            }
        }
        public Nullable<int> RemainingStrokes {
            get {
                int value;
                if(this.TryGetValue<int>("RemainingStrokes", out value))
                    return value;
                return null;
            }
        }
        public Nullable<int> CouplingCount {
            get {
                int value;
                if(this.TryGetValue<int>("CouplingCount", out value))
                    return value;
                return null;
            }
        }
        public Nullable<int> VialPenetrationCount {
            get {
                int value;
                if(this.TryGetValue<int>("VialPenetrationCount", out value))
                    return value;
                return null;
            }
        }
        public Nullable<int> InjectorPenetrationCount {
            get {
                int value;
                if(this.TryGetValue<int>("InjectorPenetrationCount", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Additional description given by the user
    	/// </summary>
        public String UserDescription1 {
            get {
                String value;
                if(this.TryGetValue<String>("UserDescription1", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Additional description given by the user
    	/// </summary>
        public String UserDescription2 {
            get {
                String value;
                if(this.TryGetValue<String>("UserDescription2", out value))
                    return value;
                return null;
            }
        }
        public Nullable<int> SamplesCount {
            get {
                int value;
                if(this.TryGetValue<int>("SamplesCount", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
        /// This is a percentage as a Quantity. It is read, not computed from DaysTillExpiry and
        /// ExpiryDuration.
        /// </summary>
        public Quantity PercentRemainingDays {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("PercentRemainingDays", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
        /// This is read as stored. It is not derived from RemainingSamples or SamplesCount here.
        /// </summary>
        public Quantity PercentRemainingSamples {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("PercentRemainingSamples", out value))
                    return value;
                return null;
            }
        }
        public Quantity WearLevel {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("WearLevel", out value))
                    return value;
                return null;
            }
        }
        public Nullable<int> RemainingSamples {
            get {
                int value;
                if(this.TryGetValue<int>("RemainingSamples", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
        /// This is a double, so it can be fractional. For example, 30 strokes over 12 samples gives
        /// 2.5.
        /// </summary>
        public Nullable<double> AverageStrokesPerSample {
            get {
                double value;
                if(this.TryGetValue<double>("AverageStrokesPerSample", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Part-Number From Manufacturer
    	/// </summary>
        public String ManufacturerPartNumber {
            get {
                String value;
                if(this.TryGetValue<String>("ManufacturerPartNumber", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// length of the firernamely Indigo
    	/// </summary>
        public Quantity LengthCorrection {
            // LengthCorrection and FiberLengthCorrection are separate keys, and each holds its own
            // correction value.
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("LengthCorrection", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// length of the firernamely Multisampler
    	/// </summary>
        public Quantity FiberLengthCorrection {
            get {
                Quantity value;
                if(this.TryGetValue<Quantity>("FiberLengthCorrection", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
        /// This is read under its own key, apart from StrokesCount. Neither is updated from the
        /// other in this class.
        /// </summary>
        public Nullable<int> UpToDateStrokesCount {
            get {
                int value;
                if(this.TryGetValue<int>("UpToDateStrokesCount", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
    	/// Hardware version
    	/// </summary>
        public Nullable<int> HwVersion {
            get {
                int value;
                if(this.TryGetValue<int>("HwVersion", out value))
                    return value;
                return null;
            }
        }
        /// <summary>
        /// This is a counter read from storage. This class never increments it.
        /// </summary>
        public Nullable<int> WritesCount {
            get {
                int value;
                if(this.TryGetValue<int>("WritesCount", out value))
                    return value;
                return null;
            }
        }

    }
}
