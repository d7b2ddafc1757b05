    /*
     * Presents a liquid tool's stored parameters as typed accessors over a wrapped machine-object
     * data record. The parameters fall into calibration, placement, syringe geometry, usage
     * counting, expiry and free-text groups. Each property getter makes a new ParameterAccessor
     * from this instance and a literal name, so nothing is cached and every access goes back
     * through the base data. CreateUpdateObject gives the same typed view over an update object
     * from the base.
     */
    using System;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Mathematics;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;
    
    namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
    {
        /// <summary>
        /// ToolLiquidD7_65Description
        /// </summary>
        [ModelObject(ModelObjectType.MachineObject, TypeName)]
        public class ToolLiquidD7_65 : MachineObjectData, IToolLiquid, IToolFluid, ITool, IClipHolder, IHasToolTipType, IToolWithSmartInterface, IMountable, ICalibratable, IComposite
        {
            /// <summary>
            /// The attribute uses this const as the registered type name. Other assemblies keep the
            /// compiled value until they are rebuilt.
            /// </summary>
            public const String TypeName = "ToolLiquidD7_65Description";

            /// <summary>
            /// Outside code cannot create this wrapper directly, because the constructor is
            /// internal. The given data object is passed to the base unchecked.
            /// </summary>
            internal ToolLiquidD7_65(Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject) : base(dataObject)
            {
            }

            /// <summary>
            /// Create a MachineObjectData object which can be used to modify the content of the ToolLiquidD7_65.
            /// </summary>
            public new ToolLiquidD7_65 CreateUpdateObject()
            {
                // Because new hides instead of overriding, only calls made through this type reach
                // this version. The base call creates the update object, and ToModelObject wraps
                // it as ToolLiquidD7_65.
                return base.CreateUpdateObject().ToModelObject<ToolLiquidD7_65>();
            }

            private static ModelObjectAttribute Metadata
            {
                get
                {
                    // Reflection runs on each access, with inherit set to false. Indexing [0]
                    // assumes this class keeps its ModelObject attribute and throws otherwise.
                    return typeof(ToolLiquidD7_65).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
                }
            }

            /// <summary>
            /// The left and right heads each get a Vector calibration here and an Int32 reference
            /// point id below. The two sides use separate parameter names, so code must pick the
            /// side explicitly.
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
            /// The placement group holds two location strings, followed by Length and
            /// MountingPlateThickness. Those two are Double, so fractional values pass through
            /// unrounded.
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
            /// ToolMapId and CouplingCount are Int32, and ReservedParkSlot is a String. The slot is
            /// named by text, not by a MachineObjectReference as SyringeType is.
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
            /// In the syringe geometry group, the sizes are Double. Gauge and PointStyle are kept
            /// as strings, and NeedleGuideType is a plain Int32.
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
            /// The stroke counters are four independent Int32 parameters. Nothing here derives
            /// RemainingStrokes or StrokesAboveMaximum from StrokesCount and MaximumStrokesCount,
            /// so each one is read or written on its own.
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
            /// The expiry values are Int32, but FirstUsageDate below is a String. Any date
            /// arithmetic has to parse that text outside this class.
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
            /// These are two free-text String parameters; the trailing digit is part of the stored
            /// name.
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
            /// WearLevel is a Double, unlike the Int32 stroke and expiry values.
            /// </summary>
            public ParameterAccessor<Double> WearLevel
            {
                get { return new ParameterAccessor<Double>(this, "WearLevel"); }
            }

            /// <summary>
            /// SyringeType holds a MachineObjectReference rather than the referenced object's own
            /// fields.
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
