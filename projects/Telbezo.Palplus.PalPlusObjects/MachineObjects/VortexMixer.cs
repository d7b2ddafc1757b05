/*
 * Presents a vortex-mixer machine object through typed accessors for device status, calibration
 * and homing flags, position, motion conversion factors, MaxIndex and a single vial-type
 * reference. Every getter builds a fresh accessor from this instance and a literal key. The class
 * implements only IObstacle. It is constructed internally from a MachineObjectData, and
 * CreateUpdateObject returns the base update object as a VortexMixer.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;
    using MachineObjectsResources = Telbezo.Palplus.PalPlusObjects.Resources.MachineObjectsResources;
    using GlobalMethodsMachineObjectsResources = Telbezo.Palplus.PalPlusObjects.Resources.GlobalMethodsMachineObjectsResources;

    /// <summary>
    /// The const TypeName serves as the attribute argument, which must be a compile-time constant.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, VortexMixer.TypeName)]
    public class VortexMixer : MachineObjectData, IObstacle
    {
        public const string TypeName = "VortexMixerDescription";

        internal VortexMixer(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Declared with new, so the VortexMixer-typed result is returned only when the call is
        /// made through a VortexMixer reference.
        /// </summary>
        public new VortexMixer CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<VortexMixer>();
        }

        /// <summary>
        /// Reflects on this class alone, without inheritance, and returns the first
        /// ModelObjectAttribute, which the attribute above the class provides.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get { return (typeof(VortexMixer).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }

        /// <summary>
        /// The device status keys are plain int values, the same key names Agitator uses; nothing
        /// in this class decodes them.
        /// </summary>
        public ParameterAccessor<int> DeviceWriteMapId
        {
            get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
        }

        public ParameterAccessor<int> DeviceError
        {
            get { return new ParameterAccessor<int>(this, "DeviceError"); }
        }

        public ParameterAccessor<int> DeviceState
        {
            get { return new ParameterAccessor<int>(this, "DeviceState"); }
        }

        public ParameterAccessor<double> DynRedFactor
        {
            get { return new ParameterAccessor<double>(this, "DynRedFactor"); }
        }

        /// <summary>
        /// IsCalibrated and IsHomed are separate flags; nothing in this class sets or checks one
        /// based on the other.
        /// </summary>
        public ParameterAccessor<bool> IsCalibrated
        {
            get { return new ParameterAccessor<bool>(this, "IsCalibrated"); }
        }

        public ParameterAccessor<bool> IsHomed
        {
            get { return new ParameterAccessor<bool>(this, "IsHomed"); }
        }

        public ParameterAccessor<double> ActualPosition
        {
            get { return new ParameterAccessor<double>(this, "ActualPosition"); }
        }

        public ParameterAccessor<double> HomeSpd
        {
            get { return new ParameterAccessor<double>(this, "HomeSpd"); }
        }

        public ParameterAccessor<double> GearTransmissionRatio
        {
            get { return new ParameterAccessor<double>(this, "GearTransmissionRatio"); }
        }

        /// <summary>
        /// The conversion factors are stored values only; no conversion is applied in this class.
        /// </summary>
        public ParameterAccessor<double> LengthConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "LengthConversionFactor"); }
        }

        public ParameterAccessor<double> VelocityConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "VelocityConversionFactor"); }
        }

        public ParameterAccessor<double> AccelerationConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "AccelerationConversionFactor"); }
        }

        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }

        /// <summary>
        /// There is a single PosVialType key, unlike the per-position Pos1VialType to Pos6VialType
        /// on Agitator, and it does not vary with MaxIndex.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> PosVialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "PosVialType"); }
        }
    }
}
