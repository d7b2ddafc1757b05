/*
 * Exposes a heater's temperature parameters as typed accessors over the machine object data passed
 * to the internal constructor. Every getter creates a new ParameterAccessor tied to this instance
 * and a fixed name, and CreateUpdateObject converts the base update object back to this type. It
 * shares its device and temperature members with HeatModule. In place of controller gains and
 * limits, it carries two calibration temperatures and a sensor offset and gain.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Telbezo.Palplus.PalPlusApi;
    using System.Xml.Schema;
    using System.Xml.Serialization;

/// <summary>
/// ModelObject type HeatexStirrerHeater
/// </summary>

[ModelObject(ModelObjectType.MachineObject, "HeatexStirrerHeaterDescription")]
public class HeatexStirrerHeater : MachineObjectData, ITemperatureControl, IDataPublisher, ICalibratableTemperatureControl, IPalBusObject
{
    /// <summary>
    /// Same string as the ModelObject attribute argument, kept in a second literal.
    /// </summary>
    public const string TypeName = "HeatexStirrerHeaterDescription";

    /// <summary>
    /// Initializes a new instance of the <see cref="HeatexStirrerHeater"/> class.
    /// </summary>
    /// <param name="dataObject">The machine object data.</param>
    internal HeatexStirrerHeater(MachineObjectData dataObject)
        : base(dataObject)
    {
    }

    /// <summary>
    /// Create a update object.
    /// </summary>
    /// <returns>The created update object.</returns>
    public new HeatexStirrerHeater CreateUpdateObject()
    {
        // Declared new, so only callers using a HeatexStirrerHeater reference receive the typed
        // object.
        return base.CreateUpdateObject().ToModelObject<HeatexStirrerHeater>();
    }

    /// <summary>
    /// Gets the model object attribute.
    /// </summary>
    /// <value>The model object attribute.</value>
    private static ModelObjectAttribute Metadata
    {
        get
        {
            // The false argument excludes inherited attributes, which leaves the one ModelObject
            // attribute declared on this class at element 0.
            return typeof(HeatexStirrerHeater).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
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
    public ParameterAccessor<double> ActualTemperature 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "ActualTemperature"); 
        } 
    }
    public ParameterAccessor<double> TemperatureSetpoint 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "TemperatureSetpoint"); 
        } 
    }
    public ParameterAccessor<double> MaxTemperature 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "MaxTemperature"); 
        } 
    }
    public ParameterAccessor<double> MinTemperature 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "MinTemperature"); 
        } 
    }
    public ParameterAccessor<double> StandbyTemperature 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "StandbyTemperature"); 
        } 
    }
    /// <summary>
    /// CalibrationTemperature1 and CalibrationTemperature2 are independent doubles. This class
    /// neither orders them nor derives the sensor offset or gain from them.
    /// </summary>
    public ParameterAccessor<double> CalibrationTemperature1 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "CalibrationTemperature1"); 
        } 
    }
    public ParameterAccessor<double> CalibrationTemperature2 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "CalibrationTemperature2"); 
        } 
    }
    public ParameterAccessor<double> TemperatureSensorOffset 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "TemperatureSensorOffset"); 
        } 
    }
    /// <summary>
    /// Offset and gain are stored, not applied. ActualTemperature is read as its own parameter, and
    /// this class does no conversion between them.
    /// </summary>
    public ParameterAccessor<double> TemperatureSensorGain 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "TemperatureSensorGain"); 
        } 
    }
    /// <summary>
    /// StandbyTempControl sits next to StandbyTemperature; the class itself never chooses between
    /// the setpoint and the standby value.
    /// </summary>
    public ParameterAccessor<bool> StandbyTempControl 
    { 
        get 
        { 
            return new ParameterAccessor<bool>(this, "StandbyTempControl"); 
        } 
    }
}


}
