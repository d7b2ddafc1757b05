using System;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects{
///<summary>
/// DilutorBubbleDetector-class
///</summary>
[ModelObject(ModelObjectType.MachineObject, TypeName)]
public class DilutorBubbleDetector : MachineObjectData, IPalBusObject // Interfaces!
{
    // <summary>
    // type name for this class. Type name must match the object type name of the PalPlus object.
    // </summary>
    public const string TypeName = "DilutorBubbleDetectorDescription";
    /// <summary>
    /// Only internal code can wrap an existing data object, so a typed wrapper cannot be built from
    /// outside this assembly.
    /// </summary>
    internal DilutorBubbleDetector(MachineObjectData dataObject) : base(dataObject) { /*is called in palPlusObjectsExtensions*/}
    /// <summary>
    /// Return a value that is a copy of this instance, but can be modified.
    /// </summary>
    public DilutorBubbleDetector CreateUpdateObject()
    {
        // ToolModelObject returns the untyped copy as a DilutorBubbleDetector, so edits go to the
        // copy and leave this instance unchanged.
        return base.CreateUpdateObject().ToModelObject<DilutorBubbleDetector>();
    }
    private static ModelObjectAttribute Metadata
    {
        get
        {
            // Indexing [0] throws if the ModelObject attribute is removed from the class.
            return typeof(DilutorBubbleDetector).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
        }
    }
    /// <summary>
    /// DeviceWriteMapId-class
    ///</summary>
    public ParameterAccessor<int> DeviceWriteMapId
    {
        // Every get builds a fresh accessor keyed by the name string, which must match the device
        // parameter name exactly.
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
}
}
