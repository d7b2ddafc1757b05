/*
 * Wraps a machine object of the plunger-drive type in a typed class. The ModelObject attribute
 * binds the class to the object type named by TypeName. Each public property hands out a
 * ParameterAccessor tied to this instance and one fixed parameter name. Instances are only built
 * inside the assembly from existing MachineObjectData. CreateUpdateObject turns the base update
 * object back into this same type, so edits go through the same accessors. The class declares no
 * fields, so every parameter value is reached through an accessor created on demand.
 */
using System;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects{
///<summary>
/// DilutorPlungerDrive-class
///</summary>
[ModelObject(ModelObjectType.MachineObject, TypeName)]
public class DilutorPlungerDrive : MachineObjectData, IPlunger // Interfaces!
{
    // <summary>
    // type name for this class. Type name must match the object type name of the PalPlus object.
    // </summary>
    public const string TypeName = "DilutorPlungerDriveDescription";
    /// <summary>
    /// Being internal, this constructor stops code outside the assembly from wrapping arbitrary
    /// data. The data object goes straight to the base class, and no check of its object type
    /// happens on this line.
    /// </summary>
    internal DilutorPlungerDrive(MachineObjectData dataObject) : base(dataObject) { /*is called in palPlusObjectsExtensions*/}
    /// <summary>
    /// Return a value that is a copy of this instance, but can be modified.
    /// </summary>
    public DilutorPlungerDrive CreateUpdateObject()
    {
        // The base call returns a plain MachineObjectData update object.
        // ToModelObject<DilutorPlungerDrive> converts it back into this class, so the caller still
        // has typed accessors such as ActualPosition or IsHomed on the result.
        return base.CreateUpdateObject().ToModelObject<DilutorPlungerDrive>();
    }
    private static ModelObjectAttribute Metadata
    {
        get
        {
            // Reads the ModelObject attribute declared on this class itself, since inherit is
            // false. Indexing with [0] throws if that attribute is removed, so the attribute above
            // the class must stay for this property to work.
            return typeof(DilutorPlungerDrive).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
        }
    }
    /// <summary>
    /// DeviceWriteMapId-class
    ///</summary>
    public ParameterAccessor<int> DeviceWriteMapId
    {
        // Each read of a property builds a new accessor, so two reads return two accessor objects
        // bound to the same instance. Which parameter is reached depends on the quoted string, not
        // on the property name.
        get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
    }
    /// <summary>
    /// DeviceError-class
    ///</summary>
    public ParameterAccessor<int> DeviceError
    {
        get { return new ParameterAccessor<int>(this, "DeviceError"); }
    }
    /// <summary>
    /// DeviceState-class
    ///</summary>
    public ParameterAccessor<int> DeviceState
    {
        // DeviceWriteMapId, DeviceError and DeviceState are declared here exactly as in
        // DilutorBubbleDetector, DilutorValveDrive and PumpModule, each as an int accessor.
        get { return new ParameterAccessor<int>(this, "DeviceState"); }
    }
    /// <summary>
    /// DynRedFactor-class
    ///</summary>
    public ParameterAccessor<double> DynRedFactor
    {
        get { return new ParameterAccessor<double>(this, "DynRedFactor"); }
    }
    /// <summary>
    /// IsCalibrated-class
    ///</summary>
    public ParameterAccessor<bool> IsCalibrated
    {
        // IsCalibrated and IsHomed are the only bool accessors among the state values; the
        // positions around them are doubles.
        get { return new ParameterAccessor<bool>(this, "IsCalibrated"); }
    }
    /// <summary>
    /// IsHomed-class
    ///</summary>
    public ParameterAccessor<bool> IsHomed
    {
        get { return new ParameterAccessor<bool>(this, "IsHomed"); }
    }
    /// <summary>
    /// ActualPosition-class
    ///</summary>
    public ParameterAccessor<double> ActualPosition
    {
        get { return new ParameterAccessor<double>(this, "ActualPosition"); }
    }
    /// <summary>
    /// PositionErrorLimit-class
    ///</summary>
    public ParameterAccessor<double> PositionErrorLimit
    {
        get { return new ParameterAccessor<double>(this, "PositionErrorLimit"); }
    }
    /// <summary>
    /// ReferencePosition-class
    ///</summary>
    public ParameterAccessor<double> ReferencePosition
    {
        get { return new ParameterAccessor<double>(this, "ReferencePosition"); }
    }
    /// <summary>
    /// EncoderIndexPosition-class
    ///</summary>
    public ParameterAccessor<double> EncoderIndexPosition
    {
        get { return new ParameterAccessor<double>(this, "EncoderIndexPosition"); }
    }
    /// <summary>
    /// CollRetrDist-class
    ///</summary>
    public ParameterAccessor<double> CollRetrDist
    {
        // The compiler does not check the quoted names, so a typo in an abbreviated string such as
        // CollRetrDist compiles and only shows up when the accessor is used.
        get { return new ParameterAccessor<double>(this, "CollRetrDist"); }
    }
    /// <summary>
    /// CollRetrVel-class
    ///</summary>
    public ParameterAccessor<double> CollRetrVel
    {
        get { return new ParameterAccessor<double>(this, "CollRetrVel"); }
    }
    /// <summary>
    /// AxisLength-class
    ///</summary>
    public ParameterAccessor<double> AxisLength
    {
        get { return new ParameterAccessor<double>(this, "AxisLength"); }
    }
    /// <summary>
    /// CheckAxisLimit-class
    ///</summary>
    public ParameterAccessor<bool> CheckAxisLimit
    {
        // CheckAxisLimit is a bool next to the double accessors AxisLength, UpperAxisLimit and
        // LowerAxisLimit. This class stores none of them and links none of them.
        get { return new ParameterAccessor<bool>(this, "CheckAxisLimit"); }
    }
    /// <summary>
    /// VelocityMax-class
    ///</summary>
    public ParameterAccessor<double> VelocityMax
    {
        get { return new ParameterAccessor<double>(this, "VelocityMax"); }
    }
    /// <summary>
    /// AccelerationMax-class
    ///</summary>
    public ParameterAccessor<double> AccelerationMax
    {
        get { return new ParameterAccessor<double>(this, "AccelerationMax"); }
    }
    /// <summary>
    /// DecelerationMax-class
    ///</summary>
    public ParameterAccessor<double> DecelerationMax
    {
        get { return new ParameterAccessor<double>(this, "DecelerationMax"); }
    }
    /// <summary>
    /// JerkMax-class
    ///</summary>
    public ParameterAccessor<double> JerkMax
    {
        // VelocityMax, AccelerationMax, DecelerationMax and JerkMax are four independent double
        // accessors, and nothing in this class limits a value against them.
        get { return new ParameterAccessor<double>(this, "JerkMax"); }
    }
    /// <summary>
    /// HomeDetCurr-class
    ///</summary>
    public ParameterAccessor<double> HomeDetCurr
    {
        get { return new ParameterAccessor<double>(this, "HomeDetCurr"); }
    }
    /// <summary>
    /// HomingRetract-class
    ///</summary>
    public ParameterAccessor<double> HomingRetract
    {
        get { return new ParameterAccessor<double>(this, "HomingRetract"); }
    }
    /// <summary>
    /// HomeSpd-class
    ///</summary>
    public ParameterAccessor<double> HomeSpd
    {
        get { return new ParameterAccessor<double>(this, "HomeSpd"); }
    }
    /// <summary>
    /// GearTransmissionRatio-class
    ///</summary>
    public ParameterAccessor<double> GearTransmissionRatio
    {
        get { return new ParameterAccessor<double>(this, "GearTransmissionRatio"); }
    }
    /// <summary>
    /// LengthConversionFactor-class
    ///</summary>
    public ParameterAccessor<double> LengthConversionFactor
    {
        // Length, velocity, acceleration and jerk each have their own conversion factor accessor,
        // and GearTransmissionRatio is separate from all four. No conversion is computed in this
        // class.
        get { return new ParameterAccessor<double>(this, "LengthConversionFactor"); }
    }
    /// <summary>
    /// VelocityConversionFactor-class
    ///</summary>
    public ParameterAccessor<double> VelocityConversionFactor
    {
        get { return new ParameterAccessor<double>(this, "VelocityConversionFactor"); }
    }
    /// <summary>
    /// AccelerationConversionFactor-class
    ///</summary>
    public ParameterAccessor<double> AccelerationConversionFactor
    {
        get { return new ParameterAccessor<double>(this, "AccelerationConversionFactor"); }
    }
    /// <summary>
    /// JerkConversionFactor-class
    ///</summary>
    public ParameterAccessor<double> JerkConversionFactor
    {
        get { return new ParameterAccessor<double>(this, "JerkConversionFactor"); }
    }
    /// <summary>
    /// IdxToEdgeTol-class
    ///</summary>
    public ParameterAccessor<double> IdxToEdgeTol
    {
        get { return new ParameterAccessor<double>(this, "IdxToEdgeTol"); }
    }
    /// <summary>
    /// UpperAxisLimit-class
    ///</summary>
    public ParameterAccessor<double> UpperAxisLimit
    {
        get { return new ParameterAccessor<double>(this, "UpperAxisLimit"); }
    }
    /// <summary>
    /// LowerAxisLimit-class
    ///</summary>
    public ParameterAccessor<double> LowerAxisLimit
    {
        // No check in this class keeps LowerAxisLimit below UpperAxisLimit; each bound is read and
        // written on its own.
        get { return new ParameterAccessor<double>(this, "LowerAxisLimit"); }
    }
}
}
