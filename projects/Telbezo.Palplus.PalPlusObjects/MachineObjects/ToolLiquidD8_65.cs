    /*
     * Maps a liquid tool's parameters onto typed accessors over a wrapped machine-object data
     * record. The parameters cover head calibration, placement, needle and syringe details, stroke
     * counting, expiry and user text. No getter caches anything: each call creates a
     * ParameterAccessor from this instance and a literal name, so repeated reads go back to the
     * base data every time. CreateUpdateObject asks the base for an update object and re-wraps it
     * as this type.
     */
    using System;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Mathematics;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;
    
    namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
    {
        /// <summary>
        /// ToolLiquidD8_65Description
        /// </summary>
        [ModelObject(ModelObjectType.MachineObject, TypeName)]
        public class ToolLiquidD8_65 : MachineObjectData, IToolLiquid, IToolFluid, ITool, IClipHolder, IHasToolTipType, IToolWithSmartInterface, IMountable, ICalibratable, IComposite
        {
            /// <summary>
            /// This constant is the name handed to the ModelObject attribute. Because it is a
            /// const, referencing assemblies hold a compiled copy of it.
            /// </summary>
            public const String TypeName = "ToolLiquidD8_65Description";

            /// <summary>
            /// Because the constructor is internal, only this assembly can create the wrapper. The
            /// data object is forwarded to the base without validation.
            /// </summary>
            internal ToolLiquidD8_65(Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject) : base(dataObject)
            {
            }

            /// <summary>
            /// Create a MachineObjectData object which can be used to modify the content of the ToolLiquidD8_65.
            /// </summary>
            public new ToolLiquidD8_65 CreateUpdateObject()
            {
                // This method hides the base one with new instead of overriding it. Callers
                // holding a base-typed reference get the base result, not a ToolLiquidD8_65.
                return base.CreateUpdateObject().ToModelObject<ToolLiquidD8_65>();
            }

            private static ModelObjectAttribute Metadata
            {
                get
                {
                    // The attribute lookup uses reflection on each call and ignores inherited
                    // attributes. Index [0] throws if this class loses its ModelObject attribute.
                    return typeof(ToolLiquidD8_65).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
                }
            }

            /// <summary>
            /// The calibration data is split per head: a Vector for each side here, and an Int32
            /// reference point id for each side just below.
            /// </summary>
            public ParameterAccessor<Vector> CalibrationLeftHead
            {
                get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); }
            }

            public ParameterAccessor<Vector> CalibrationRightHead
            {
                get { return new ParameterAccessor<Vector>(this, "CalibrationRightHead"); }
            }

            public ParameterAccessor<Int32> ReferencePointIdLeftHead
            {
                get { return new ParameterAccessor<Int32>(this, "ReferencePointIdLeftHead"); }
            }

            public ParameterAccessor<Int32> ReferencePointIdRightHead
            {
                get { return new ParameterAccessor<Int32>(this, "ReferencePointIdRightHead"); }
            }

            /// <summary>
            /// Location and DisplayLocation are stored under separate names. Length and
            /// MountingPlateThickness follow as Double values.
            /// </summary>
            public ParameterAccessor<String> Location
            {
                get { return new ParameterAccessor<String>(this, "Location"); }
            }

            public ParameterAccessor<String> DisplayLocation
            {
                get { return new ParameterAccessor<String>(this, "DisplayLocation"); }
            }

            public ParameterAccessor<Double> Length
            {
                get { return new ParameterAccessor<Double>(this, "Length"); }
            }

            public ParameterAccessor<Double> MountingPlateThickness
            {
                get { return new ParameterAccessor<Double>(this, "MountingPlateThickness"); }
            }

            /// <summary>
            /// ToolMapId and CouplingCount are Int32, while ReservedParkSlot identifies its slot as
            /// a String rather than as an object reference.
            /// </summary>
            public ParameterAccessor<Int32> ToolMapId
            {
                get { return new ParameterAccessor<Int32>(this, "ToolMapId"); }
            }

            public ParameterAccessor<Int32> CouplingCount
            {
                get { return new ParameterAccessor<Int32>(this, "CouplingCount"); }
            }

            public ParameterAccessor<String> ReservedParkSlot
            {
                get { return new ParameterAccessor<String>(this, "ReservedParkSlot"); }
            }

            /// <summary>
            /// The needle and syringe group mixes types: sizes are Double, Gauge and PointStyle are
            /// strings, and NeedleGuideType is an Int32.
            /// </summary>
            public ParameterAccessor<Double> Volume
            {
                get { return new ParameterAccessor<Double>(this, "Volume"); }
            }

            public ParameterAccessor<String> Gauge
            {
                get { return new ParameterAccessor<String>(this, "Gauge"); }
            }

            public ParameterAccessor<Double> NeedleLength
            {
                get { return new ParameterAccessor<Double>(this, "NeedleLength"); }
            }

            public ParameterAccessor<String> PointStyle
            {
                get { return new ParameterAccessor<String>(this, "PointStyle"); }
            }

            public ParameterAccessor<Double> ScaleLength
            {
                get { return new ParameterAccessor<Double>(this, "ScaleLength"); }
            }

            public ParameterAccessor<Int32> NeedleGuideType
            {
                get { return new ParameterAccessor<Int32>(this, "NeedleGuideType"); }
            }

            public ParameterAccessor<String> ProductNumber
            {
                get { return new ParameterAccessor<String>(this, "ProductNumber"); }
            }

            public ParameterAccessor<Int32> SyringeStatus
            {
                get { return new ParameterAccessor<Int32>(this, "SyringeStatus"); }
            }

            public ParameterAccessor<String> PlungerTip
            {
                get { return new ParameterAccessor<String>(this, "PlungerTip"); }
            }

            public ParameterAccessor<Int32> BodyType
            {
                get { return new ParameterAccessor<Int32>(this, "BodyType"); }
            }

            /// <summary>
            /// All four stroke values are separate stored Int32 parameters. This class computes
            /// none of them from the others, so keeping them consistent is left to whatever writes
            /// them.
            /// </summary>
            public ParameterAccessor<Int32> StrokesCount
            {
                get { return new ParameterAccessor<Int32>(this, "StrokesCount"); }
            }

            public ParameterAccessor<Int32> MaximumStrokesCount
            {
                get { return new ParameterAccessor<Int32>(this, "MaximumStrokesCount"); }
            }

            public ParameterAccessor<Int32> RemainingStrokes
            {
                get { return new ParameterAccessor<Int32>(this, "RemainingStrokes"); }
            }

            public ParameterAccessor<Int32> StrokesAboveMaximum
            {
                get { return new ParameterAccessor<Int32>(this, "StrokesAboveMaximum"); }
            }

            /// <summary>
            /// The expiry figures are Int32, whereas FirstUsageDate is stored as a String, so any
            /// date handling must parse it elsewhere.
            /// </summary>
            public ParameterAccessor<Int32> ExpiryDuration
            {
                get { return new ParameterAccessor<Int32>(this, "ExpiryDuration"); }
            }

            public ParameterAccessor<Int32> DaysTillExpiry
            {
                get { return new ParameterAccessor<Int32>(this, "DaysTillExpiry"); }
            }

            public ParameterAccessor<Int32> ExpiredDays
            {
                get { return new ParameterAccessor<Int32>(this, "ExpiredDays"); }
            }

            public ParameterAccessor<String> FirstUsageDate
            {
                get { return new ParameterAccessor<String>(this, "FirstUsageDate"); }
            }

            /// <summary>
            /// The digit in each of these names is part of the parameter name the accessor looks
            /// up.
            /// </summary>
            public ParameterAccessor<String> UserDescription1
            {
                get { return new ParameterAccessor<String>(this, "UserDescription1"); }
            }

            public ParameterAccessor<String> UserDescription2
            {
                get { return new ParameterAccessor<String>(this, "UserDescription2"); }
            }

            public ParameterAccessor<Boolean> IsNeedleExchangeable
            {
                get { return new ParameterAccessor<Boolean>(this, "IsNeedleExchangeable"); }
            }

            /// <summary>
            /// WearLevel is the only Double among the usage values; the counts around it are Int32.
            /// </summary>
            public ParameterAccessor<Double> WearLevel
            {
                get { return new ParameterAccessor<Double>(this, "WearLevel"); }
            }

            /// <summary>
            /// SyringeType carries a MachineObjectReference instead of a copy of that object's
            /// data.
            /// </summary>
            public ParameterAccessor<MachineObjectReference> SyringeType
            {
                get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); }
            }

            public ParameterAccessor<Double> InstrumentLength
            {
                get { return new ParameterAccessor<Double>(this, "InstrumentLength"); }
            }
            }
        }
