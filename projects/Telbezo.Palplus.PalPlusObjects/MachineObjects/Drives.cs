/*
 * Defines five typed views over machine-object data: DriveXGantry, DriveY, DriveYGantry, DriveZ
 * and DriveZGantry, each deriving from MachineObjectData and implementing IPalDriveLinear. An
 * instance wraps an existing MachineObjectData that is handed to its internal constructor. Each
 * drive parameter is exposed as a property whose getter builds a fresh ParameterAccessor, bound to
 * the wrapped object and to a literal parameter name. The ModelObject attribute on each class and
 * its TypeName constant carry the same description string. CreateUpdateObject turns the base
 * update object back into the same drive class, so the typed accessors stay available on the
 * object meant for IMachineObjects.UpdateObjects.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    #region DriveXGantry

    /// <summary>
    /// The attribute marks DriveXGantry as a MachineObject model type under the same string as
    /// TypeName. Metadata reads this attribute back by reflection and indexes the result with [0].
    /// If the attribute were removed, that index would throw IndexOutOfRangeException. If its
    /// string were edited without TypeName, the two would no longer agree.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "DriveXGantryDescription")]
    public class DriveXGantry : MachineObjectData, IPalDriveLinear
    {

        #region TypeName
        ///<summary>
        /// TypeName associated to this class and used throughout the software.
        ///</summary>
        public const string TypeName = "DriveXGantryDescription";
        #endregion

        #region constructor
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create the view. All
        /// state lives in the MachineObjectData passed to the base constructor. The class adds no
        /// instance fields, because TypeName is a compile-time constant rather than a field.
        /// </summary>
        internal DriveXGantry(MachineObjectData dataObject)
            : base(dataObject)
        {
        }
        #endregion constructor

        #region methods
        /// <summary>
        /// Creates a new DriveXGantry model object that may be sent to the server with
        /// IMachineObjects.UpdateObjects.
        /// </summary>
        /// <returns>A new DriveXGantry definition that can be sent to the server.</returns>
        public new DriveXGantry CreateUpdateObject()
        {
            // The new modifier hides the base method rather than overriding it. A caller holding
            // this object through a MachineObjectData reference therefore gets the base result and
            // base type. Only a DriveXGantry-typed reference reaches this version, which passes
            // the base result through ToModelObject<DriveXGantry> so the drive accessors remain
            // usable on it.
            return base.CreateUpdateObject().ToModelObject<DriveXGantry>();
        }
        #endregion methods

        #region properties

        private static ModelObjectAttribute Metadata
        {
            // Reflection runs on every read and nothing is cached. The inherit argument is false,
            // so only the attribute declared directly on DriveXGantry is found. The [0] entry
            // exists because the class carries that attribute. The as cast cannot yield null here,
            // since the array is already filtered to ModelObjectAttribute.
            get { return typeof(DriveXGantry).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }
        /// <summary>
        /// Each getter constructs a new ParameterAccessor on every read, bound to this object and
        /// to the literal name. For example, reading DeviceWriteMapId twice gives two distinct
        /// instances with the same binding, so comparing the two by reference returns false.
        /// Callers that hold one accessor and call the property again are working with separate
        /// objects.
        /// </summary>
        public ParameterAccessor<int> DeviceWriteMapId
        {
            get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
        }
        /// <summary>
        /// DeviceError, like DeviceWriteMapId and DeviceState, uses int as the accessor's generic
        /// argument. That argument is what sets the value type the caller works with, while the
        /// string sets which parameter is addressed.
        /// </summary>
        public ParameterAccessor<int> DeviceError
        {
            get { return new ParameterAccessor<int>(this, "DeviceError"); }
        }
        public ParameterAccessor<int> DeviceState
        {
            get { return new ParameterAccessor<int>(this, "DeviceState"); }
        }
        /// <summary>
        /// DynRedFactor is double-typed, as is every remaining parameter in this class except
        /// IsCalibrated, IsHomed and CheckAxisLimit.
        /// </summary>
        public ParameterAccessor<double> DynRedFactor
        {
            get { return new ParameterAccessor<double>(this, "DynRedFactor"); }
        }
        /// <summary>
        /// IsCalibrated, IsHomed and CheckAxisLimit are the bool-typed accessors in this class.
        /// Changing a generic argument here changes the type callers receive but not the name the
        /// accessor is bound to.
        /// </summary>
        public ParameterAccessor<bool> IsCalibrated
        {
            get { return new ParameterAccessor<bool>(this, "IsCalibrated"); }
        }
        public ParameterAccessor<bool> IsHomed
        {
            get { return new ParameterAccessor<bool>(this, "IsHomed"); }
        }
        /// <summary>
        /// The name strings are plain literals and do not use nameof. Renaming a property therefore
        /// leaves the parameter name unchanged, and editing a string silently rebinds the accessor
        /// to a different parameter.
        /// </summary>
        public ParameterAccessor<double> ActualPosition
        {
            get { return new ParameterAccessor<double>(this, "ActualPosition"); }
        }
        public ParameterAccessor<double> PositionErrorLimit
        {
            get { return new ParameterAccessor<double>(this, "PositionErrorLimit"); }
        }
        public ParameterAccessor<double> ReferencePosition
        {
            get { return new ParameterAccessor<double>(this, "ReferencePosition"); }
        }
        public ParameterAccessor<double> EncoderIndexPosition
        {
            get { return new ParameterAccessor<double>(this, "EncoderIndexPosition"); }
        }
        /// <summary>
        /// CollRetrDist and CollRetrVel are used as they stand. The property name and the bound
        /// string are identical, as for every accessor in this file.
        /// </summary>
        public ParameterAccessor<double> CollRetrDist
        {
            get { return new ParameterAccessor<double>(this, "CollRetrDist"); }
        }
        public ParameterAccessor<double> CollRetrVel
        {
            get { return new ParameterAccessor<double>(this, "CollRetrVel"); }
        }
        public ParameterAccessor<double> AxisLength
        {
            get { return new ParameterAccessor<double>(this, "AxisLength"); }
        }
        /// <summary>
        /// CheckAxisLimit is a bool accessor that sits between AxisLength and the velocity limits.
        /// Its position in the class has no effect, because binding is by name only.
        /// </summary>
        public ParameterAccessor<bool> CheckAxisLimit
        {
            get { return new ParameterAccessor<bool>(this, "CheckAxisLimit"); }
        }
        /// <summary>
        /// VelocityMax, AccelerationMax, DecelerationMax and JerkMax are four separate double
        /// accessors, each bound to its own name. None of them is derived from another in this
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
        public ParameterAccessor<double> HomeDetCurr
        {
            get { return new ParameterAccessor<double>(this, "HomeDetCurr"); }
        }
        public ParameterAccessor<double> HomeSpd
        {
            get { return new ParameterAccessor<double>(this, "HomeSpd"); }
        }
        /// <summary>
        /// GearTransmissionRatio and the four ConversionFactor accessors are stored parameters
        /// reached by name. The class does no arithmetic with them.
        /// </summary>
        public ParameterAccessor<double> GearTransmissionRatio
        {
            get { return new ParameterAccessor<double>(this, "GearTransmissionRatio"); }
        }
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
        public ParameterAccessor<double> JerkConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "JerkConversionFactor"); }
        }
        public ParameterAccessor<double> IdxToEdgeTol
        {
            get { return new ParameterAccessor<double>(this, "IdxToEdgeTol"); }
        }
        /// <summary>
        /// UpperAxisLimit and LowerAxisLimit are declared with RailLength between them. The order
        /// of declaration does not affect which parameter each accessor addresses.
        /// </summary>
        public ParameterAccessor<double> UpperAxisLimit
        {
            get { return new ParameterAccessor<double>(this, "UpperAxisLimit"); }
        }
        /// <summary>
        /// Among the five drive classes, only DriveXGantry declares an accessor for RailLength. A
        /// DriveY or other drive view has no property for this name.
        /// </summary>
        public ParameterAccessor<double> RailLength
        {
            get { return new ParameterAccessor<double>(this, "RailLength"); }
        }
        public ParameterAccessor<double> LowerAxisLimit
        {
            get { return new ParameterAccessor<double>(this, "LowerAxisLimit"); }
        }

        #endregion properties
    }

    #endregion DriveXGantry

    #region DriveY

    /// <summary>
    /// DriveY follows the same pattern as DriveXGantry, with its own attribute and TypeName string.
    /// It carries the shared parameter set without RailLength.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "DriveYDescription")]
    public class DriveY : MachineObjectData, IPalDriveLinear
    {

        #region TypeName
        ///<summary>
        /// TypeName associated to this class and used throughout the software.
        ///</summary>
        public const string TypeName = "DriveYDescription";
        #endregion

        #region constructor
        /// <summary>
        /// Like the other drive constructors, this one is internal and keeps no state of its own.
        /// It only forwards the wrapped MachineObjectData to the base constructor.
        /// </summary>
        internal DriveY(MachineObjectData dataObject)
            : base(dataObject)
        {
        }
        #endregion constructor

        #region methods
        /// <summary>
        /// Creates a new DriveY model object that may be sent to the server with
        /// IMachineObjects.UpdateObjects.
        /// </summary>
        /// <returns>A new DriveY definition that can be sent to the server.</returns>
        public new DriveY CreateUpdateObject()
        {
            // Because the method is hidden with new rather than overridden, the static type of the
            // reference decides which version runs. A DriveY reference gets this typed result from
            // ToModelObject<DriveY>, and a base reference gets the base object.
            return base.CreateUpdateObject().ToModelObject<DriveY>();
        }
        #endregion methods

        #region properties

        private static ModelObjectAttribute Metadata
        {
            // The type named in typeof must be DriveY itself. With inherit set to false, naming
            // another class would read that class's attribute and description string instead.
            get { return typeof(DriveY).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }
        /// <summary>
        /// These getters repeat the DriveXGantry pattern. Each read creates a new ParameterAccessor
        /// bound to this DriveY and to the literal name.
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
        /// IsCalibrated and IsHomed are bool, DeviceWriteMapId, DeviceError and DeviceState are
        /// int, and all other accessors in DriveY are double.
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
        public ParameterAccessor<double> PositionErrorLimit
        {
            get { return new ParameterAccessor<double>(this, "PositionErrorLimit"); }
        }
        public ParameterAccessor<double> ReferencePosition
        {
            get { return new ParameterAccessor<double>(this, "ReferencePosition"); }
        }
        public ParameterAccessor<double> EncoderIndexPosition
        {
            get { return new ParameterAccessor<double>(this, "EncoderIndexPosition"); }
        }
        public ParameterAccessor<double> CollRetrDist
        {
            get { return new ParameterAccessor<double>(this, "CollRetrDist"); }
        }
        public ParameterAccessor<double> CollRetrVel
        {
            get { return new ParameterAccessor<double>(this, "CollRetrVel"); }
        }
        public ParameterAccessor<double> AxisLength
        {
            get { return new ParameterAccessor<double>(this, "AxisLength"); }
        }
        /// <summary>
        /// CheckAxisLimit is the third bool accessor in DriveY.
        /// </summary>
        public ParameterAccessor<bool> CheckAxisLimit
        {
            get { return new ParameterAccessor<bool>(this, "CheckAxisLimit"); }
        }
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
        public ParameterAccessor<double> HomeDetCurr
        {
            get { return new ParameterAccessor<double>(this, "HomeDetCurr"); }
        }
        public ParameterAccessor<double> HomeSpd
        {
            get { return new ParameterAccessor<double>(this, "HomeSpd"); }
        }
        public ParameterAccessor<double> GearTransmissionRatio
        {
            get { return new ParameterAccessor<double>(this, "GearTransmissionRatio"); }
        }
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
        public ParameterAccessor<double> JerkConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "JerkConversionFactor"); }
        }
        public ParameterAccessor<double> IdxToEdgeTol
        {
            get { return new ParameterAccessor<double>(this, "IdxToEdgeTol"); }
        }
        /// <summary>
        /// DriveY declares UpperAxisLimit and LowerAxisLimit next to each other, with no
        /// RailLength. Its list ends here, with no friction, teaching, retract or impact accessors.
        /// </summary>
        public ParameterAccessor<double> UpperAxisLimit
        {
            get { return new ParameterAccessor<double>(this, "UpperAxisLimit"); }
        }
        public ParameterAccessor<double> LowerAxisLimit
        {
            get { return new ParameterAccessor<double>(this, "LowerAxisLimit"); }
        }

        #endregion properties
    }

    #endregion DriveY

    #region DriveYGantry

    /// <summary>
    /// DriveYGantry declares exactly the same parameter names, in the same order, as DriveY. The
    /// two classes differ only in the attribute string, TypeName and the type named in
    /// CreateUpdateObject and Metadata.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "DriveYGantryDescription")]
    public class DriveYGantry : MachineObjectData, IPalDriveLinear
    {

        #region TypeName
        ///<summary>
        /// TypeName associated to this class and used throughout the software.
        ///</summary>
        public const string TypeName = "DriveYGantryDescription";
        #endregion

        #region constructor
        /// <summary>
        /// All state of DriveYGantry is held by the base MachineObjectData passed in here.
        /// </summary>
        internal DriveYGantry(MachineObjectData dataObject)
            : base(dataObject)
        {
        }
        #endregion constructor

        #region methods
        /// <summary>
        /// Creates a new DriveYGantry model object that may be sent to the server with
        /// IMachineObjects.UpdateObjects.
        /// </summary>
        /// <returns>A new DriveYGantry definition that can be sent to the server.</returns>
        public new DriveYGantry CreateUpdateObject()
        {
            // The base update object is converted with ToModelObject<DriveYGantry>. Callers
            // holding a DriveYGantry reference therefore get the Y gantry accessors on the
            // returned object.
            return base.CreateUpdateObject().ToModelObject<DriveYGantry>();
        }
        #endregion methods

        #region properties

        private static ModelObjectAttribute Metadata
        {
            // On every read, Metadata returns the attribute declared on DriveYGantry, whose string
            // matches TypeName.
            get { return typeof(DriveYGantry).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }
        /// <summary>
        /// Each getter returns a fresh accessor instance. A caller that needs the same accessor
        /// several times can keep one local reference instead of calling the property again.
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
        public ParameterAccessor<double> PositionErrorLimit
        {
            get { return new ParameterAccessor<double>(this, "PositionErrorLimit"); }
        }
        public ParameterAccessor<double> ReferencePosition
        {
            get { return new ParameterAccessor<double>(this, "ReferencePosition"); }
        }
        public ParameterAccessor<double> EncoderIndexPosition
        {
            get { return new ParameterAccessor<double>(this, "EncoderIndexPosition"); }
        }
        public ParameterAccessor<double> CollRetrDist
        {
            get { return new ParameterAccessor<double>(this, "CollRetrDist"); }
        }
        public ParameterAccessor<double> CollRetrVel
        {
            get { return new ParameterAccessor<double>(this, "CollRetrVel"); }
        }
        public ParameterAccessor<double> AxisLength
        {
            get { return new ParameterAccessor<double>(this, "AxisLength"); }
        }
        /// <summary>
        /// CheckAxisLimit is bool-typed here as in the other drive classes.
        /// </summary>
        public ParameterAccessor<bool> CheckAxisLimit
        {
            get { return new ParameterAccessor<bool>(this, "CheckAxisLimit"); }
        }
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
        public ParameterAccessor<double> HomeDetCurr
        {
            get { return new ParameterAccessor<double>(this, "HomeDetCurr"); }
        }
        public ParameterAccessor<double> HomeSpd
        {
            get { return new ParameterAccessor<double>(this, "HomeSpd"); }
        }
        public ParameterAccessor<double> GearTransmissionRatio
        {
            get { return new ParameterAccessor<double>(this, "GearTransmissionRatio"); }
        }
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
        public ParameterAccessor<double> JerkConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "JerkConversionFactor"); }
        }
        public ParameterAccessor<double> IdxToEdgeTol
        {
            get { return new ParameterAccessor<double>(this, "IdxToEdgeTol"); }
        }
        /// <summary>
        /// As in DriveY, the axis limits close the DriveYGantry list, and no RailLength accessor is
        /// declared.
        /// </summary>
        public ParameterAccessor<double> UpperAxisLimit
        {
            get { return new ParameterAccessor<double>(this, "UpperAxisLimit"); }
        }
        public ParameterAccessor<double> LowerAxisLimit
        {
            get { return new ParameterAccessor<double>(this, "LowerAxisLimit"); }
        }

        #endregion properties
    }

    #endregion DriveYGantry

    #region DriveZ

    /// <summary>
    /// DriveZ carries the shared set plus six double accessors: FrictionSinCurrentAmplitude,
    /// FrictionCompensationGain, TeachingHelperCurrent, RetractDelay, RetractDistance and
    /// ImpactForce. These six appear only in DriveZ and DriveZGantry.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "DriveZDescription")]
    public class DriveZ : MachineObjectData, IPalDriveLinear
    {

        #region TypeName
        ///<summary>
        /// TypeName associated to this class and used throughout the software.
        ///</summary>
        public const string TypeName = "DriveZDescription";
        #endregion

        #region constructor
        /// <summary>
        /// Like the other drive constructors, this one is internal and stateless. It relies
        /// entirely on the wrapped MachineObjectData for parameter storage.
        /// </summary>
        internal DriveZ(MachineObjectData dataObject)
            : base(dataObject)
        {
        }
        #endregion constructor

        #region methods
        /// <summary>
        /// Creates a new DriveZ model object that may be sent to the server with
        /// IMachineObjects.UpdateObjects.
        /// </summary>
        /// <returns>A new DriveZ definition that can be sent to the server.</returns>
        public new DriveZ CreateUpdateObject()
        {
            // Only a DriveZ-typed reference reaches this hiding method. The result keeps the
            // Z-specific accessors because it is converted with ToModelObject<DriveZ>.
            return base.CreateUpdateObject().ToModelObject<DriveZ>();
        }
        #endregion methods

        #region properties

        private static ModelObjectAttribute Metadata
        {
            // Reflection here is limited to attributes declared on DriveZ itself, so the [0]
            // element is the DriveZDescription attribute.
            get { return typeof(DriveZ).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }
        /// <summary>
        /// Accessor creation follows the same rule as in the other drives: a new instance on each
        /// read, bound by the literal name.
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
        public ParameterAccessor<double> PositionErrorLimit
        {
            get { return new ParameterAccessor<double>(this, "PositionErrorLimit"); }
        }
        public ParameterAccessor<double> ReferencePosition
        {
            get { return new ParameterAccessor<double>(this, "ReferencePosition"); }
        }
        public ParameterAccessor<double> EncoderIndexPosition
        {
            get { return new ParameterAccessor<double>(this, "EncoderIndexPosition"); }
        }
        public ParameterAccessor<double> CollRetrDist
        {
            get { return new ParameterAccessor<double>(this, "CollRetrDist"); }
        }
        public ParameterAccessor<double> CollRetrVel
        {
            get { return new ParameterAccessor<double>(this, "CollRetrVel"); }
        }
        public ParameterAccessor<double> AxisLength
        {
            get { return new ParameterAccessor<double>(this, "AxisLength"); }
        }
        /// <summary>
        /// CheckAxisLimit together with IsCalibrated and IsHomed are the bool accessors of DriveZ.
        /// The device fields are int, and everything else is double.
        /// </summary>
        public ParameterAccessor<bool> CheckAxisLimit
        {
            get { return new ParameterAccessor<bool>(this, "CheckAxisLimit"); }
        }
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
        public ParameterAccessor<double> HomeDetCurr
        {
            get { return new ParameterAccessor<double>(this, "HomeDetCurr"); }
        }
        public ParameterAccessor<double> HomeSpd
        {
            get { return new ParameterAccessor<double>(this, "HomeSpd"); }
        }
        public ParameterAccessor<double> GearTransmissionRatio
        {
            get { return new ParameterAccessor<double>(this, "GearTransmissionRatio"); }
        }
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
        public ParameterAccessor<double> JerkConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "JerkConversionFactor"); }
        }
        /// <summary>
        /// FrictionSinCurrentAmplitude and FrictionCompensationGain are double accessors found only
        /// in the Z drive classes. Each is bound to its own literal name.
        /// </summary>
        public ParameterAccessor<double> FrictionSinCurrentAmplitude
        {
            get { return new ParameterAccessor<double>(this, "FrictionSinCurrentAmplitude"); }
        }
        public ParameterAccessor<double> FrictionCompensationGain
        {
            get { return new ParameterAccessor<double>(this, "FrictionCompensationGain"); }
        }
        /// <summary>
        /// TeachingHelperCurrent is another Z-only double accessor. It is used as it stands, with
        /// nothing computed from it here.
        /// </summary>
        public ParameterAccessor<double> TeachingHelperCurrent
        {
            get { return new ParameterAccessor<double>(this, "TeachingHelperCurrent"); }
        }
        public ParameterAccessor<double> IdxToEdgeTol
        {
            get { return new ParameterAccessor<double>(this, "IdxToEdgeTol"); }
        }
        public ParameterAccessor<double> UpperAxisLimit
        {
            get { return new ParameterAccessor<double>(this, "UpperAxisLimit"); }
        }
        public ParameterAccessor<double> LowerAxisLimit
        {
            get { return new ParameterAccessor<double>(this, "LowerAxisLimit"); }
        }
        /// <summary>
        /// RetractDelay and RetractDistance are bound to names different from CollRetrDist and
        /// CollRetrVel above. They therefore address separate parameters, even though all four
        /// names mention a retract.
        /// </summary>
        public ParameterAccessor<double> RetractDelay
        {
            get { return new ParameterAccessor<double>(this, "RetractDelay"); }
        }
        public ParameterAccessor<double> RetractDistance
        {
            get { return new ParameterAccessor<double>(this, "RetractDistance"); }
        }
        /// <summary>
        /// ImpactForce is the last accessor of DriveZ and is double-typed like the other Z-only
        /// parameters.
        /// </summary>
        public ParameterAccessor<double> ImpactForce
        {
            get { return new ParameterAccessor<double>(this, "ImpactForce"); }
        }

        #endregion properties
    }

    #endregion DriveZ

    #region DriveZGantry

    /// <summary>
    /// DriveZGantry declares the same parameter names, in the same order, as DriveZ. The two
    /// classes differ only in the attribute string, TypeName and the type named in
    /// CreateUpdateObject and Metadata.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "DriveZGantryDescription")]
    public class DriveZGantry : MachineObjectData, IPalDriveLinear
    {

        #region TypeName
        ///<summary>
        /// TypeName associated to this class and used throughout the software.
        ///</summary>
        public const string TypeName = "DriveZGantryDescription";
        #endregion

        #region constructor
        /// <summary>
        /// The DriveZGantry constructor forwards the wrapped data to the base and adds nothing
        /// else.
        /// </summary>
        internal DriveZGantry(MachineObjectData dataObject)
            : base(dataObject)
        {
        }
        #endregion constructor

        #region methods
        /// <summary>
        /// Creates a new DriveZGantry model object that may be sent to the server with
        /// IMachineObjects.UpdateObjects.
        /// </summary>
        /// <returns>A new DriveZGantry definition that can be sent to the server.</returns>
        public new DriveZGantry CreateUpdateObject()
        {
            // Converting with ToModelObject<DriveZGantry> keeps the Z-only accessors available on
            // the object returned for IMachineObjects.UpdateObjects.
            return base.CreateUpdateObject().ToModelObject<DriveZGantry>();
        }
        #endregion methods

        #region properties

        private static ModelObjectAttribute Metadata
        {
            // The lookup returns the DriveZGantryDescription attribute declared on this class.
            // Changing the typeof target would return a different description.
            get { return typeof(DriveZGantry).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }
        /// <summary>
        /// As in the other drive classes, each getter binds a new accessor to this object and to
        /// the literal parameter name.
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
        public ParameterAccessor<double> PositionErrorLimit
        {
            get { return new ParameterAccessor<double>(this, "PositionErrorLimit"); }
        }
        public ParameterAccessor<double> ReferencePosition
        {
            get { return new ParameterAccessor<double>(this, "ReferencePosition"); }
        }
        public ParameterAccessor<double> EncoderIndexPosition
        {
            get { return new ParameterAccessor<double>(this, "EncoderIndexPosition"); }
        }
        public ParameterAccessor<double> CollRetrDist
        {
            get { return new ParameterAccessor<double>(this, "CollRetrDist"); }
        }
        public ParameterAccessor<double> CollRetrVel
        {
            get { return new ParameterAccessor<double>(this, "CollRetrVel"); }
        }
        public ParameterAccessor<double> AxisLength
        {
            get { return new ParameterAccessor<double>(this, "AxisLength"); }
        }
        public ParameterAccessor<bool> CheckAxisLimit
        {
            get { return new ParameterAccessor<bool>(this, "CheckAxisLimit"); }
        }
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
        public ParameterAccessor<double> HomeDetCurr
        {
            get { return new ParameterAccessor<double>(this, "HomeDetCurr"); }
        }
        public ParameterAccessor<double> HomeSpd
        {
            get { return new ParameterAccessor<double>(this, "HomeSpd"); }
        }
        public ParameterAccessor<double> GearTransmissionRatio
        {
            get { return new ParameterAccessor<double>(this, "GearTransmissionRatio"); }
        }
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
        public ParameterAccessor<double> JerkConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "JerkConversionFactor"); }
        }
        /// <summary>
        /// The friction and teaching accessors mirror those of DriveZ and use the same literal
        /// names.
        /// </summary>
        public ParameterAccessor<double> FrictionSinCurrentAmplitude
        {
            get { return new ParameterAccessor<double>(this, "FrictionSinCurrentAmplitude"); }
        }
        public ParameterAccessor<double> FrictionCompensationGain
        {
            get { return new ParameterAccessor<double>(this, "FrictionCompensationGain"); }
        }
        public ParameterAccessor<double> TeachingHelperCurrent
        {
            get { return new ParameterAccessor<double>(this, "TeachingHelperCurrent"); }
        }
        public ParameterAccessor<double> IdxToEdgeTol
        {
            get { return new ParameterAccessor<double>(this, "IdxToEdgeTol"); }
        }
        public ParameterAccessor<double> UpperAxisLimit
        {
            get { return new ParameterAccessor<double>(this, "UpperAxisLimit"); }
        }
        public ParameterAccessor<double> LowerAxisLimit
        {
            get { return new ParameterAccessor<double>(this, "LowerAxisLimit"); }
        }
        /// <summary>
        /// RetractDelay, RetractDistance and ImpactForce close the DriveZGantry list as they close
        /// DriveZ. All three are double-typed and are bound by name only.
        /// </summary>
        public ParameterAccessor<double> RetractDelay
        {
            get { return new ParameterAccessor<double>(this, "RetractDelay"); }
        }
        public ParameterAccessor<double> RetractDistance
        {
            get { return new ParameterAccessor<double>(this, "RetractDistance"); }
        }
        public ParameterAccessor<double> ImpactForce
        {
            get { return new ParameterAccessor<double>(this, "ImpactForce"); }
        }

        #endregion properties
    }

    #endregion DriveZGantry
}
