/*
 * Gives a generic machine object record the typed shape of a W-drive, and declares IPlunger rather
 * than the IPalDriveLinear of the V and Z drives. Beside the motion, limit and conversion
 * parameters those drives share, it adds a homing mode, mounted and unmounted reference positions
 * and hall sensor distances, and the CheckPlunger pair. Each property returns a ParameterAccessor
 * bound to this instance under a literal parameter name. CreateUpdateObject returns a typed object
 * whose accessors stage changes apart from the live record.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Implements DriveW (W-Drive).
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class DriveW : MachineObjectData, IPlunger
    {
        #region Type Information

        /// <summary>
        /// The class attribute reads this constant, so changing it changes the name linked to
        /// DriveW. As a const, its value is baked into other assemblies that use it until they are
        /// rebuilt.
        /// </summary>
        public const string TypeName = "DriveWDescription";
        #endregion
        #region Construction
        /// <summary>
        /// Internal: only this assembly can wrap a MachineObjectData as a DriveW. No fields are
        /// added, so the base object built from dataObject holds all parameter state.
        /// </summary>
        internal DriveW(MachineObjectData dataObject)
            : base(dataObject)
        {}
        /// <summary>
        /// Create update object for updating machine instance through commands (e.g., mach:UpdateRequest).
        /// </summary>
        /// <returns>The update object containing parameter changes.</returns>
        public new DriveW CreateUpdateObject()
        {
            // Hides the base method with new, so which version runs depends on the static type of
            // the reference. Through a DriveW reference, the base result passes through
            // ToModelObject, giving an update object with DriveW's typed accessors bound to
            // itself.
            return base.CreateUpdateObject().ToModelObject<DriveW>();
        }
        /// <summary>
        /// Metadata for this type.
        /// </summary>
        static ModelObjectAttribute Metadata { get { return (ModelObjectAttribute)typeof(DriveW).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]; } }

        #endregion
        #region DeviceWriteMapId

        /// <summary>
        /// The type argument decides how the value is seen. DeviceWriteMapId, DeviceError and
        /// DeviceState are int, like the two mode parameters further down.
        /// </summary>
        public ParameterAccessor<int> DeviceWriteMapId
        {
            // Each read creates a new accessor with this instance and the literal name. Distinct
            // reads give distinct accessor objects for one parameter.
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

        /// <summary>
        /// IsCalibrated and IsHomed are bool accessors, built the same way as the rest.
        /// </summary>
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
        /// ReferencePosition is kept next to the mounted and unmounted variants further down. All
        /// three are separate accessors, and none is derived from another here.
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
        #region DefaultHomingMode

        /// <summary>
        /// DefaultHomingMode is an int, so its values are whole numbers. This class assigns no
        /// meaning or range to them.
        /// </summary>
        public ParameterAccessor<int> DefaultHomingMode
        {
            get { return new ParameterAccessor<int>(this, "DefaultHomingMode"); }
        }

        #endregion
        #region GearTransmissionRatio

        /// <summary>
        /// The gear ratio and the conversion factors are plain double parameters. No unit
        /// arithmetic is done with them in this class.
        /// </summary>
        public ParameterAccessor<double> GearTransmissionRatio
        {
            get { return new ParameterAccessor<double>(this, "GearTransmissionRatio"); }
        }

        #endregion
        #region LengthConversionFactor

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
        #region IdxToEdgeTol

        public ParameterAccessor<double> IdxToEdgeTol
        {
            get { return new ParameterAccessor<double>(this, "IdxToEdgeTol"); }
        }

        #endregion
        #region EncoderIndexPositionMounted

        /// <summary>
        /// Mounted and unmounted variants come in pairs for the index position, the reference
        /// position and the hall sensor distance. Each has its own name literal, and the compiler
        /// does not check that spelling.
        /// </summary>
        public ParameterAccessor<double> EncoderIndexPositionMounted
        {
            get { return new ParameterAccessor<double>(this, "EncoderIndexPositionMounted"); }
        }

        #endregion
        #region EncoderIndexPositionUnmounted

        public ParameterAccessor<double> EncoderIndexPositionUnmounted
        {
            get { return new ParameterAccessor<double>(this, "EncoderIndexPositionUnmounted"); }
        }

        #endregion
        #region ReferencePositionMounted

        public ParameterAccessor<double> ReferencePositionMounted
        {
            get { return new ParameterAccessor<double>(this, "ReferencePositionMounted"); }
        }

        #endregion
        #region ReferencePositionUnmounted

        public ParameterAccessor<double> ReferencePositionUnmounted
        {
            get { return new ParameterAccessor<double>(this, "ReferencePositionUnmounted"); }
        }

        #endregion
        #region HallSensorRefDistMounted

        /// <summary>
        /// The hall sensor distances appear here but not in DriveWLsiRsi, which otherwise shares
        /// most of this list.
        /// </summary>
        public ParameterAccessor<double> HallSensorRefDistMounted
        {
            get { return new ParameterAccessor<double>(this, "HallSensorRefDistMounted"); }
        }

        #endregion
        #region HallSensorRefDistUnmounted

        public ParameterAccessor<double> HallSensorRefDistUnmounted
        {
            get { return new ParameterAccessor<double>(this, "HallSensorRefDistUnmounted"); }
        }

        #endregion
        #region CheckPlunger

        /// <summary>
        /// CheckPlunger is a bool and CheckPlungerMode an int, stored as two independent
        /// parameters. No code here makes one depend on the other.
        /// </summary>
        public ParameterAccessor<bool> CheckPlunger
        {
            get { return new ParameterAccessor<bool>(this, "CheckPlunger"); }
        }

        #endregion
        #region CheckPlungerMode

        public ParameterAccessor<int> CheckPlungerMode
        {
            get { return new ParameterAccessor<int>(this, "CheckPlungerMode"); }
        }

        #endregion
        #region UpperAxisLimit

        /// <summary>
        /// UpperAxisLimit and LowerAxisLimit are written separately. This class does not check
        /// their order.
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
        #region ImpactForce

        /// <summary>
        /// The impact parameters are found in DriveW and the V-drive classes but not in
        /// DriveWLsiRsi.
        /// </summary>
        public ParameterAccessor<double> ImpactForce
        {
            get { return new ParameterAccessor<double>(this, "ImpactForce"); }
        }

        #endregion
        #region ImpactBoost

        public ParameterAccessor<double> ImpactBoost
        {
            get { return new ParameterAccessor<double>(this, "ImpactBoost"); }
        }

        #endregion
        #region ImpactBoostTime

        public ParameterAccessor<double> ImpactBoostTime
        {
            // Closes the list. A new parameter needs its own property and a name literal matching
            // the parameter.
            get { return new ParameterAccessor<double>(this, "ImpactBoostTime"); }
        }

        #endregion

    }
}
