/*
 * Presents a drive object as a typed view over MachineObjectData, with the same nineteen
 * parameters as Centrifuge8x2mLDrive: device write-map id, error and state, calibration and homing
 * flags, actual position and speed, maximum velocity, acceleration, deceleration and jerk, four
 * conversion factors, a homing speed, a gear ratio and a reference position. No fields are
 * declared; every accessor is built per read against this instance, and CreateUpdateObject
 * converts the base update copy back into this type.
 */
using System.Linq;
using System.Xml.Serialization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Carries IPalBusObject alongside the drive interfaces, matching the three device parameters
    /// it shares with the board classes.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class CentrifugeCombiDrive : MachineObjectData, ICalibratableDrive, IPalDriveRotative, IPalDrive, IAxis, IPalBusObject, IComposite
    {
        public const string TypeName = "CentrifugeCombiDriveDescription";

        #region Internal instantiation

        internal CentrifugeCombiDrive(MachineObjectData dataObject)
            : base(dataObject)
        { }

        #endregion

        #region Public API

        /// <summary>
        /// Creates an object of type CentrifugeCombiDrive from the base type MachineObjectData. If the conversion is not supported,
        /// an exception is thrown.
        /// </summary>
        public CentrifugeCombiDrive CreateUpdateObject()
        {
            // Hides the base method, so the typed result comes back only through a
            // CentrifugeCombiDrive reference; ToModelObject raises any conversion error.
            return base.CreateUpdateObject().ToModelObject<CentrifugeCombiDrive>();
        }

        #endregion

        #region Metadata

        private static ModelObjectAttribute Metadata
        {
            // Reflection on every read, limited to this class by inherit false; index [0] throws
            // if the attribute is gone.
            get { return typeof(CentrifugeCombiDrive).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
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

        /// <summary>
        /// DynRedFactor is kept under its own name as a double; this class gives it no range.
        /// </summary>
        public ParameterAccessor<double> DynRedFactor
        {
            get { return new ParameterAccessor<double>(this, "DynRedFactor"); }
        }

        public ParameterAccessor<bool> IsCalibrated
        {
            get { return new ParameterAccessor<bool>(this, "IsCalibrated"); }
        }

        /// <summary>
        /// IsHomed and IsCalibrated are independent flags; nothing here forces homing to follow
        /// calibration or the other way round.
        /// </summary>
        public ParameterAccessor<bool> IsHomed
        {
            get { return new ParameterAccessor<bool>(this, "IsHomed"); }
        }

        public ParameterAccessor<double> ActualPosition
        {
            get { return new ParameterAccessor<double>(this, "ActualPosition"); }
        }

        /// <summary>
        /// The maximum values are separate doubles; no relation between them is checked in this
        /// class.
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
        /// Conversion factors are only stored here; no scaling is applied, so units are converted,
        /// if at all, by whoever reads them.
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
        /// The gear ratio and reference position are plain doubles with no bounds in this class.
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
