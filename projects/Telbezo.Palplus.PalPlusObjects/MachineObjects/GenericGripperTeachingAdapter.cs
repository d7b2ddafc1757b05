namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Telbezo.Palplus.PalPlusApi;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Mathematics;
    using Telbezo.Palplus.Base.ParameterFramework;

/// <summary>
/// ModelObject type GenericGripperTeachingAdapter
/// </summary>

[ModelObject(ModelObjectType.MachineObject, "GenericGripperTeachingAdapterDescription")]
public class GenericGripperTeachingAdapter : MachineObjectData, IUnique, IXmlSerializable, IAutomaticallyCreated, IToolTipType
{
    /// <summary>
    /// Has to stay equal to the description name given in the ModelObject attribute, since the type
    /// is matched to its description by that string.
    /// </summary>
    public const string TypeName = "GenericGripperTeachingAdapterDescription";

    /// <summary>
    /// Initializes a new instance of the <see cref="GenericGripperTeachingAdapter"/> class.
    /// </summary>
    /// <param name="dataObject">The machine object data.</param>
    internal GenericGripperTeachingAdapter(MachineObjectData dataObject)
        : base(dataObject)
    {
    }

    /// <summary>
    /// Create a update object.
    /// </summary>
    /// <returns>The created update object.</returns>
    public new GenericGripperTeachingAdapter CreateUpdateObject()
    {
        // Wraps the base update object in this type again so that Id and Offset stay reachable on
        // the copy.
        return base.CreateUpdateObject().ToModelObject<GenericGripperTeachingAdapter>();
    }

    /// <summary>
    /// Gets the model object attribute.
    /// </summary>
    /// <value>The model object attribute.</value>
    private static ModelObjectAttribute Metadata
    {
        get
        {
            // Throws if the ModelObject attribute is ever removed, because the first array element
            // is read unchecked.
            return typeof(GenericGripperTeachingAdapter).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
        }
    }
    public ParameterAccessor<int> Id 
    { 
        get 
        { 
            // The parameter name string is case-sensitive against the description; a typo surfaces
            // only at runtime.
            return new ParameterAccessor<int>(this, "Id"); 
        } 
    }
    public ParameterAccessor<Telbezo.Palplus.Base.Mathematics.Vector> Offset 
    { 
        get 
        { 
            // Same "Offset" parameter name as on the adapter type, but it is bound to this object,
            // so the two values are held separately.
            return new ParameterAccessor<Telbezo.Palplus.Base.Mathematics.Vector>(this, "Offset"); 
        } 
    }
}


}
