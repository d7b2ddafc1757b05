/*
 * Exposes a gripper adapter type's settings as typed accessors over the machine object data passed
 * to the internal constructor. Each getter builds a new ParameterAccessor bound to this instance
 * and a fixed name, so the values live in the underlying data rather than in fields.
 * CreateUpdateObject converts the base update object back to this type so the copy keeps these
 * accessors.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Telbezo.Palplus.PalPlusApi;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Mathematics;
    using Telbezo.Palplus.Base.ParameterFramework;

/// <summary>
/// ModelObject type GenericGripperAdapterType
/// </summary>

[ModelObject(ModelObjectType.MachineObject, "GenericGripperAdapterTypeDescription")]
public class GenericGripperAdapterType : MachineObjectData, ICopyable, IXmlSerializable, ICreatable, ITemplateBasedMachineObjectType, IToolTipType, ITemplateBasedMachineObject
{
    /// <summary>
    /// Same text as the ModelObject attribute argument, kept as a second literal.
    /// </summary>
    public const string TypeName = "GenericGripperAdapterTypeDescription";

    /// <summary>
    /// Initializes a new instance of the <see cref="GenericGripperAdapterType"/> class.
    /// </summary>
    /// <param name="dataObject">The machine object data.</param>
    internal GenericGripperAdapterType(MachineObjectData dataObject)
        : base(dataObject)
    {
    }

    /// <summary>
    /// Create a update object.
    /// </summary>
    /// <returns>The created update object.</returns>
    public new GenericGripperAdapterType CreateUpdateObject()
    {
        // Declared with new, so a caller using a MachineObjectData reference reaches the base
        // method instead of this typed wrapper.
        return base.CreateUpdateObject().ToModelObject<GenericGripperAdapterType>();
    }

    /// <summary>
    /// Gets the model object attribute.
    /// </summary>
    /// <value>The model object attribute.</value>
    private static ModelObjectAttribute Metadata
    {
        get
        {
            // Index 0 is valid because the class itself declares one ModelObject attribute, and
            // the false argument excludes inherited ones.
            return typeof(GenericGripperAdapterType).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
        }
    }
    public ParameterAccessor<bool> IsImmutable 
    { 
        get 
        { 
            return new ParameterAccessor<bool>(this, "IsImmutable"); 
        } 
    }
    public ParameterAccessor<bool> IsEmbeddedResource 
    { 
        get 
        { 
            return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); 
        } 
    }
    /// <summary>
    /// Offset holds a Vector from the mathematics namespace, so the accessor reads and writes a
    /// whole vector value rather than separate coordinates.
    /// </summary>
    public ParameterAccessor<Telbezo.Palplus.Base.Mathematics.Vector> Offset 
    { 
        get 
        { 
            return new ParameterAccessor<Telbezo.Palplus.Base.Mathematics.Vector>(this, "Offset"); 
        } 
    }
    public ParameterAccessor<double> RestDistance 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "RestDistance"); 
        } 
    }
    public ParameterAccessor<double> PreloadDistance 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "PreloadDistance"); 
        } 
    }
    public ParameterAccessor<bool> MagneticAttachment 
    { 
        get 
        { 
            return new ParameterAccessor<bool>(this, "MagneticAttachment"); 
        } 
    }
    public ParameterAccessor<double> DefaultGrabDistance 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "DefaultGrabDistance"); 
        } 
    }
    public ParameterAccessor<double> DefaultGripForce 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "DefaultGripForce"); 
        } 
    }
    /// <summary>
    /// DefaultGripDirection is an int parameter; this class contains no mapping from its values to
    /// directions.
    /// </summary>
    public ParameterAccessor<int> DefaultGripDirection 
    { 
        get 
        { 
            return new ParameterAccessor<int>(this, "DefaultGripDirection"); 
        } 
    }
    public ParameterAccessor<double> DefaultRelReleaseDistance 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "DefaultRelReleaseDistance"); 
        } 
    }
    /// <summary>
    /// TeachingAllowed, like IsImmutable and IsEmbeddedResource, is a bool parameter whose effect
    /// is not applied here. This class only reads and writes the stored flag.
    /// </summary>
    public ParameterAccessor<bool> TeachingAllowed 
    { 
        get 
        { 
            return new ParameterAccessor<bool>(this, "TeachingAllowed"); 
        } 
    }
}


}
