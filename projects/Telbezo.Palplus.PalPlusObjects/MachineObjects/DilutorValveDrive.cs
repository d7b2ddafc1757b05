using System;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects{
///<summary>
/// DilutorValveDrive-class
///</summary>
[ModelObject(ModelObjectType.MachineObject, TypeName)]
public class DilutorValveDrive : MachineObjectData, IValveDrive // Interfaces!
{
    // <summary>
    // type name for this class. Type name must match the object type name of the PalPlus object.
    // </summary>
    public const string TypeName = "DilutorValveDriveDescription";
    /// <summary>
    /// Only internal code can wrap an existing data object, so a typed wrapper cannot be built from
    /// outside this assembly.
    /// </summary>
    internal DilutorValveDrive(MachineObjectData dataObject) : base(dataObject) { /*is called in palPlusObjectsExtensions*/}
    /// <summary>
    /// Return a value that is a copy of this instance, but can be modified.
    /// </summary>
    public DilutorValveDrive CreateUpdateObject()
    {
        // The base copy comes back untyped; ToModelObject turns it back into a DilutorValveDrive,
        // so callers edit the copy and leave this instance unchanged.
        return base.CreateUpdateObject().ToModelObject<DilutorValveDrive>();
    }
    private static ModelObjectAttribute Metadata
    {
        get
        {
            // Indexing [0] throws if the class loses its ModelObject attribute, and the "as" cast
            // yields null if the first match is not a ModelObjectAttribute.
            return typeof(DilutorValveDrive).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
        }
    }
    /// <summary>
    /// DeviceWriteMapId-class
    ///</summary>
    public ParameterAccessor<int> DeviceWriteMapId
    {
        // Every get builds a fresh accessor bound to this instance and to the parameter name as a
        // string. The string, not the property name, picks the parameter, so renaming the property
        // leaves the lookup unchanged.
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
        get { return new ParameterAccessor<int>(this, "DeviceState"); }
    }
    /// <summary>
    /// DynRedFactor-class
    ///</summary>
    public ParameterAccessor<double> DynRedFactor
    {
        // The double parameters share one pattern: the name string must match the device parameter
        // exactly, and the type argument fixes how its value is read.
        get { return new ParameterAccessor<double>(this, "DynRedFactor"); }
    }
    /// <summary>
    /// IsCalibrated-class
    ///</summary>
    public ParameterAccessor<bool> IsCalibrated
    {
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
    /// ValveType-class
    ///</summary>
    public ParameterAccessor<MachineObjectReference> ValveType
    {
        // ValveType holds a reference to another machine object, not the object itself.
        get { return new ParameterAccessor<MachineObjectReference>(this, "ValveType"); }
    }
    /// <summary>
    /// ValveTypeConfig-class
    ///</summary>
    public ParameterAccessor<string> ValveTypeConfig
    {
        // ValveTypeConfig is read as plain text.
        get { return new ParameterAccessor<string>(this, "ValveTypeConfig"); }
    }
    /// <summary>
    /// RawPosition-class
    ///</summary>
    public ParameterAccessor<double> RawPosition
    {
        get { return new ParameterAccessor<double>(this, "RawPosition"); }
    }
    /// <summary>
    /// ReferencePositionOffset-class
    ///</summary>
    public ParameterAccessor<double> ReferencePositionOffset
    {
        get { return new ParameterAccessor<double>(this, "ReferencePositionOffset"); }
    }
    /// <summary>
    /// ReferencePosition-class
    ///</summary>
    public ParameterAccessor<double> ReferencePosition
    {
        get { return new ParameterAccessor<double>(this, "ReferencePosition"); }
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
    /// PositionError-class
    ///</summary>
    public ParameterAccessor<double> PositionError
    {
        get { return new ParameterAccessor<double>(this, "PositionError"); }
    }
}
}
