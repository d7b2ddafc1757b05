using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;


namespace Telbezo.Palplus.Integration.Driver.Modules
{

    /// <summary>
    /// Model object DynamicModuleDescription with the type name 'ToolSPME2Description'.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "ToolSPME2Description")]
    public class ToolSPME2 : DynamicModule, IToolFiber, IModule, IModuleReference, ICapability, ITool, IClipHolder
    {
        #region Enumeration declarations

        /// <summary>
        /// These numbers must match the integers the driver reports for NeedleGuideType, because
        /// NeedleGuideType_Enum converts by value. The numbering jumps from 4 to 10, so 5 to 9 have
        /// no member. A reported value in that gap does not throw; it is returned as an undefined
        /// enum value.
        /// </summary>
        public enum NeedleGuideTypeOptions
        {
            NotSpecified = 0,
            Magn10or20mL = 1,
            Magn2mL = 2,
            FoilCutter = 3,
            NonMagn2mL = 4,
            Magn20mL_Cpl = 10,
            Magn40mL_Cpl = 11,
            MagnMw40mL = 12,
        }

        /// <summary>
        /// These numbers must match the integers the driver reports for SpmeStatus. Ok is 0, so
        /// default(SpmeStatusOptions) reads as Ok even though nothing was reported.
        /// </summary>
        public enum SpmeStatusOptions
        {
            Ok = 0,
            Suspect = 1,
            Defective = 2,
        }

        #endregion

        /// <summary>
        /// For internal use only!
        /// </summary>
        internal ToolSPME2()
        {}

        /// <summary>
        /// Gets the string that can be used to refer this module, e.g. in the context of calling LoadModule().
        /// </summary>
        public static string TypeName
        {
            // This must match the type name in the DriverModelObject attribute on the class. The
            // two are separate literals, so a change to one without the other breaks the link
            // between this class and the driver's model object.
            get { return "ToolSPME2Description"; }
        }

        /// <summary>
        /// Gets this class' metadata information.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            // This reads the DriverModelObject attribute on this class and takes the first entry.
            // Removing that attribute makes the [0] index throw. The type name in the attribute
            // must also stay equal to TypeName.
            get { return typeof (ToolSPME2).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        #region Properties

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;Volume&quot;.
        /// </summary>
        public Quantity Volume
        {
            get
            {
                Quantity value;
                // Every accessor below follows this pattern. It looks up the named setting in the
                // dynamic model and returns null when the driver does not report it or TryGetValue
                // fails. The key string must match the driver's model name exactly, because a
                // misspelled key gives null silently and does not throw.
                if (TryGetValue("Volume", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;Length&quot;.
        /// </summary>
        public Quantity Length
        {
            get
            {
                Quantity value;
                if (TryGetValue("Length", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;Type&quot;.
        /// </summary>
        public string Type
        {
            get
            {
                string value;
                if (TryGetValue("Type", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;Location&quot;.
        /// </summary>
        public string Location
        {
            get
            {
                string value;
                if (TryGetValue("Location", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;PhaseLength&quot;.
        /// </summary>
        public Quantity PhaseLength
        {
            get
            {
                Quantity value;
                if (TryGetValue("PhaseLength", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;FiberLength&quot;.
        /// </summary>
        public Quantity FiberLength
        {
            get
            {
                Quantity value;
                if (TryGetValue("FiberLength", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;StandbyPositionOffset&quot;.
        /// </summary>
        public Quantity StandbyPositionOffset
        {
            get
            {
                Quantity value;
                if (TryGetValue("StandbyPositionOffset", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;FiberAlignmentLeftHead&quot;.
        /// </summary>
        public Quantity FiberAlignmentLeftHead
        {
            get
            {
                Quantity value;
                if (TryGetValue("FiberAlignmentLeftHead", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;FiberAlignmentRightHead&quot;.
        /// </summary>
        public Quantity FiberAlignmentRightHead
        {
            get
            {
                Quantity value;
                if (TryGetValue("FiberAlignmentRightHead", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;FiberExposureDirection&quot; (type 'int').
        /// </summary>
        public int? FiberExposureDirection
        {
            get 
            { 
                int value;
                // Value-type settings are returned as nullable, so null means "not reported". It
                // does not mean 0 or false. Test HasValue before reading Value.
                if (TryGetValue("FiberExposureDirection", out value)) 
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;NeedsFiberAlignment&quot; (type 'bool').
        /// </summary>
        public bool? NeedsFiberAlignment
        {
            get 
            { 
                bool value;
                // A null here means the driver gave no answer. It must not be treated as false by
                // callers that decide whether alignment runs.
                if (TryGetValue("NeedsFiberAlignment", out value)) 
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;CalibrationLeftHead&quot;.
        /// </summary>
        public EuclideanVector CalibrationLeftHead
        {
            get
            {
                EuclideanVector value;
                if (TryGetValue("CalibrationLeftHead", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;CalibrationRightHead&quot;.
        /// </summary>
        public EuclideanVector CalibrationRightHead
        {
            get
            {
                EuclideanVector value;
                if (TryGetValue("CalibrationRightHead", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;ReferencePointIdLeftHead&quot; (type 'int').
        /// </summary>
        public int? ReferencePointIdLeftHead
        {
            get 
            { 
                int value;
                if (TryGetValue("ReferencePointIdLeftHead", out value)) 
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;ReferencePointIdRightHead&quot; (type 'int').
        /// </summary>
        public int? ReferencePointIdRightHead
        {
            get 
            { 
                int value;
                if (TryGetValue("ReferencePointIdRightHead", out value)) 
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;DisplayLocation&quot;.
        /// </summary>
        public string DisplayLocation
        {
            get
            {
                string value;
                if (TryGetValue("DisplayLocation", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;MountingPlateThickness&quot;.
        /// </summary>
        public Quantity MountingPlateThickness
        {
            get
            {
                Quantity value;
                if (TryGetValue("MountingPlateThickness", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;ToolMapId&quot; (type 'int').
        /// </summary>
        public int? ToolMapId
        {
            get 
            { 
                int value;
                if (TryGetValue("ToolMapId", out value)) 
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;CouplingCount&quot; (type 'int').
        /// </summary>
        public int? CouplingCount
        {
            get 
            { 
                int value;
                if (TryGetValue("CouplingCount", out value)) 
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;ReservedParkSlot&quot;.
        /// </summary>
        public string ReservedParkSlot
        {
            get
            {
                string value;
                if (TryGetValue("ReservedParkSlot", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;NeedlePenetrationDepth&quot;.
        /// </summary>
        public Quantity NeedlePenetrationDepth
        {
            get
            {
                Quantity value;
                if (TryGetValue("NeedlePenetrationDepth", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model E-type object &quot;NeedleGuideType&quot;.
        /// </summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum
        {
            // Enum.Parse runs on the text of the int, so a reported value such as 12 parses to
            // MagnMw40mL. If the driver reports no NeedleGuideType, the nullable's ToString()
            // gives an empty string, and Enum.Parse then throws an ArgumentException instead of
            // returning NotSpecified. Read NeedleGuideType first when the setting may be absent.
            get { return (NeedleGuideTypeOptions) System.Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString()); }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;NeedleGuideType&quot; (type 'int').
        /// </summary>
        public int? NeedleGuideType
        {
            get 
            { 
                int value;
                // Null here is what makes NeedleGuideType_Enum throw. It does not map to
                // NotSpecified (0); only a reported 0 does.
                if (TryGetValue("NeedleGuideType", out value)) 
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;ProductNumber&quot;.
        /// </summary>
        public string ProductNumber
        {
            get
            {
                string value;
                if (TryGetValue("ProductNumber", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;IsNeedleExchangeable&quot; (type 'bool').
        /// </summary>
        public bool? IsNeedleExchangeable
        {
            get 
            { 
                bool value;
                if (TryGetValue("IsNeedleExchangeable", out value)) 
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model E-type object &quot;SpmeStatus&quot;.
        /// </summary>
        public SpmeStatusOptions SpmeStatus_Enum
        {
            // This works the same way as NeedleGuideType_Enum. A missing SpmeStatus makes
            // Enum.Parse throw rather than return Ok. A reported number that matches no member,
            // such as 7, does not throw. Enum.Parse accepts numeric text and returns the undefined
            // value cast to SpmeStatusOptions, so check it with Enum.IsDefined before using it in
            // a switch.
            get { return (SpmeStatusOptions) System.Enum.Parse(typeof(SpmeStatusOptions), SpmeStatus.ToString()); }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;SpmeStatus&quot; (type 'int').
        /// </summary>
        public int? SpmeStatus
        {
            get 
            { 
                int value;
                // Null here makes SpmeStatus_Enum throw. A reported 0 maps to Ok.
                if (TryGetValue("SpmeStatus", out value)) 
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;StrokesCount&quot; (type 'int').
        /// </summary>
        public int? StrokesCount
        {
            get 
            { 
                int value;
                // StrokesCount, MaximumStrokesCount, RemainingStrokes and StrokesAboveMaximum are
                // each read on their own from the driver. Nothing in this class checks them
                // against each other or computes one from the others. Each can be null
                // independently of the rest.
                if (TryGetValue("StrokesCount", out value)) 
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;MaximumStrokesCount&quot; (type 'int').
        /// </summary>
        public int? MaximumStrokesCount
        {
            get 
            { 
                int value;
                if (TryGetValue("MaximumStrokesCount", out value)) 
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;RemainingStrokes&quot; (type 'int').
        /// </summary>
        public int? RemainingStrokes
        {
            get 
            { 
                int value;
                if (TryGetValue("RemainingStrokes", out value)) 
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;StrokesAboveMaximum&quot; (type 'int').
        /// </summary>
        public int? StrokesAboveMaximum
        {
            get 
            { 
                int value;
                if (TryGetValue("StrokesAboveMaximum", out value)) 
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;ExpiryDuration&quot; (type 'int').
        /// </summary>
        public int? ExpiryDuration
        {
            get 
            { 
                int value;
                // ExpiryDuration, DaysTillExpiry and ExpiredDays are separate driver settings.
                // This class does no date arithmetic, and any of them may be missing while the
                // others are present.
                if (TryGetValue("ExpiryDuration", out value)) 
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;DaysTillExpiry&quot; (type 'int').
        /// </summary>
        public int? DaysTillExpiry
        {
            get 
            { 
                int value;
                if (TryGetValue("DaysTillExpiry", out value)) 
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;ExpiredDays&quot; (type 'int').
        /// </summary>
        public int? ExpiredDays
        {
            get 
            { 
                int value;
                if (TryGetValue("ExpiredDays", out value)) 
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;FirstUsageDate&quot;.
        /// </summary>
        public string FirstUsageDate
        {
            get
            {
                string value;
                // The first usage date is returned exactly as the driver's text. No date parsing
                // is done here, so callers must parse it themselves and handle a null.
                if (TryGetValue("FirstUsageDate", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;Gauge&quot;.
        /// </summary>
        public string Gauge
        {
            get
            {
                string value;
                if (TryGetValue("Gauge", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;InnerPhase&quot;.
        /// </summary>
        public string InnerPhase
        {
            get
            {
                string value;
                if (TryGetValue("InnerPhase", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;InnerPhaseThickness&quot;.
        /// </summary>
        public Quantity InnerPhaseThickness
        {
            get
            {
                Quantity value;
                if (TryGetValue("InnerPhaseThickness", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;MiddlePhase&quot;.
        /// </summary>
        public string MiddlePhase
        {
            get
            {
                string value;
                if (TryGetValue("MiddlePhase", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;MiddlePhaseThickness&quot;.
        /// </summary>
        public Quantity MiddlePhaseThickness
        {
            get
            {
                Quantity value;
                if (TryGetValue("MiddlePhaseThickness", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;OuterPhase&quot;.
        /// </summary>
        public string OuterPhase
        {
            get
            {
                string value;
                if (TryGetValue("OuterPhase", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;OuterPhaseThickness&quot;.
        /// </summary>
        public Quantity OuterPhaseThickness
        {
            get
            {
                Quantity value;
                if (TryGetValue("OuterPhaseThickness", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;CondTempMin&quot;.
        /// </summary>
        public Quantity CondTempMin
        {
            get
            {
                Quantity value;
                if (TryGetValue("CondTempMin", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;CondTempMax&quot;.
        /// </summary>
        public Quantity CondTempMax
        {
            get
            {
                Quantity value;
                if (TryGetValue("CondTempMax", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;TempAboveMax&quot; (type 'bool').
        /// </summary>
        public bool? TempAboveMax
        {
            get 
            { 
                bool value;
                // Null means the driver did not report the flag. It does not show that the
                // temperature is within CondTempMin and CondTempMax.
                if (TryGetValue("TempAboveMax", out value)) 
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;UserDescription1&quot;.
        /// </summary>
        public string UserDescription1
        {
            get
            {
                string value;
                if (TryGetValue("UserDescription1", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;UserDescription2&quot;.
        /// </summary>
        public string UserDescription2
        {
            get
            {
                string value;
                if (TryGetValue("UserDescription2", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;WearLevel&quot;.
        /// </summary>
        public Quantity WearLevel
        {
            get
            {
                Quantity value;
                if (TryGetValue("WearLevel", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;TotalPhaseThickness&quot;.
        /// </summary>
        public Quantity TotalPhaseThickness
        {
            get
            {
                Quantity value;
                // Whether TotalPhaseThickness equals the sum of the inner, middle and outer
                // thicknesses is up to the driver. This class only passes the reported value
                // through.
                if (TryGetValue("TotalPhaseThickness", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;SurfaceAcronyms&quot;.
        /// </summary>
        public string SurfaceAcronyms
        {
            get
            {
                string value;
                if (TryGetValue("SurfaceAcronyms", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;SyringeType&quot;.
        /// </summary>
        public IModuleReference SyringeType
        {
            get
            {
                IModuleReference value;
                // This returns a reference to another module, not a module instance, and null when
                // none is reported.
                if (TryGetValue("SyringeType", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;InstrumentLength&quot;.
        /// </summary>
        public Quantity InstrumentLength
        {
            get
            {
                Quantity value;
                if (TryGetValue("InstrumentLength", out value))
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;NeedsFiberProtection&quot; (type 'bool').
        /// </summary>
        public bool? NeedsFiberProtection
        {
            get 
            { 
                bool value;
                if (TryGetValue("NeedsFiberProtection", out value)) 
                    return value;
                return null;
            }
        }

        /// <summary>
        /// Internal access property to the PlusRobot Driver model object &quot;MaxPlungerStrokeLength&quot;.
        /// </summary>
        public Quantity MaxPlungerStrokeLength
        {
            get
            {
                Quantity value;
                if (TryGetValue("MaxPlungerStrokeLength", out value))
                    return value;
                return null;
            }
        }

        #endregion

       }
}
