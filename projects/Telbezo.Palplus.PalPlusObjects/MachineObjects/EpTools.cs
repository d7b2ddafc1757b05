/*
 * Four typed wrapper classes over generic machine-object data, one per tool description, each
 * registered under a type-name string through the ModelObject attribute. Each class is built from
 * an existing MachineObjectData by passing it to the base constructor, and it exposes the tool's
 * settings as properties. Each property read creates a fresh ParameterAccessor that pairs this
 * object with a parameter-name literal. The three gas classes share the IToolGas interface and
 * nearly the same parameter set; only ToolGas2500 adds one entry. ToolSPME implements IToolFiber
 * and swaps the syringe-oriented entries for fiber and phase parameters. CreateUpdateObject
 * re-wraps the base copy as the same concrete class, so edits keep typed access.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// The attribute ties this class to the MachineObject category and to the TypeName string. The
    /// second argument must be a compile-time constant, which is why TypeName is declared const
    /// rather than static readonly.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, ToolGas1000.TypeName)]
    public class ToolGas1000 : MachineObjectData, IToolGas
    {
        /// <summary>
        /// The string registered by the attribute above. Changing it changes the name this class is
        /// registered under, not only a label.
        /// </summary>
        public const string TypeName = "ToolGas1000Description";

        /// <summary>
        /// Internal, so only code in this assembly can create the wrapper. It takes an existing
        /// data object and hands it to the base constructor instead of building its parameters
        /// itself.
        /// </summary>
        internal ToolGas1000(MachineObjectData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Declared with new, so it hides the base method rather than overriding it. A caller
        /// holding the object through a MachineObjectData reference gets the untyped base result,
        /// not this one.
        /// </summary>
        public new ToolGas1000 CreateUpdateObject()
        {
            // Order matters here: the base builds the update copy first, then ToModelObject
            // converts that copy to this class so callers keep the typed parameter properties.
            return base.CreateUpdateObject().ToModelObject<ToolGas1000>();
        }

        /// <summary>
        /// Reads the class's own attribute through reflection on every access; nothing is cached.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // The false argument limits the lookup to attributes declared directly on this type.
            // The array's first element is the one declared above, and the as cast returns it
            // typed, or null if the cast fails.
            get { return typeof(ToolGas1000).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        #region "Parameters"

        /// <summary>
        /// Every getter in this region builds a new accessor on each read and keeps no field. The
        /// string literal is the only link to the stored parameter, so renaming the property leaves
        /// the stored name unchanged, and a typo in the literal compiles without error.
        /// </summary>
        public ParameterAccessor<Vector> CalibrationLeftHead { get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); } }
        public ParameterAccessor<Vector> CalibrationRightHead { get { return new ParameterAccessor<Vector>(this, "CalibrationRightHead"); } }
        /// <summary>
        /// The reference-point IDs are stored as plain Int32 values, one per head, next to the
        /// matching calibration vectors above.
        /// </summary>
        public ParameterAccessor<System.Int32> ReferencePointIdLeftHead { get { return new ParameterAccessor<System.Int32>(this, "ReferencePointIdLeftHead"); } }
        public ParameterAccessor<System.Int32> ReferencePointIdRightHead { get { return new ParameterAccessor<System.Int32>(this, "ReferencePointIdRightHead"); } }
        /// <summary>
        /// Location and DisplayLocation are two separate string parameters. Nothing in this class
        /// derives one from the other.
        /// </summary>
        public ParameterAccessor<System.String> Location { get { return new ParameterAccessor<System.String>(this, "Location"); } }
        public ParameterAccessor<System.String> DisplayLocation { get { return new ParameterAccessor<System.String>(this, "DisplayLocation"); } }
        /// <summary>
        /// Length, MountingPlateThickness, Volume, NeedleLength and ScaleLength are all stored as
        /// Double. This class applies no unit conversion and no range check.
        /// </summary>
        public ParameterAccessor<System.Double> Length { get { return new ParameterAccessor<System.Double>(this, "Length"); } }
        public ParameterAccessor<System.Double> MountingPlateThickness { get { return new ParameterAccessor<System.Double>(this, "MountingPlateThickness"); } }
        /// <summary>
        /// These are stored as plain Int32 values. This class does not resolve ToolMapId to any
        /// other object.
        /// </summary>
        public ParameterAccessor<System.Int32> ToolMapId { get { return new ParameterAccessor<System.Int32>(this, "ToolMapId"); } }
        public ParameterAccessor<System.Int32> CouplingCount { get { return new ParameterAccessor<System.Int32>(this, "CouplingCount"); } }
        public ParameterAccessor<System.String> ReservedParkSlot { get { return new ParameterAccessor<System.String>(this, "ReservedParkSlot"); } }
        public ParameterAccessor<System.Double> Volume { get { return new ParameterAccessor<System.Double>(this, "Volume"); } }
        public ParameterAccessor<System.String> Gauge { get { return new ParameterAccessor<System.String>(this, "Gauge"); } }
        public ParameterAccessor<System.Double> NeedleLength { get { return new ParameterAccessor<System.Double>(this, "NeedleLength"); } }
        public ParameterAccessor<System.String> PointStyle { get { return new ParameterAccessor<System.String>(this, "PointStyle"); } }
        public ParameterAccessor<System.Double> ScaleLength { get { return new ParameterAccessor<System.Double>(this, "ScaleLength"); } }
        public ParameterAccessor<System.Int32> NeedleGuideType { get { return new ParameterAccessor<System.Int32>(this, "NeedleGuideType"); } }
        public ParameterAccessor<System.String> ProductNumber { get { return new ParameterAccessor<System.String>(this, "ProductNumber"); } }
        /// <summary>
        /// Stored as a plain Int32. The meaning of each value is defined outside this class, which
        /// neither declares nor checks a range.
        /// </summary>
        public ParameterAccessor<System.Int32> SyringeStatus { get { return new ParameterAccessor<System.Int32>(this, "SyringeStatus"); } }
        public ParameterAccessor<System.String> PlungerTip { get { return new ParameterAccessor<System.String>(this, "PlungerTip"); } }
        public ParameterAccessor<System.Int32> BodyType { get { return new ParameterAccessor<System.Int32>(this, "BodyType"); } }
        /// <summary>
        /// StrokesCount, MaximumStrokesCount, RemainingStrokes and StrokesAboveMaximum are four
        /// independent parameters. This class does not compute any of them from the others, so
        /// setting one leaves the rest unchanged here.
        /// </summary>
        public ParameterAccessor<System.Int32> StrokesCount { get { return new ParameterAccessor<System.Int32>(this, "StrokesCount"); } }
        public ParameterAccessor<System.Int32> MaximumStrokesCount { get { return new ParameterAccessor<System.Int32>(this, "MaximumStrokesCount"); } }
        public ParameterAccessor<System.Int32> RemainingStrokes { get { return new ParameterAccessor<System.Int32>(this, "RemainingStrokes"); } }
        public ParameterAccessor<System.Int32> StrokesAboveMaximum { get { return new ParameterAccessor<System.Int32>(this, "StrokesAboveMaximum"); } }
        /// <summary>
        /// The expiry figures ExpiryDuration, DaysTillExpiry and ExpiredDays are separate Int32
        /// parameters, with no date arithmetic done in this class.
        /// </summary>
        public ParameterAccessor<System.Int32> ExpiryDuration { get { return new ParameterAccessor<System.Int32>(this, "ExpiryDuration"); } }
        public ParameterAccessor<System.Int32> DaysTillExpiry { get { return new ParameterAccessor<System.Int32>(this, "DaysTillExpiry"); } }
        public ParameterAccessor<System.Int32> ExpiredDays { get { return new ParameterAccessor<System.Int32>(this, "ExpiredDays"); } }
        /// <summary>
        /// The date is held as a String, not a DateTime, so its format and parsing are left to
        /// whoever reads or writes it.
        /// </summary>
        public ParameterAccessor<System.String> FirstUsageDate { get { return new ParameterAccessor<System.String>(this, "FirstUsageDate"); } }
        public ParameterAccessor<System.String> UserDescription1 { get { return new ParameterAccessor<System.String>(this, "UserDescription1"); } }
        public ParameterAccessor<System.String> UserDescription2 { get { return new ParameterAccessor<System.String>(this, "UserDescription2"); } }
        /// <summary>
        /// Boolean flag, exposed the same way as the numeric parameters through a freshly created
        /// accessor.
        /// </summary>
        public ParameterAccessor<System.Boolean> IsNeedleExchangeable { get { return new ParameterAccessor<System.Boolean>(this, "IsNeedleExchangeable"); } }
        public ParameterAccessor<System.Double> WearLevel { get { return new ParameterAccessor<System.Double>(this, "WearLevel"); } }
        public ParameterAccessor<System.Boolean> EmptySyringeOnReset { get { return new ParameterAccessor<System.Boolean>(this, "EmptySyringeOnReset"); } }
        /// <summary>
        /// Unlike the other parameters, this one holds a MachineObjectReference, which points to
        /// another machine object rather than holding a primitive value.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> SyringeType { get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); } }
        public ParameterAccessor<System.Double> InstrumentLength { get { return new ParameterAccessor<System.Double>(this, "InstrumentLength"); } }
        #endregion
    }

    /// <summary>
    /// Registered under its own TypeName. Its parameter list matches ToolGas1000 except for the
    /// extra SpdeMode entry at the end of the region.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, ToolGas2500.TypeName)]
    public class ToolGas2500 : MachineObjectData, IToolGas
    {
        /// <summary>
        /// Must differ from the other TypeName constants so the attribute registers this class
        /// under a separate name.
        /// </summary>
        public const string TypeName = "ToolGas2500Description";

        /// <summary>
        /// Same wrapping pattern as the other classes. The data object is handed to the base
        /// constructor unchanged.
        /// </summary>
        internal ToolGas2500(MachineObjectData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Hides the base method with new. The typed result exists only when the call is made
        /// through a ToolGas2500 reference.
        /// </summary>
        public new ToolGas2500 CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<ToolGas2500>();
        }

        /// <summary>
        /// Reflection lookup of this class's own attribute, repeated on every access.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get { return typeof(ToolGas2500).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        #region "Parameters"

        /// <summary>
        /// Same accessor pattern as ToolGas1000. Each literal must keep the same spelling as in the
        /// sibling classes if code reads these tools through IToolGas by parameter name.
        /// </summary>
        public ParameterAccessor<Vector> CalibrationLeftHead { get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); } }
        public ParameterAccessor<Vector> CalibrationRightHead { get { return new ParameterAccessor<Vector>(this, "CalibrationRightHead"); } }
        public ParameterAccessor<System.Int32> ReferencePointIdLeftHead { get { return new ParameterAccessor<System.Int32>(this, "ReferencePointIdLeftHead"); } }
        public ParameterAccessor<System.Int32> ReferencePointIdRightHead { get { return new ParameterAccessor<System.Int32>(this, "ReferencePointIdRightHead"); } }
        public ParameterAccessor<System.String> Location { get { return new ParameterAccessor<System.String>(this, "Location"); } }
        public ParameterAccessor<System.String> DisplayLocation { get { return new ParameterAccessor<System.String>(this, "DisplayLocation"); } }
        public ParameterAccessor<System.Double> Length { get { return new ParameterAccessor<System.Double>(this, "Length"); } }
        public ParameterAccessor<System.Double> MountingPlateThickness { get { return new ParameterAccessor<System.Double>(this, "MountingPlateThickness"); } }
        public ParameterAccessor<System.Int32> ToolMapId { get { return new ParameterAccessor<System.Int32>(this, "ToolMapId"); } }
        public ParameterAccessor<System.Int32> CouplingCount { get { return new ParameterAccessor<System.Int32>(this, "CouplingCount"); } }
        public ParameterAccessor<System.String> ReservedParkSlot { get { return new ParameterAccessor<System.String>(this, "ReservedParkSlot"); } }
        public ParameterAccessor<System.Double> Volume { get { return new ParameterAccessor<System.Double>(this, "Volume"); } }
        public ParameterAccessor<System.String> Gauge { get { return new ParameterAccessor<System.String>(this, "Gauge"); } }
        public ParameterAccessor<System.Double> NeedleLength { get { return new ParameterAccessor<System.Double>(this, "NeedleLength"); } }
        public ParameterAccessor<System.String> PointStyle { get { return new ParameterAccessor<System.String>(this, "PointStyle"); } }
        public ParameterAccessor<System.Double> ScaleLength { get { return new ParameterAccessor<System.Double>(this, "ScaleLength"); } }
        public ParameterAccessor<System.Int32> NeedleGuideType { get { return new ParameterAccessor<System.Int32>(this, "NeedleGuideType"); } }
        public ParameterAccessor<System.String> ProductNumber { get { return new ParameterAccessor<System.String>(this, "ProductNumber"); } }
        public ParameterAccessor<System.Int32> SyringeStatus { get { return new ParameterAccessor<System.Int32>(this, "SyringeStatus"); } }
        public ParameterAccessor<System.String> PlungerTip { get { return new ParameterAccessor<System.String>(this, "PlungerTip"); } }
        public ParameterAccessor<System.Int32> BodyType { get { return new ParameterAccessor<System.Int32>(this, "BodyType"); } }
        public ParameterAccessor<System.Int32> StrokesCount { get { return new ParameterAccessor<System.Int32>(this, "StrokesCount"); } }
        public ParameterAccessor<System.Int32> MaximumStrokesCount { get { return new ParameterAccessor<System.Int32>(this, "MaximumStrokesCount"); } }
        public ParameterAccessor<System.Int32> RemainingStrokes { get { return new ParameterAccessor<System.Int32>(this, "RemainingStrokes"); } }
        public ParameterAccessor<System.Int32> StrokesAboveMaximum { get { return new ParameterAccessor<System.Int32>(this, "StrokesAboveMaximum"); } }
        public ParameterAccessor<System.Int32> ExpiryDuration { get { return new ParameterAccessor<System.Int32>(this, "ExpiryDuration"); } }
        public ParameterAccessor<System.Int32> DaysTillExpiry { get { return new ParameterAccessor<System.Int32>(this, "DaysTillExpiry"); } }
        public ParameterAccessor<System.Int32> ExpiredDays { get { return new ParameterAccessor<System.Int32>(this, "ExpiredDays"); } }
        public ParameterAccessor<System.String> FirstUsageDate { get { return new ParameterAccessor<System.String>(this, "FirstUsageDate"); } }
        public ParameterAccessor<System.String> UserDescription1 { get { return new ParameterAccessor<System.String>(this, "UserDescription1"); } }
        public ParameterAccessor<System.String> UserDescription2 { get { return new ParameterAccessor<System.String>(this, "UserDescription2"); } }
        public ParameterAccessor<System.Boolean> IsNeedleExchangeable { get { return new ParameterAccessor<System.Boolean>(this, "IsNeedleExchangeable"); } }
        public ParameterAccessor<System.Double> WearLevel { get { return new ParameterAccessor<System.Double>(this, "WearLevel"); } }
        public ParameterAccessor<System.Boolean> EmptySyringeOnReset { get { return new ParameterAccessor<System.Boolean>(this, "EmptySyringeOnReset"); } }
        public ParameterAccessor<MachineObjectReference> SyringeType { get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); } }
        public ParameterAccessor<System.Double> InstrumentLength { get { return new ParameterAccessor<System.Double>(this, "InstrumentLength"); } }
        /// <summary>
        /// The only parameter in this class that ToolGas1000 and ToolGas5000 lack. Stored as Int32,
        /// with no range defined here.
        /// </summary>
        public ParameterAccessor<System.Int32> SpdeMode { get { return new ParameterAccessor<System.Int32>(this, "SpdeMode"); } }
        #endregion
    }

    /// <summary>
    /// Third IToolGas implementation. Its parameter region repeats ToolGas1000's list entry for
    /// entry.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, ToolGas5000.TypeName)]
    public class ToolGas5000 : MachineObjectData, IToolGas
    {
        /// <summary>
        /// Registered name for this class. Like the others, it must stay a const to be usable in
        /// the attribute above.
        /// </summary>
        public const string TypeName = "ToolGas5000Description";

        /// <summary>
        /// Internal wrapper constructor that delegates all state to the base data object.
        /// </summary>
        internal ToolGas5000(MachineObjectData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// The base copy is converted to ToolGas5000 so the update object keeps this class's typed
        /// parameter properties.
        /// </summary>
        public new ToolGas5000 CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<ToolGas5000>();
        }

        /// <summary>
        /// Reads the ModelObject attribute from this exact type. Inherited attributes are excluded
        /// by the false flag.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get { return typeof(ToolGas5000).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        #region "Parameters"

        /// <summary>
        /// Same accessor pattern: each read creates a new accessor bound to this instance and to
        /// the literal name.
        /// </summary>
        public ParameterAccessor<Vector> CalibrationLeftHead { get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); } }
        public ParameterAccessor<Vector> CalibrationRightHead { get { return new ParameterAccessor<Vector>(this, "CalibrationRightHead"); } }
        public ParameterAccessor<System.Int32> ReferencePointIdLeftHead { get { return new ParameterAccessor<System.Int32>(this, "ReferencePointIdLeftHead"); } }
        public ParameterAccessor<System.Int32> ReferencePointIdRightHead { get { return new ParameterAccessor<System.Int32>(this, "ReferencePointIdRightHead"); } }
        public ParameterAccessor<System.String> Location { get { return new ParameterAccessor<System.String>(this, "Location"); } }
        public ParameterAccessor<System.String> DisplayLocation { get { return new ParameterAccessor<System.String>(this, "DisplayLocation"); } }
        public ParameterAccessor<System.Double> Length { get { return new ParameterAccessor<System.Double>(this, "Length"); } }
        public ParameterAccessor<System.Double> MountingPlateThickness { get { return new ParameterAccessor<System.Double>(this, "MountingPlateThickness"); } }
        public ParameterAccessor<System.Int32> ToolMapId { get { return new ParameterAccessor<System.Int32>(this, "ToolMapId"); } }
        public ParameterAccessor<System.Int32> CouplingCount { get { return new ParameterAccessor<System.Int32>(this, "CouplingCount"); } }
        public ParameterAccessor<System.String> ReservedParkSlot { get { return new ParameterAccessor<System.String>(this, "ReservedParkSlot"); } }
        public ParameterAccessor<System.Double> Volume { get { return new ParameterAccessor<System.Double>(this, "Volume"); } }
        public ParameterAccessor<System.String> Gauge { get { return new ParameterAccessor<System.String>(this, "Gauge"); } }
        public ParameterAccessor<System.Double> NeedleLength { get { return new ParameterAccessor<System.Double>(this, "NeedleLength"); } }
        public ParameterAccessor<System.String> PointStyle { get { return new ParameterAccessor<System.String>(this, "PointStyle"); } }
        public ParameterAccessor<System.Double> ScaleLength { get { return new ParameterAccessor<System.Double>(this, "ScaleLength"); } }
        public ParameterAccessor<System.Int32> NeedleGuideType { get { return new ParameterAccessor<System.Int32>(this, "NeedleGuideType"); } }
        public ParameterAccessor<System.String> ProductNumber { get { return new ParameterAccessor<System.String>(this, "ProductNumber"); } }
        public ParameterAccessor<System.Int32> SyringeStatus { get { return new ParameterAccessor<System.Int32>(this, "SyringeStatus"); } }
        public ParameterAccessor<System.String> PlungerTip { get { return new ParameterAccessor<System.String>(this, "PlungerTip"); } }
        public ParameterAccessor<System.Int32> BodyType { get { return new ParameterAccessor<System.Int32>(this, "BodyType"); } }
        public ParameterAccessor<System.Int32> StrokesCount { get { return new ParameterAccessor<System.Int32>(this, "StrokesCount"); } }
        public ParameterAccessor<System.Int32> MaximumStrokesCount { get { return new ParameterAccessor<System.Int32>(this, "MaximumStrokesCount"); } }
        public ParameterAccessor<System.Int32> RemainingStrokes { get { return new ParameterAccessor<System.Int32>(this, "RemainingStrokes"); } }
        public ParameterAccessor<System.Int32> StrokesAboveMaximum { get { return new ParameterAccessor<System.Int32>(this, "StrokesAboveMaximum"); } }
        public ParameterAccessor<System.Int32> ExpiryDuration { get { return new ParameterAccessor<System.Int32>(this, "ExpiryDuration"); } }
        public ParameterAccessor<System.Int32> DaysTillExpiry { get { return new ParameterAccessor<System.Int32>(this, "DaysTillExpiry"); } }
        public ParameterAccessor<System.Int32> ExpiredDays { get { return new ParameterAccessor<System.Int32>(this, "ExpiredDays"); } }
        public ParameterAccessor<System.String> FirstUsageDate { get { return new ParameterAccessor<System.String>(this, "FirstUsageDate"); } }
        public ParameterAccessor<System.String> UserDescription1 { get { return new ParameterAccessor<System.String>(this, "UserDescription1"); } }
        public ParameterAccessor<System.String> UserDescription2 { get { return new ParameterAccessor<System.String>(this, "UserDescription2"); } }
        public ParameterAccessor<System.Boolean> IsNeedleExchangeable { get { return new ParameterAccessor<System.Boolean>(this, "IsNeedleExchangeable"); } }
        public ParameterAccessor<System.Double> WearLevel { get { return new ParameterAccessor<System.Double>(this, "WearLevel"); } }
        public ParameterAccessor<System.Boolean> EmptySyringeOnReset { get { return new ParameterAccessor<System.Boolean>(this, "EmptySyringeOnReset"); } }
        /// <summary>
        /// A reference to another machine object rather than a value, shared in form with the other
        /// gas classes and ToolSPME.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> SyringeType { get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); } }
        public ParameterAccessor<System.Double> InstrumentLength { get { return new ParameterAccessor<System.Double>(this, "InstrumentLength"); } }
        #endregion
    }


    /// <summary>
    /// Implements IToolFiber rather than IToolGas. It keeps the shared calibration, location and
    /// stroke entries but drops Volume, NeedleLength and the syringe-status entries in favour of
    /// fiber, phase and temperature parameters.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, ToolSPME.TypeName)]
    public class ToolSPME : MachineObjectData, IToolFiber
    {
        /// <summary>
        /// Registered name for the fiber tool, used by the attribute above.
        /// </summary>
        public const string TypeName = "ToolSPMEDescription";

        /// <summary>
        /// Internal constructor that wraps existing data through the base constructor, as the gas
        /// classes do.
        /// </summary>
        internal ToolSPME(MachineObjectData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Hides the base method so that an update started from a ToolSPME reference comes back as
        /// a ToolSPME.
        /// </summary>
        public new ToolSPME CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<ToolSPME>();
        }

        private static ModelObjectAttribute Metadata
        {
            // Takes the first attribute of the requested type declared directly on ToolSPME and
            // casts it with as.
            get { return typeof(ToolSPME).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        #region "Parameters"

        /// <summary>
        /// The first eleven parameters repeat the gas classes' leading entries with the same names
        /// and types.
        /// </summary>
        public ParameterAccessor<Vector> CalibrationLeftHead { get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); } }
        public ParameterAccessor<Vector> CalibrationRightHead { get { return new ParameterAccessor<Vector>(this, "CalibrationRightHead"); } }
        public ParameterAccessor<System.Int32> ReferencePointIdLeftHead { get { return new ParameterAccessor<System.Int32>(this, "ReferencePointIdLeftHead"); } }
        public ParameterAccessor<System.Int32> ReferencePointIdRightHead { get { return new ParameterAccessor<System.Int32>(this, "ReferencePointIdRightHead"); } }
        public ParameterAccessor<System.String> Location { get { return new ParameterAccessor<System.String>(this, "Location"); } }
        public ParameterAccessor<System.String> DisplayLocation { get { return new ParameterAccessor<System.String>(this, "DisplayLocation"); } }
        public ParameterAccessor<System.Double> Length { get { return new ParameterAccessor<System.Double>(this, "Length"); } }
        public ParameterAccessor<System.Double> MountingPlateThickness { get { return new ParameterAccessor<System.Double>(this, "MountingPlateThickness"); } }
        public ParameterAccessor<System.Int32> ToolMapId { get { return new ParameterAccessor<System.Int32>(this, "ToolMapId"); } }
        public ParameterAccessor<System.Int32> CouplingCount { get { return new ParameterAccessor<System.Int32>(this, "CouplingCount"); } }
        public ParameterAccessor<System.String> ReservedParkSlot { get { return new ParameterAccessor<System.String>(this, "ReservedParkSlot"); } }
        /// <summary>
        /// Double parameters with no unit handling or bounds in this class.
        /// </summary>
        public ParameterAccessor<System.Double> NeedlePenetrationDepth { get { return new ParameterAccessor<System.Double>(this, "NeedlePenetrationDepth"); } }
        /// <summary>
        /// The alignment value is stored per head, following the left/right pattern of the
        /// calibration vectors above.
        /// </summary>
        public ParameterAccessor<System.Double> FiberAlignmentLeftHead { get { return new ParameterAccessor<System.Double>(this, "FiberAlignmentLeftHead"); } }
        public ParameterAccessor<System.Double> FiberAlignmentRightHead { get { return new ParameterAccessor<System.Double>(this, "FiberAlignmentRightHead"); } }
        public ParameterAccessor<System.Double> StandbyPositionOffset { get { return new ParameterAccessor<System.Double>(this, "StandbyPositionOffset"); } }
        /// <summary>
        /// PhaseLength sits next to the obsolete FiberLength. Both remain separate accessors with
        /// different literals, so they read different parameters.
        /// </summary>
        public ParameterAccessor<System.Double> PhaseLength { get { return new ParameterAccessor<System.Double>(this, "PhaseLength"); } }
        /// <summary>
        /// Obsolete without a message, so callers get a compiler warning but the accessor still
        /// works and reads "FiberLength".
        /// </summary>
        [Obsolete]
        public ParameterAccessor<System.Double> FiberLength { get { return new ParameterAccessor<System.Double>(this, "FiberLength"); } }
        public ParameterAccessor<System.Int32> NeedleGuideType { get { return new ParameterAccessor<System.Int32>(this, "NeedleGuideType"); } }
        public ParameterAccessor<System.String> ProductNumber { get { return new ParameterAccessor<System.String>(this, "ProductNumber"); } }
        public ParameterAccessor<System.Boolean> IsNeedleExchangeable { get { return new ParameterAccessor<System.Boolean>(this, "IsNeedleExchangeable"); } }
        /// <summary>
        /// Takes the place of SyringeStatus from the gas classes under a different parameter name.
        /// Code shared across tool kinds cannot read both through one literal.
        /// </summary>
        public ParameterAccessor<System.Int32> SpmeStatus { get { return new ParameterAccessor<System.Int32>(this, "SpmeStatus"); } }
        public ParameterAccessor<System.Int32> StrokesCount { get { return new ParameterAccessor<System.Int32>(this, "StrokesCount"); } }
        public ParameterAccessor<System.Int32> MaximumStrokesCount { get { return new ParameterAccessor<System.Int32>(this, "MaximumStrokesCount"); } }
        public ParameterAccessor<System.Int32> RemainingStrokes { get { return new ParameterAccessor<System.Int32>(this, "RemainingStrokes"); } }
        public ParameterAccessor<System.Int32> StrokesAboveMaximum { get { return new ParameterAccessor<System.Int32>(this, "StrokesAboveMaximum"); } }
        public ParameterAccessor<System.Int32> ExpiryDuration { get { return new ParameterAccessor<System.Int32>(this, "ExpiryDuration"); } }
        public ParameterAccessor<System.Int32> DaysTillExpiry { get { return new ParameterAccessor<System.Int32>(this, "DaysTillExpiry"); } }
        public ParameterAccessor<System.Int32> ExpiredDays { get { return new ParameterAccessor<System.Int32>(this, "ExpiredDays"); } }
        public ParameterAccessor<System.String> FirstUsageDate { get { return new ParameterAccessor<System.String>(this, "FirstUsageDate"); } }
        public ParameterAccessor<System.String> Gauge { get { return new ParameterAccessor<System.String>(this, "Gauge"); } }
        /// <summary>
        /// Three phase layers, each with a String name and a Double thickness, stored as six
        /// independent parameters.
        /// </summary>
        public ParameterAccessor<System.String> InnerPhase { get { return new ParameterAccessor<System.String>(this, "InnerPhase"); } }
        public ParameterAccessor<System.Double> InnerPhaseThickness { get { return new ParameterAccessor<System.Double>(this, "InnerPhaseThickness"); } }
        public ParameterAccessor<System.String> MiddlePhase { get { return new ParameterAccessor<System.String>(this, "MiddlePhase"); } }
        public ParameterAccessor<System.Double> MiddlePhaseThickness { get { return new ParameterAccessor<System.Double>(this, "MiddlePhaseThickness"); } }
        public ParameterAccessor<System.String> OuterPhase { get { return new ParameterAccessor<System.String>(this, "OuterPhase"); } }
        public ParameterAccessor<System.Double> OuterPhaseThickness { get { return new ParameterAccessor<System.Double>(this, "OuterPhaseThickness"); } }
        /// <summary>
        /// The temperature bounds are two separate Doubles. This class does not check that
        /// CondTempMin is at most CondTempMax.
        /// </summary>
        public ParameterAccessor<System.Double> CondTempMin { get { return new ParameterAccessor<System.Double>(this, "CondTempMin"); } }
        public ParameterAccessor<System.Double> CondTempMax { get { return new ParameterAccessor<System.Double>(this, "CondTempMax"); } }
        /// <summary>
        /// Boolean flag stored next to the temperature bounds. This class does not compare any
        /// temperature against CondTempMax to set it.
        /// </summary>
        public ParameterAccessor<System.Boolean> TempAboveMax { get { return new ParameterAccessor<System.Boolean>(this, "TempAboveMax"); } }
        public ParameterAccessor<System.String> UserDescription1 { get { return new ParameterAccessor<System.String>(this, "UserDescription1"); } }
        public ParameterAccessor<System.String> UserDescription2 { get { return new ParameterAccessor<System.String>(this, "UserDescription2"); } }
        public ParameterAccessor<System.Double> WearLevel { get { return new ParameterAccessor<System.Double>(this, "WearLevel"); } }
        /// <summary>
        /// Stored as its own parameter. This class does not add up the inner, middle and outer
        /// thicknesses, so the sum and the stored total can differ unless something else keeps them
        /// in step.
        /// </summary>
        public ParameterAccessor<System.Double> TotalPhaseThickness { get { return new ParameterAccessor<System.Double>(this, "TotalPhaseThickness"); } }
        public ParameterAccessor<System.String> SurfaceAcronyms { get { return new ParameterAccessor<System.String>(this, "SurfaceAcronyms"); } }
        /// <summary>
        /// Same MachineObjectReference parameter as in the gas classes, pointing at another machine
        /// object.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> SyringeType { get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); } }
        public ParameterAccessor<System.Double> InstrumentLength { get { return new ParameterAccessor<System.Double>(this, "InstrumentLength"); } }
        /// <summary>
        /// Stored as Int32. The allowed values are not defined in this class.
        /// </summary>
        public ParameterAccessor<System.Int32> FiberExposureDirection { get { return new ParameterAccessor<System.Int32>(this, "FiberExposureDirection"); } }
        public ParameterAccessor<System.Boolean> NeedsFiberProtection { get { return new ParameterAccessor<System.Boolean>(this, "NeedsFiberProtection"); } }
        public ParameterAccessor<System.Boolean> NeedsFiberAlignment { get { return new ParameterAccessor<System.Boolean>(this, "NeedsFiberAlignment"); } }
        /// <summary>
        /// The final parameter, stored as a Double with no limit enforced by this class.
        /// </summary>
        public ParameterAccessor<System.Double> MaxPlungerStrokeLength { get { return new ParameterAccessor<System.Double>(this, "MaxPlungerStrokeLength"); } }
        #endregion
    }
}
