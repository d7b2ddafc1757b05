/*
 * Presents a linear drive's parameters as typed accessors over the machine object data given to
 * the internal constructor. It has the same members as DeCapperBracketDrive plus two screwing
 * current values. Each getter makes a new ParameterAccessor bound to this instance and a fixed
 * parameter name, so the class holds no values itself. CreateUpdateObject asks the base class for
 * an update object and converts it back to this type, so the copy keeps these accessors. The
 * ModelObject attribute names the DeCapperJawChuckDriveDescription type, which the TypeName
 * constant repeats.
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
/// ModelObject type DeCapperJawChuckDrive
/// </summary>

[ModelObject(ModelObjectType.MachineObject, "DeCapperJawChuckDriveDescription")]
public class DeCapperJawChuckDrive : MachineObjectData, IPalDriveLinear, IDataPublisher, IComposite
{
    /// <summary>
    /// Mirrors the attribute's string as a separate literal. Neither value is derived from the
    /// other, so keeping them equal is a manual rule.
    /// </summary>
    public const string TypeName = "DeCapperJawChuckDriveDescription";

    /// <summary>
    /// Initializes a new instance of the <see cref="DeCapperJawChuckDrive"/> class.
    /// </summary>
    /// <param name="dataObject">The machine object data.</param>
    internal DeCapperJawChuckDrive(MachineObjectData dataObject)
        : base(dataObject)
    {
    }

    /// <summary>
    /// Create a update object.
    /// </summary>
    /// <returns>The created update object.</returns>
    public new DeCapperJawChuckDrive CreateUpdateObject()
    {
        // The new modifier hides the base method rather than overriding it. The typed result is
        // returned only when the call is made through a DeCapperJawChuckDrive reference.
        return base.CreateUpdateObject().ToModelObject<DeCapperJawChuckDrive>();
    }

    /// <summary>
    /// Gets the model object attribute.
    /// </summary>
    /// <value>The model object attribute.</value>
    private static ModelObjectAttribute Metadata
    {
        get
        {
            // GetCustomAttributes with false ignores attributes on base classes and returns an
            // object array. With the single ModelObject attribute declared here, index 0 holds it,
            // and the as cast turns any other type into null.
            return typeof(DeCapperJawChuckDrive).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
        }
    }
    /// <summary>
    /// Every accessor here follows one pattern. The generic argument fixes the value type that is
    /// read and written, and the literal, not the property name, selects the parameter. Renaming a
    /// property keeps the data binding; editing the string changes it.
    /// </summary>
    public ParameterAccessor<int> DeviceWriteMapId 
    { 
        get 
        { 
            return new ParameterAccessor<int>(this, "DeviceWriteMapId"); 
        } 
    }
    public ParameterAccessor<int> DeviceError 
    { 
        get 
        { 
            return new ParameterAccessor<int>(this, "DeviceError"); 
        } 
    }
    public ParameterAccessor<int> DeviceState 
    { 
        get 
        { 
            return new ParameterAccessor<int>(this, "DeviceState"); 
        } 
    }
    public ParameterAccessor<double> DynRedFactor 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "DynRedFactor"); 
        } 
    }
    public ParameterAccessor<bool> IsCalibrated 
    { 
        get 
        { 
            return new ParameterAccessor<bool>(this, "IsCalibrated"); 
        } 
    }
    public ParameterAccessor<bool> IsHomed 
    { 
        get 
        { 
            return new ParameterAccessor<bool>(this, "IsHomed"); 
        } 
    }
    /// <summary>
    /// Every read builds a new accessor, so two reads of ActualPosition produce two accessor
    /// objects aimed at the same named parameter of this instance.
    /// </summary>
    public ParameterAccessor<double> ActualPosition 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "ActualPosition"); 
        } 
    }
    public ParameterAccessor<double> PositionErrorLimit 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "PositionErrorLimit"); 
        } 
    }
    public ParameterAccessor<double> ReferencePosition 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "ReferencePosition"); 
        } 
    }
    public ParameterAccessor<double> EncoderIndexPosition 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "EncoderIndexPosition"); 
        } 
    }
    public ParameterAccessor<double> CollRetrDist 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "CollRetrDist"); 
        } 
    }
    public ParameterAccessor<double> CollRetrVel 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "CollRetrVel"); 
        } 
    }
    public ParameterAccessor<double> AxisLength 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "AxisLength"); 
        } 
    }
    /// <summary>
    /// CheckAxisLimit is a boolean parameter kept beside AxisLength and the upper and lower limits
    /// further down. This class does not consult it or compare the limits; it only exposes them.
    /// </summary>
    public ParameterAccessor<bool> CheckAxisLimit 
    { 
        get 
        { 
            return new ParameterAccessor<bool>(this, "CheckAxisLimit"); 
        } 
    }
    public ParameterAccessor<double> VelocityMax 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "VelocityMax"); 
        } 
    }
    public ParameterAccessor<double> AccelerationMax 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "AccelerationMax"); 
        } 
    }
    public ParameterAccessor<double> DecelerationMax 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "DecelerationMax"); 
        } 
    }
    public ParameterAccessor<double> JerkMax 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "JerkMax"); 
        } 
    }
    public ParameterAccessor<double> HomeDetCurr 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "HomeDetCurr"); 
        } 
    }
    public ParameterAccessor<double> HomeSpd 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "HomeSpd"); 
        } 
    }
    public ParameterAccessor<double> GearTransmissionRatio 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "GearTransmissionRatio"); 
        } 
    }
    public ParameterAccessor<double> LengthConversionFactor 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "LengthConversionFactor"); 
        } 
    }
    public ParameterAccessor<double> VelocityConversionFactor 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "VelocityConversionFactor"); 
        } 
    }
    public ParameterAccessor<double> AccelerationConversionFactor 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "AccelerationConversionFactor"); 
        } 
    }
    public ParameterAccessor<double> JerkConversionFactor 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "JerkConversionFactor"); 
        } 
    }
    public ParameterAccessor<double> IdxToEdgeTol 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "IdxToEdgeTol"); 
        } 
    }
    public ParameterAccessor<double> UpperAxisLimit 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "UpperAxisLimit"); 
        } 
    }
    public ParameterAccessor<double> LowerAxisLimit 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "LowerAxisLimit"); 
        } 
    }
    /// <summary>
    /// ScrewingCurrent1 and ScrewingCurrent2 are the only members not also found in
    /// DeCapperBracketDrive. Both are independent doubles, and the class sets no relation or order
    /// between them.
    /// </summary>
    public ParameterAccessor<double> ScrewingCurrent1 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "ScrewingCurrent1"); 
        } 
    }
    public ParameterAccessor<double> ScrewingCurrent2 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "ScrewingCurrent2"); 
        } 
    }
}


}
