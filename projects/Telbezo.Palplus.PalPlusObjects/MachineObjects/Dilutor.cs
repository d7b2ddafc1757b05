using System;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects{
///<summary>
/// Dilutor-class
///</summary>
[ModelObject(ModelObjectType.MachineObject, TypeName)]
public class Dilutor : MachineObjectData, IDilutor // Interfaces!
{
    // <summary>
    // type name for this class. Type name must match the object type name of the PalPlus object.
    // </summary>
    public const string TypeName = "DilutorDescription";
    /// <summary>
    /// Only internal code can wrap an existing data object, so a typed wrapper cannot be built from
    /// outside this assembly.
    /// </summary>
    internal Dilutor(MachineObjectData dataObject) : base(dataObject) { /*is called in palPlusObjectsExtensions*/}
    /// <summary>
    /// Return a value that is a copy of this instance, but can be modified.
    /// </summary>
    public Dilutor CreateUpdateObject()
    {
        // ToModelObject returns the untyped copy as a Dilutor, so edits go to the copy and leave
        // this instance unchanged.
        return base.CreateUpdateObject().ToModelObject<Dilutor>();
    }
    private static ModelObjectAttribute Metadata
    {
        get
        {
            // Indexing [0] throws if the ModelObject attribute is removed from the class.
            return typeof(Dilutor).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
        }
    }
    /// <summary>
    /// SyringeType-class
    ///</summary>
    public ParameterAccessor<MachineObjectReference> SyringeType
    {
        // SyringeType and ValveType hold references to other machine objects, not the objects
        // themselves.
        get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); }
    }
    /// <summary>
    /// ValveType-class
    ///</summary>
    public ParameterAccessor<MachineObjectReference> ValveType
    {
        get { return new ParameterAccessor<MachineObjectReference>(this, "ValveType"); }
    }
    /// <summary>
    /// FluidPort1-class
    ///</summary>
    public ParameterAccessor<string> FluidPort1
    {
        // There are eight fluid ports, each its own string parameter, and the number in the name
        // string picks the port. A ninth port would need its own accessor, since none is built
        // from an index.
        get { return new ParameterAccessor<string>(this, "FluidPort1"); }
    }
    /// <summary>
    /// FluidPort2-class
    ///</summary>
    public ParameterAccessor<string> FluidPort2
    {
        get { return new ParameterAccessor<string>(this, "FluidPort2"); }
    }
    /// <summary>
    /// FluidPort3-class
    ///</summary>
    public ParameterAccessor<string> FluidPort3
    {
        get { return new ParameterAccessor<string>(this, "FluidPort3"); }
    }
    /// <summary>
    /// FluidPort4-class
    ///</summary>
    public ParameterAccessor<string> FluidPort4
    {
        get { return new ParameterAccessor<string>(this, "FluidPort4"); }
    }
    /// <summary>
    /// FluidPort5-class
    ///</summary>
    public ParameterAccessor<string> FluidPort5
    {
        get { return new ParameterAccessor<string>(this, "FluidPort5"); }
    }
    /// <summary>
    /// FluidPort6-class
    ///</summary>
    public ParameterAccessor<string> FluidPort6
    {
        get { return new ParameterAccessor<string>(this, "FluidPort6"); }
    }
    /// <summary>
    /// FluidPort7-class
    ///</summary>
    public ParameterAccessor<string> FluidPort7
    {
        get { return new ParameterAccessor<string>(this, "FluidPort7"); }
    }
    /// <summary>
    /// FluidPort8-class
    ///</summary>
    public ParameterAccessor<string> FluidPort8
    {
        get { return new ParameterAccessor<string>(this, "FluidPort8"); }
    }
}
}
