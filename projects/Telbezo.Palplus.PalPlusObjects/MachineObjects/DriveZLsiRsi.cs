/*
 * Gives a generic machine object record the typed shape of a Z-drive with an LSI-RSI device, and
 * declares IPalDriveLinear like the V-drive classes. It shares their motion, limit and conversion
 * accessors. It has no mounted or unmounted variants and no impact parameters, and instead adds
 * friction, teaching-current, safe-move and spring-force parameters. Each property returns a
 * ParameterAccessor bound to this instance under a literal name. CreateUpdateObject returns a
 * typed object for staging changes apart from the live record.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Implements DriveZLsiRsi (Z-Drive with LSI-RSI device).
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class DriveZLsiRsi : MachineObjectData, IPalDriveLinear
    {
        #region Type Information

        /// <summary>
        /// The ModelObject attribute reads this const, so its text is the name linked to
        /// DriveZLsiRsi. Assemblies that compiled against it keep the old value until they are
        /// rebuilt.
        /// </summary>
        public const string TypeName = "DriveZLsiRsiDescription";
        #endregion
        #region Construction
        /// <summary>
        /// Internal, so the wrapper can only be made inside this assembly. The class holds no
        /// fields: all parameter state is in the base object built from dataObject.
        /// </summary>
        internal DriveZLsiRsi(MachineObjectData dataObject)
            : base(dataObject)
        {}
        /// <summary>
        /// Create update object for updating machine instance through commands (e.g., mach:UpdateRequest).
        /// </summary>
        /// <returns>The update object containing parameter changes.</returns>
        public new DriveZLsiRsi CreateUpdateObject()
        {
            // Hides, rather than overrides, the base method. Only calls through a DriveZLsiRsi
            // reference get the ToModelObject conversion, which returns an update object whose
            // accessors are bound to itself.
            return base.CreateUpdateObject().ToModelObject<DriveZLsiRsi>();
        }
        /// <summary>
        /// Metadata for this type.
        /// </summary>
        static ModelObjectAttribute Metadata { get { return (ModelObjectAttribute)typeof(DriveZLsiRsi).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]; } }

        #endregion
        #region DeviceWriteMapId

        /// <summary>
        /// The device identifiers and state are int accessors. Every other parameter here is
        /// double, except the two bool flags IsCalibrated, IsHomed and CheckAxisLimit.
        /// </summary>
        public ParameterAccessor<int> DeviceWriteMapId
        {
            // A new accessor is created on each read. The literal always matches the property name
            // here, and the compiler does not check its spelling.
            get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
        }

        #endregion
        #region DeviceError

        public ParameterAccessor<int> DeviceError
        {
            get { return new ParameterAccessor<int>(this, "DeviceError"); }
        }

        #endregion
        #region DeviceState

        public ParameterAccessor<int> DeviceState
        {
            get { return new ParameterAccessor<int>(this, "DeviceState"); }
        }

        #endregion
        #region DynRedFactor

        public ParameterAccessor<double> DynRedFactor
        {
            get { return new ParameterAccessor<double>(this, "DynRedFactor"); }
        }

        #endregion
        #region IsCalibrated

        public ParameterAccessor<bool> IsCalibrated
        {
            get { return new ParameterAccessor<bool>(this, "IsCalibrated"); }
        }

        #endregion
        #region IsHomed

        public ParameterAccessor<bool> IsHomed
        {
            get { return new ParameterAccessor<bool>(this, "IsHomed"); }
        }

        #endregion
        #region ActualPosition

        public ParameterAccessor<double> ActualPosition
        {
            get { return new ParameterAccessor<double>(this, "ActualPosition"); }
        }

        #endregion
        #region PositionErrorLimit

        public ParameterAccessor<double> PositionErrorLimit
        {
            get { return new ParameterAccessor<double>(this, "PositionErrorLimit"); }
        }

        #endregion
        #region ReferencePosition

        /// <summary>
        /// ReferencePosition and EncoderIndexPosition are single values in this class, with no
        /// mounted or unmounted variants alongside them.
        /// </summary>
        public ParameterAccessor<double> ReferencePosition
        {
            get { return new ParameterAccessor<double>(this, "ReferencePosition"); }
        }

        #endregion
        #region EncoderIndexPosition

        public ParameterAccessor<double> EncoderIndexPosition
        {
            get { return new ParameterAccessor<double>(this, "EncoderIndexPosition"); }
        }

        #endregion
        #region CollRetrDist

        public ParameterAccessor<double> CollRetrDist
        {
            get { return new ParameterAccessor<double>(this, "CollRetrDist"); }
        }

        #endregion
        #region CollRetrVel

        public ParameterAccessor<double> CollRetrVel
        {
            get { return new ParameterAccessor<double>(this, "CollRetrVel"); }
        }

        #endregion
        #region AxisLength

        public ParameterAccessor<double> AxisLength
        {
            get { return new ParameterAccessor<double>(this, "AxisLength"); }
        }

        #endregion
        #region CheckAxisLimit

        public ParameterAccessor<bool> CheckAxisLimit
        {
            get { return new ParameterAccessor<bool>(this, "CheckAxisLimit"); }
        }

        #endregion
        #region VelocityMax

        /// <summary>
        /// The maximum velocity, acceleration, deceleration and jerk are plain doubles. This class
        /// enforces no relation among them.
        /// </summary>
        public ParameterAccessor<double> VelocityMax
        {
            get { return new ParameterAccessor<double>(this, "VelocityMax"); }
        }

        #endregion
        #region AccelerationMax

        public ParameterAccessor<double> AccelerationMax
        {
            get { return new ParameterAccessor<double>(this, "AccelerationMax"); }
        }

        #endregion
        #region DecelerationMax

        public ParameterAccessor<double> DecelerationMax
        {
            get { return new ParameterAccessor<double>(this, "DecelerationMax"); }
        }

        #endregion
        #region JerkMax

        public ParameterAccessor<double> JerkMax
        {
            get { return new ParameterAccessor<double>(this, "JerkMax"); }
        }

        #endregion
        #region HomeDetCurr

        public ParameterAccessor<double> HomeDetCurr
        {
            get { return new ParameterAccessor<double>(this, "HomeDetCurr"); }
        }

        #endregion
        #region HomeSpd

        public ParameterAccessor<double> HomeSpd
        {
            get { return new ParameterAccessor<double>(this, "HomeSpd"); }
        }

        #endregion
        #region GearTransmissionRatio

        public ParameterAccessor<double> GearTransmissionRatio
        {
            get { return new ParameterAccessor<double>(this, "GearTransmissionRatio"); }
        }

        #endregion
        #region LengthConversionFactor

        /// <summary>
        /// The conversion factors are exposed only as parameters, and no arithmetic here uses them.
        /// </summary>
        public ParameterAccessor<double> LengthConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "LengthConversionFactor"); }
        }

        #endregion
        #region VelocityConversionFactor

        public ParameterAccessor<double> VelocityConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "VelocityConversionFactor"); }
        }

        #endregion
        #region AccelerationConversionFactor

        public ParameterAccessor<double> AccelerationConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "AccelerationConversionFactor"); }
        }

        #endregion
        #region JerkConversionFactor

        public ParameterAccessor<double> JerkConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "JerkConversionFactor"); }
        }

        #endregion
        #region FrictionSinCurrentAmplitude

        /// <summary>
        /// The two friction parameters are separate double accessors, and this class does not
        /// combine them.
        /// </summary>
        public ParameterAccessor<double> FrictionSinCurrentAmplitude
        {
            get { return new ParameterAccessor<double>(this, "FrictionSinCurrentAmplitude"); }
        }

        #endregion
        #region FrictionCompensationGain

        public ParameterAccessor<double> FrictionCompensationGain
        {
            get { return new ParameterAccessor<double>(this, "FrictionCompensationGain"); }
        }

        #endregion
        #region TeachingHelperCurrent

        /// <summary>
        /// TeachingHelperCurrent is a plain double parameter with no range applied in this class.
        /// </summary>
        public ParameterAccessor<double> TeachingHelperCurrent
        {
            get { return new ParameterAccessor<double>(this, "TeachingHelperCurrent"); }
        }

        #endregion
        #region IdxToEdgeTol

        public ParameterAccessor<double> IdxToEdgeTol
        {
            get { return new ParameterAccessor<double>(this, "IdxToEdgeTol"); }
        }

        #endregion
        #region UpperAxisLimit

        /// <summary>
        /// UpperAxisLimit and LowerAxisLimit are set independently. Their order is not checked
        /// here.
        /// </summary>
        public ParameterAccessor<double> UpperAxisLimit
        {
            get { return new ParameterAccessor<double>(this, "UpperAxisLimit"); }
        }

        #endregion
        #region LowerAxisLimit

        public ParameterAccessor<double> LowerAxisLimit
        {
            get { return new ParameterAccessor<double>(this, "LowerAxisLimit"); }
        }

        #endregion
        #region SafeMoveDetectionLevel

        /// <summary>
        /// The three safe-move parameters are independent doubles. This class does not relate them
        /// to CollRetrDist or CollRetrVel.
        /// </summary>
        public ParameterAccessor<double> SafeMoveDetectionLevel
        {
            get { return new ParameterAccessor<double>(this, "SafeMoveDetectionLevel"); }
        }

        #endregion
        #region SafeMoveRetractDistance

        public ParameterAccessor<double> SafeMoveRetractDistance
        {
            get { return new ParameterAccessor<double>(this, "SafeMoveRetractDistance"); }
        }

        #endregion
        #region SafeMoveVelocity

        public ParameterAccessor<double> SafeMoveVelocity
        {
            get { return new ParameterAccessor<double>(this, "SafeMoveVelocity"); }
        }

        #endregion
        #region SpringForce

        public ParameterAccessor<double> SpringForce
        {
            // SpringForce closes the accessor list. A new parameter needs its own property with a
            // name literal matching the parameter.
            get { return new ParameterAccessor<double>(this, "SpringForce"); }
        }

        #endregion

    }
}
