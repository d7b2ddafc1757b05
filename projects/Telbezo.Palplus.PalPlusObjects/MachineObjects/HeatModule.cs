/*
 * Exposes a temperature controller's parameters as typed accessors over the machine object data
 * handed to the internal constructor. Every getter constructs a new ParameterAccessor tied to this
 * instance and a fixed parameter name, so the class keeps no values of its own. CreateUpdateObject
 * turns the base update object back into this type so edits keep the typed accessors. Besides the
 * temperature values and the setpoint and standby settings it shares with HeatexStirrerHeater, it
 * carries controller gains, time constants and output limits.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Telbezo.Palplus.PalPlusApi;
    using System.Xml.Schema;
    using System.Xml.Serialization;

/// <summary>
/// ModelObject type HeatModule
/// </summary>

[ModelObject(ModelObjectType.MachineObject, "HeatModuleDescription")]
public class HeatModule : MachineObjectData, ITemperatureControl, IDataPublisher, IPalBusObject
{
    /// <summary>
    /// Same string as the ModelObject attribute. Neither is derived from the other, so a change to
    /// one is not carried to the other.
    /// </summary>
    public const string TypeName = "HeatModuleDescription";

    /// <summary>
    /// Initializes a new instance of the <see cref="HeatModule"/> class.
    /// </summary>
    /// <param name="dataObject">The machine object data.</param>
    internal HeatModule(MachineObjectData dataObject)
        : base(dataObject)
    {
    }

    /// <summary>
    /// Create a update object.
    /// </summary>
    /// <returns>The created update object.</returns>
    public new HeatModule CreateUpdateObject()
    {
        // Hides the base method with new, so only callers holding a HeatModule reference get the
        // typed result.
        return base.CreateUpdateObject().ToModelObject<HeatModule>();
    }

    /// <summary>
    /// Gets the model object attribute.
    /// </summary>
    /// <value>The model object attribute.</value>
    private static ModelObjectAttribute Metadata
    {
        get
        {
            // With the false argument, only attributes declared on HeatModule itself count. It
            // declares one ModelObject attribute, which element 0 returns.
            return typeof(HeatModule).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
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
    /// <summary>
    /// TemperatureSetpoint, MaxTemperature and MinTemperature are separate doubles. Nothing here
    /// clamps the setpoint into the min to max range.
    /// </summary>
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
    public ParameterAccessor<double> CurrentLimit 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "CurrentLimit"); 
        } 
    }
    public ParameterAccessor<double> MaximumSlope 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "MaximumSlope"); 
        } 
    }
    /// <summary>
    /// The PID gain and the three time constants are exposed as raw doubles; this class does no
    /// control computation with them.
    /// </summary>
    public ParameterAccessor<double> PIDGain 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "PIDGain"); 
        } 
    }
    public ParameterAccessor<double> PIDITimeConst 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "PIDITimeConst"); 
        } 
    }
    public ParameterAccessor<double> PIDDTimeConst 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "PIDDTimeConst"); 
        } 
    }
    public ParameterAccessor<double> PIDDFilterTimeConst 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "PIDDFilterTimeConst"); 
        } 
    }
    public ParameterAccessor<double> TemperatureErrorLimit 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "TemperatureErrorLimit"); 
        } 
    }
    /// <summary>
    /// IntegratorOutputLimit and OutputLimit are separate parameters, and this class makes no check
    /// between them.
    /// </summary>
    public ParameterAccessor<double> IntegratorOutputLimit 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "IntegratorOutputLimit"); 
        } 
    }
    public ParameterAccessor<double> OutputLimit 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "OutputLimit"); 
        } 
    }
    /// <summary>
    /// StandbyTempControl is the flag stored next to StandbyTemperature. This class does not switch
    /// between the setpoint and the standby value itself.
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
