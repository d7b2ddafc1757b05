/*
 * Gives a generic machine object record the typed shape of a W-drive with an LSI-RSI device. Like
 * DriveW it declares IPlunger, and it shares DriveW's homing, mounted and unmounted, and
 * CheckPlunger accessors. It has no hall sensor distances and no impact parameters, and it lists
 * the axis limits earlier than DriveW does. The wrapped MachineObjectData is passed to the base
 * class, and every property returns a ParameterAccessor bound back to it under a literal name.
 * CreateUpdateObject yields a typed object for staging changes apart from this one.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Implements DriveWLsiRsi (W-Drive with LSI-RSI device).
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class DriveWLsiRsi : MachineObjectData, IPlunger
    {
        #region Type Information

        /// <summary>
        /// The ModelObject attribute reads this const, so its text is the name linked to
        /// DriveWLsiRsi. Other assemblies compile the value in and keep it until they are rebuilt.
        /// </summary>
        public const string TypeName = "DriveWLsiRsiDescription";
        #endregion
        #region Construction
        /// <summary>
        /// Internal, so only code in this assembly can create the wrapper. With no fields of its
        /// own, the class keeps every parameter in the base object built from dataObject.
        /// </summary>
        internal DriveWLsiRsi(MachineObjectData dataObject)
            : base(dataObject)
        {}
        /// <summary>
        /// Create update object for updating machine instance through commands (e.g., mach:UpdateRequest).
        /// </summary>
        /// <returns>The update object containing parameter changes.</returns>
        public new DriveWLsiRsi CreateUpdateObject()
        {
            // Hides the base method with new. Called through a MachineObjectData reference, the
            // base method runs and no ToModelObject conversion happens. Called here, the returned
            // update object exposes DriveWLsiRsi accessors bound to itself, not to this instance.
            return base.CreateUpdateObject().ToModelObject<DriveWLsiRsi>();
        }
        /// <summary>
        /// Metadata for this type.
        /// </summary>
        static ModelObjectAttribute Metadata { get { return (ModelObjectAttribute)typeof(DriveWLsiRsi).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]; } }

        #endregion
        #region DeviceWriteMapId

        /// <summary>
        /// int is the accessor type for the device identifiers and state values, and for the two
        /// mode parameters further down.
        /// </summary>
        public ParameterAccessor<int> DeviceWriteMapId
        {
            // Every read creates a new accessor with this instance and the literal name. The
            // literal always equals the property name in this class, and the compiler does not
            // check it.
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
        /// IsCalibrated, IsHomed, CheckAxisLimit and CheckPlunger are the bool accessors in this
        /// class.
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
        /// ReferencePosition stands apart from ReferencePositionMounted and
        /// ReferencePositionUnmounted further down. None of the three is computed from another
        /// here.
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
        /// DefaultHomingMode is an int, as in DriveW. No value range is set for it in this class.
        /// </summary>
        public ParameterAccessor<int> DefaultHomingMode
        {
            get { return new ParameterAccessor<int>(this, "DefaultHomingMode"); }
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
        /// The conversion factors are plain doubles, and this class applies none of them to
        /// positions or speeds.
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
        #region IdxToEdgeTol

        public ParameterAccessor<double> IdxToEdgeTol
        {
            get { return new ParameterAccessor<double>(this, "IdxToEdgeTol"); }
        }

        #endregion
        #region UpperAxisLimit

        /// <summary>
        /// In this class the axis limits come right after IdxToEdgeTol, whereas DriveW lists them
        /// after CheckPlungerMode. Order has no effect on the accessors.
        /// </summary>
        public ParameterAccessor<double> UpperAxisLimit
        {
            get { return new ParameterAccessor<double>(this, "UpperAxisLimit"); }
        }

        #endregion
        #region LowerAxisLimit

        /// <summary>
        /// LowerAxisLimit is written independently of UpperAxisLimit. Nothing here keeps them in
        /// order.
        /// </summary>
        public ParameterAccessor<double> LowerAxisLimit
        {
            get { return new ParameterAccessor<double>(this, "LowerAxisLimit"); }
        }

        #endregion
        #region EncoderIndexPositionMounted

        /// <summary>
        /// The mounted and unmounted index and reference positions come as pairs of independent
        /// accessors, each with its own name literal.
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
        #region CheckPlunger

        /// <summary>
        /// CheckPlunger is a bool flag and CheckPlungerMode an int, exposed as separate parameters.
        /// </summary>
        public ParameterAccessor<bool> CheckPlunger
        {
            get { return new ParameterAccessor<bool>(this, "CheckPlunger"); }
        }

        #endregion
        #region CheckPlungerMode

        public ParameterAccessor<int> CheckPlungerMode
        {
            // This is the last accessor in the class. Any addition needs its own property and a
            // name literal matching the parameter.
            get { return new ParameterAccessor<int>(this, "CheckPlungerMode"); }
        }

        #endregion

    }
}
