/*
 * Presents one machine-object record as a linear drive and exposes its values as typed parameter
 * accessors, each keyed by a string name. A DriveX is made either by handing an existing
 * MachineObjectData to the internal constructor, which passes it straight to the base, or by
 * calling CreateUpdateObject on an existing DriveX. Every accessor property builds a new
 * ParameterAccessor over this same object, so all of them work on the record held by the base
 * class. None of them keeps any state of its own. The class reads no parameter itself and needs no
 * particular order of calls.
 */
using System;

using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {
    [ModelObject(ModelObjectType.MachineObject, "DriveXDescription")]
    public class DriveX : MachineObjectData, IPalDriveLinear {
        /// <summary>
        /// TypeName and the attribute argument above are two separate literals with the same text,
        /// so editing one leaves the other unchanged.
        /// </summary>
        public const string TypeName = "DriveXDescription";
        /// <summary>
        /// Being internal, this constructor cannot be called from outside this assembly. The record
        /// goes to the base constructor with no check here of its type name.
        /// </summary>
        internal DriveX(MachineObjectData dataObject) : base(dataObject) {}
        /// <summary>
        /// Hides the base method. The base builds the update object and ToModelObject turns it back
        /// into a DriveX, so callers get the typed accessors on the result rather than a bare
        /// MachineObjectData.
        /// </summary>
        public DriveX CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<DriveX>(); }
        /// <summary>
        /// Looks up the ModelObject attribute on this class only, because false excludes inherited
        /// attributes. The class carries the attribute once, so element zero exists and the as-cast
        /// matches the filtered type.
        /// </summary>
        private static ModelObjectAttribute Metadata { get { return (typeof(DriveX).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); } }
        /// <summary>
        /// Each getter allocates a new accessor on every read, bound to this object and a string
        /// key. The string is the only thing that tells these accessors apart, so renaming a
        /// property leaves its key as it is, while a changed string makes the accessor name a
        /// different parameter.
        /// </summary>
        public ParameterAccessor<Int32> DeviceWriteMapId { get { return new ParameterAccessor<Int32>(this, "DeviceWriteMapId"); } }
        public ParameterAccessor<Int32> DeviceError { get { return new ParameterAccessor<Int32>(this, "DeviceError"); } }
        public ParameterAccessor<Int32> DeviceState { get { return new ParameterAccessor<Int32>(this, "DeviceState"); } }
        public ParameterAccessor<Double> DynRedFactor { get { return new ParameterAccessor<Double>(this, "DynRedFactor"); } }
        /// <summary>
        /// Only IsCalibrated, IsHomed and CheckAxisLimit use Boolean in this class. The three
        /// device keys above use Int32 and all the rest use Double, and the type argument is the
        /// only place each key's value type is stated.
        /// </summary>
        public ParameterAccessor<Boolean> IsCalibrated { get { return new ParameterAccessor<Boolean>(this, "IsCalibrated"); } }
        public ParameterAccessor<Boolean> IsHomed { get { return new ParameterAccessor<Boolean>(this, "IsHomed"); } }
        public ParameterAccessor<Double> ActualPosition { get { return new ParameterAccessor<Double>(this, "ActualPosition"); } }
        public ParameterAccessor<Double> PositionErrorLimit { get { return new ParameterAccessor<Double>(this, "PositionErrorLimit"); } }
        public ParameterAccessor<Double> ReferencePosition { get { return new ParameterAccessor<Double>(this, "ReferencePosition"); } }
        public ParameterAccessor<Double> EncoderIndexPosition { get { return new ParameterAccessor<Double>(this, "EncoderIndexPosition"); } }
        public ParameterAccessor<Double> CollRetrDist { get { return new ParameterAccessor<Double>(this, "CollRetrDist"); } }
        public ParameterAccessor<Double> CollRetrVel { get { return new ParameterAccessor<Double>(this, "CollRetrVel"); } }
        public ParameterAccessor<Double> AxisLength { get { return new ParameterAccessor<Double>(this, "AxisLength"); } }
        public ParameterAccessor<Boolean> CheckAxisLimit { get { return new ParameterAccessor<Boolean>(this, "CheckAxisLimit"); } }
        public ParameterAccessor<Double> VelocityMax { get { return new ParameterAccessor<Double>(this, "VelocityMax"); } }
        public ParameterAccessor<Double> AccelerationMax { get { return new ParameterAccessor<Double>(this, "AccelerationMax"); } }
        public ParameterAccessor<Double> DecelerationMax { get { return new ParameterAccessor<Double>(this, "DecelerationMax"); } }
        public ParameterAccessor<Double> JerkMax { get { return new ParameterAccessor<Double>(this, "JerkMax"); } }
        public ParameterAccessor<Double> HomeDetCurr { get { return new ParameterAccessor<Double>(this, "HomeDetCurr"); } }
        public ParameterAccessor<Double> HomeSpd { get { return new ParameterAccessor<Double>(this, "HomeSpd"); } }
        public ParameterAccessor<Double> GearTransmissionRatio { get { return new ParameterAccessor<Double>(this, "GearTransmissionRatio"); } }
        /// <summary>
        /// Four conversion factors, one each for length, velocity, acceleration and jerk, all
        /// Double. No code in this class applies them to the position, velocity or limit keys.
        /// </summary>
        public ParameterAccessor<Double> LengthConversionFactor { get { return new ParameterAccessor<Double>(this, "LengthConversionFactor"); } }
        public ParameterAccessor<Double> VelocityConversionFactor { get { return new ParameterAccessor<Double>(this, "VelocityConversionFactor"); } }
        public ParameterAccessor<Double> AccelerationConversionFactor { get { return new ParameterAccessor<Double>(this, "AccelerationConversionFactor"); } }
        public ParameterAccessor<Double> JerkConversionFactor { get { return new ParameterAccessor<Double>(this, "JerkConversionFactor"); } }
        public ParameterAccessor<Double> IdxToEdgeTol { get { return new ParameterAccessor<Double>(this, "IdxToEdgeTol"); } }
        /// <summary>
        /// The upper and lower axis limits are separate Double keys, with RailLength declared
        /// between them. Nothing here checks that the lower limit stays below the upper one or that
        /// either lies within AxisLength.
        /// </summary>
        public ParameterAccessor<Double> UpperAxisLimit { get { return new ParameterAccessor<Double>(this, "UpperAxisLimit"); } }
        public ParameterAccessor<Double> RailLength { get { return new ParameterAccessor<Double>(this, "RailLength"); } }
        /// <summary>
        /// The last of the 29 accessors. Adding a parameter takes only another getter of the same
        /// shape, with a key string and a type argument that match the stored value.
        /// </summary>
        public ParameterAccessor<Double> LowerAxisLimit { get { return new ParameterAccessor<Double>(this, "LowerAxisLimit"); } }
    }
}
