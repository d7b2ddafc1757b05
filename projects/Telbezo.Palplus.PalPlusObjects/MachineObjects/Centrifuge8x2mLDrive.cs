/*
 * Presents a drive object as a typed view over MachineObjectData. Nineteen parameter accessors
 * cover the write-map id, error and state values, calibration and homing flags, position and speed
 * readings, motion limits for velocity, acceleration, deceleration and jerk, unit conversion
 * factors, a gear ratio and a reference position. The class holds no fields, builds each accessor
 * on demand against this instance, and converts base update copies back into this type.
 */
using System.Linq;
using System.Xml.Serialization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Implements IPalBusObject like the board classes and exposes the same three device parameters
    /// they do.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class Centrifuge8x2mLDrive : MachineObjectData, ICalibratableDrive, IPalDriveRotative, IPalDrive, IAxis, IPalBusObject, IComposite
    {
        public const string TypeName = "Centrifuge8x2mLDriveDescription";

        #region Internal instantiation

        internal Centrifuge8x2mLDrive(MachineObjectData dataObject)
            : base(dataObject)
        { }

        #endregion

        #region Public API

        /// <summary>
        /// Creates an object of type Centrifuge8x2mLDrive from the base type MachineObjectData. If the conversion is not supported,
        /// an exception is thrown.
        /// </summary>
        public Centrifuge8x2mLDrive CreateUpdateObject()
        {
            // Hides the base method, so only a Centrifuge8x2mLDrive reference gets the typed
            // result; conversion failures come from ToModelObject.
            return base.CreateUpdateObject().ToModelObject<Centrifuge8x2mLDrive>();
        }

        #endregion

        #region Metadata

        private static ModelObjectAttribute Metadata
        {
            // Reflection with inherit false on every read; a missing attribute makes index [0]
            // throw.
            get { return typeof(Centrifuge8x2mLDrive).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        #endregion

        #region Parameters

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
        /// Calibration and homing are separate bool parameters, so as far as this class is
        /// concerned one can be true while the other is false.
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

        /// <summary>
        /// The four limits are independent doubles; this class applies no check between them, such
        /// as deceleration against acceleration.
        /// </summary>
        public ParameterAccessor<double> VelocityMax
        {
            get { return new ParameterAccessor<double>(this, "VelocityMax"); }
        }

        public ParameterAccessor<double> AccelerationMax
        {
            get { return new ParameterAccessor<double>(this, "AccelerationMax"); }
        }

        public ParameterAccessor<double> DecelerationMax
        {
            get { return new ParameterAccessor<double>(this, "DecelerationMax"); }
        }

        public ParameterAccessor<double> JerkMax
        {
            get { return new ParameterAccessor<double>(this, "JerkMax"); }
        }

        /// <summary>
        /// The conversion factors are stored values only; no multiplication by them happens here,
        /// so any unit scaling belongs to the code that reads them.
        /// </summary>
        public ParameterAccessor<double> LengthConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "LengthConversionFactor"); }
        }

        public ParameterAccessor<double> AccelerationConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "AccelerationConversionFactor"); }
        }

        public ParameterAccessor<double> JerkConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "JerkConversionFactor"); }
        }

        public ParameterAccessor<double> VelocityConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "VelocityConversionFactor"); }
        }

        public ParameterAccessor<double> ActualSpeed
        {
            get { return new ParameterAccessor<double>(this, "ActualSpeed"); }
        }

        public ParameterAccessor<double> HomeSpd
        {
            get { return new ParameterAccessor<double>(this, "HomeSpd"); }
        }

        /// <summary>
        /// GearTransmissionRatio and ReferencePosition are plain doubles with no range enforced by
        /// this class.
        /// </summary>
        public ParameterAccessor<double> GearTransmissionRatio
        {
            get { return new ParameterAccessor<double>(this, "GearTransmissionRatio"); }
        }

        public ParameterAccessor<double> ReferencePosition
        {
            get { return new ParameterAccessor<double>(this, "ReferencePosition"); }
        }

        #endregion
    }
}
