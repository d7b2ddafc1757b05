/*
 * Exposes a linear drive's parameters as typed accessors over the machine object data handed to
 * the internal constructor. Every property getter builds a new ParameterAccessor bound to this
 * instance and to a fixed parameter name string. The class therefore holds no values itself, and
 * each read or write goes through the accessor to the underlying data. CreateUpdateObject gets an
 * update object from the base class and converts it back into this type, so the copy being changed
 * keeps the typed accessors. The ModelObject attribute ties the class to the
 * DeCapperBracketDriveDescription type name, which the TypeName constant repeats.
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
/// ModelObject type DeCapperBracketDrive
/// </summary>

[ModelObject(ModelObjectType.MachineObject, "DeCapperBracketDriveDescription")]
public class DeCapperBracketDrive : MachineObjectData, IPalDriveLinear, IDataPublisher, IComposite
{
    /// <summary>
    /// Equals the string passed to the ModelObject attribute above, but the two are separate
    /// literals, so a change to one does not carry over to the other.
    /// </summary>
    public const string TypeName = "DeCapperBracketDriveDescription";

    /// <summary>
    /// Initializes a new instance of the <see cref="DeCapperBracketDrive"/> class.
    /// </summary>
    /// <param name="dataObject">The machine object data.</param>
    internal DeCapperBracketDrive(MachineObjectData dataObject)
        : base(dataObject)
    {
    }

    /// <summary>
    /// Create a update object.
    /// </summary>
    /// <returns>The created update object.</returns>
    public new DeCapperBracketDrive CreateUpdateObject()
    {
        // This hides the base method with new rather than overriding it. A caller holding this
        // object through a MachineObjectData reference gets the base version and its untyped
        // result; only calls through a DeCapperBracketDrive reference reach this conversion.
        return base.CreateUpdateObject().ToModelObject<DeCapperBracketDrive>();
    }

    /// <summary>
    /// Gets the model object attribute.
    /// </summary>
    /// <value>The model object attribute.</value>
    private static ModelObjectAttribute Metadata
    {
        get
        {
            // Reads the ModelObject attribute by reflection, and the false argument leaves out
            // inherited attributes. The class declares exactly one, so element 0 is that
            // attribute; the as cast gives null rather than throwing if the element were some
            // other type.
            return typeof(DeCapperBracketDrive).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
        }
    }
    /// <summary>
    /// The accessor is keyed only by the string literal, not by the property name. Renaming the
    /// property leaves the stored parameter unchanged, while editing the literal points the
    /// accessor at a different parameter.
    /// </summary>
    public ParameterAccessor<int> DeviceWriteMapId 
    { 
        get 
        { 
            // A fresh accessor is created on every read. For example, reading DeviceWriteMapId
            // twice gives two distinct accessor objects, both referring to the same named
            // parameter of this instance.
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
    /// <summary>
    /// GearTransmissionRatio and the four conversion factors that follow are plain doubles. This
    /// class does not apply them to ActualPosition or to the maximum values; it only exposes them.
    /// </summary>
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
    /// <summary>
    /// UpperAxisLimit and LowerAxisLimit are independent parameters. The class does not order them
    /// or check them against AxisLength or CheckAxisLimit, so any such rule lives outside this
    /// accessor layer.
    /// </summary>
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
}


}
