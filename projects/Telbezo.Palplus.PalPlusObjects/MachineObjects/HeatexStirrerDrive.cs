/*
 * Exposes a rotative drive's parameters as typed accessors over the machine object data passed to
 * the internal constructor. Each getter makes a new ParameterAccessor bound to this instance and a
 * fixed name, and CreateUpdateObject converts the base update object back to this type. Its
 * members are a subset of those on the linear drive classes, ending with the gear ratio and three
 * conversion factors. It has no axis limits, maximum values or jerk factor.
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
/// ModelObject type HeatexStirrerDrive
/// </summary>

[ModelObject(ModelObjectType.MachineObject, "HeatexStirrerDriveDescription")]
public class HeatexStirrerDrive : MachineObjectData, IPalDriveRotative, IComposite
{
    /// <summary>
    /// Holds the same string as the ModelObject attribute, as a separate literal.
    /// </summary>
    public const string TypeName = "HeatexStirrerDriveDescription";

    /// <summary>
    /// Initializes a new instance of the <see cref="HeatexStirrerDrive"/> class.
    /// </summary>
    /// <param name="dataObject">The machine object data.</param>
    internal HeatexStirrerDrive(MachineObjectData dataObject)
        : base(dataObject)
    {
    }

    /// <summary>
    /// Create a update object.
    /// </summary>
    /// <returns>The created update object.</returns>
    public new HeatexStirrerDrive CreateUpdateObject()
    {
        // Hides the base method with new, so only calls through a HeatexStirrerDrive reference
        // return this type.
        return base.CreateUpdateObject().ToModelObject<HeatexStirrerDrive>();
    }

    /// <summary>
    /// Gets the model object attribute.
    /// </summary>
    /// <value>The model object attribute.</value>
    private static ModelObjectAttribute Metadata
    {
        get
        {
            // Element 0 is this class's single declared ModelObject attribute; the false argument
            // excludes inherited attributes.
            return typeof(HeatexStirrerDrive).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
        }
    }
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
    public ParameterAccessor<double> ActualPosition 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "ActualPosition"); 
        } 
    }
    /// <summary>
    /// The ratio and conversion factors are exposed as raw doubles; this class does not apply them
    /// to ActualPosition.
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
    /// <summary>
    /// AccelerationConversionFactor is the last member. Unlike the linear drive classes, this class
    /// has no jerk conversion factor.
    /// </summary>
    public ParameterAccessor<double> AccelerationConversionFactor 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "AccelerationConversionFactor"); 
        } 
    }
}


}
