    /*
     * Gives typed access to the parameters of a tool that combines liquid-handling parameters with
     * release-force settings, all stored in a wrapped machine-object data record. Each property
     * getter creates a new ParameterAccessor from this instance and a literal parameter name, so
     * the class holds no state and caches nothing. CreateUpdateObject takes an update object from
     * the base and wraps it as this same type. The accessor types follow the data: Vector for
     * calibration, Double for sizes and forces, Int32 for counts and status, String for text, and
     * MachineObjectReference for the linked syringe type.
     */
    using System;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Mathematics;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;
    
    namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
    {
        /// <summary>
        /// ToolLiquidGSTGrpD8_65Description
        /// </summary>
        [ModelObject(ModelObjectType.MachineObject, TypeName)]
        public class ToolLiquidGSTGrpD8_65 : MachineObjectData, IToolGSTGripper, IToolGripper, ITool, IToolPlungerStrategy, IToolLiquid, IToolFluid, IClipHolder, IHasToolTipType, IToolWithSmartInterface, IMountable, ICalibratable, IComposite
        {
            /// <summary>
            /// The ModelObject attribute above receives this constant. As a const, it is compiled
            /// into any referencing assembly, which keeps the old value until rebuilt.
            /// </summary>
            public const String TypeName = "ToolLiquidGSTGrpD8_65Description";

            /// <summary>
            /// The internal constructor keeps construction inside this assembly. It passes the data
            /// object to the base with no checks.
            /// </summary>
            internal ToolLiquidGSTGrpD8_65(Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject) : base(dataObject)
            {
            }

            /// <summary>
            /// Create a MachineObjectData object which can be used to modify the content of the ToolLiquidGSTGrpD8_65.
            /// </summary>
            public new ToolLiquidGSTGrpD8_65 CreateUpdateObject()
            {
                // Since new hides rather than overrides, this typed version runs only when the
                // call is made through ToolLiquidGSTGrpD8_65. Through a base reference, the
                // untyped result comes back.
                return base.CreateUpdateObject().ToModelObject<ToolLiquidGSTGrpD8_65>();
            }

            private static ModelObjectAttribute Metadata
            {
                get
                {
                    // Reflection runs on every access with inherit false. The [0] index assumes
                    // the ModelObject attribute on this class and throws if it is removed.
                    return typeof(ToolLiquidGSTGrpD8_65).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
                }
            }

            /// <summary>
            /// The calibration values come in left and right pairs: a Vector for each head here,
            /// and the matching Int32 reference point ids right after.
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
            /// The two location strings are separate parameters, followed by Length and
            /// MountingPlateThickness as Double.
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
            /// ToolMapId and CouplingCount are Int32; ReservedParkSlot names its slot as a String,
            /// not as a MachineObjectReference.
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
            /// In the needle and syringe group, sizes are Double, Gauge and PointStyle are strings,
            /// and NeedleGuideType is an Int32.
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
            /// The stroke counters are independent Int32 parameters. Nothing in this class derives
            /// RemainingStrokes or StrokesAboveMaximum from the others.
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
            /// The expiry values are Int32 counts, but FirstUsageDate is a String, so date
            /// arithmetic needs parsing outside this class.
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
            /// These are two free-text String parameters; the digit belongs to the stored name.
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

            public ParameterAccessor<Double> WearLevel
            {
                get { return new ParameterAccessor<Double>(this, "WearLevel"); }
            }

            /// <summary>
            /// The release parameters are three Double values: a burst force, its duration, and a
            /// separate ReleaseForce. Each is stored under its own name, so changing the burst
            /// values leaves ReleaseForce as it was.
            /// </summary>
            public ParameterAccessor<Double> ReleaseBurstForce
            {
                get { return new ParameterAccessor<Double>(this, "ReleaseBurstForce"); }
            }

            public ParameterAccessor<Double> ReleaseBurstDuration
            {
                get { return new ParameterAccessor<Double>(this, "ReleaseBurstDuration"); }
            }

            public ParameterAccessor<Double> ReleaseForce
            {
                get { return new ParameterAccessor<Double>(this, "ReleaseForce"); }
            }

            /// <summary>
            /// Status is a bare Int32 with no enum attached here, so callers compare raw numbers.
            /// </summary>
            public ParameterAccessor<Int32> Status
            {
                get { return new ParameterAccessor<Int32>(this, "Status"); }
            }

            /// <summary>
            /// SupportsPlungerCalibration is a stored Boolean parameter. This class does not
            /// compute it from the interfaces it declares.
            /// </summary>
            public ParameterAccessor<Boolean> SupportsPlungerCalibration
            {
                get { return new ParameterAccessor<Boolean>(this, "SupportsPlungerCalibration"); }
            }

            /// <summary>
            /// SyringeType is a MachineObjectReference, so it links to another machine object
            /// instead of carrying that object's fields.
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
