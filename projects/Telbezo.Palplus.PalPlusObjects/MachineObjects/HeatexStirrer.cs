/*
 * Exposes a stirrer's settings as typed accessors over the machine object data passed to the
 * internal constructor. Each getter creates a new ParameterAccessor bound to this instance and a
 * fixed name, so no values are stored in the class. CreateUpdateObject converts the base update
 * object back to this type. Besides temperature values and a vial type reference, it holds two
 * parallel groups of centering settings: one for after approach and one for after the cover
 * closes, each with an on flag, a speed and two durations.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Telbezo.Palplus.PalPlusApi;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;

/// <summary>
/// ModelObject type HeatexStirrer
/// </summary>

[ModelObject(ModelObjectType.MachineObject, "HeatexStirrerDescription")]
public class HeatexStirrer : MachineObjectData, IObstacle, ITeachTarget, IStirrer, IRotator, IComposite
{
    /// <summary>
    /// Repeats the ModelObject attribute's string as its own literal.
    /// </summary>
    public const string TypeName = "HeatexStirrerDescription";

    /// <summary>
    /// Initializes a new instance of the <see cref="HeatexStirrer"/> class.
    /// </summary>
    /// <param name="dataObject">The machine object data.</param>
    internal HeatexStirrer(MachineObjectData dataObject)
        : base(dataObject)
    {
    }

    /// <summary>
    /// Create a update object.
    /// </summary>
    /// <returns>The created update object.</returns>
    public new HeatexStirrer CreateUpdateObject()
    {
        // Declared new, not override, so the typed conversion runs only when called through a
        // HeatexStirrer reference.
        return base.CreateUpdateObject().ToModelObject<HeatexStirrer>();
    }

    /// <summary>
    /// Gets the model object attribute.
    /// </summary>
    /// <value>The model object attribute.</value>
    private static ModelObjectAttribute Metadata
    {
        get
        {
            // Element 0 is the one ModelObject attribute declared on this class, since the false
            // argument leaves out inherited ones.
            return typeof(HeatexStirrer).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
        }
    }
    public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> VialType 
    { 
        get 
        { 
            // The accessor's value is a MachineObjectReference, so VialType points at another
            // machine object rather than holding that object's data.
            return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "VialType"); 
        } 
    }
    public ParameterAccessor<int> MaxIndex 
    { 
        get 
        { 
            return new ParameterAccessor<int>(this, "MaxIndex"); 
        } 
    }
    public ParameterAccessor<double> StandbyTemperature 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "StandbyTemperature"); 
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
    public ParameterAccessor<bool> StandbyTempControl 
    { 
        get 
        { 
            return new ParameterAccessor<bool>(this, "StandbyTempControl"); 
        } 
    }
    /// <summary>
    /// The after-approach group here and the after-cover-closed group below have the same shape: a
    /// bool flag, a speed, and separate durations named for SVial and LVial. This class never reads
    /// the flag, so nothing here stops the speed or durations from being set while it is false.
    /// </summary>
    public ParameterAccessor<bool> CenterAfterApproach 
    { 
        get 
        { 
            return new ParameterAccessor<bool>(this, "CenterAfterApproach"); 
        } 
    }
    public ParameterAccessor<double> CenterSpeedAfterApproach 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "CenterSpeedAfterApproach"); 
        } 
    }
    public ParameterAccessor<double> CenterDurationSVialAfterApproach 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "CenterDurationSVialAfterApproach"); 
        } 
    }
    public ParameterAccessor<double> CenterDurationLVialAfterApproach 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "CenterDurationLVialAfterApproach"); 
        } 
    }
    public ParameterAccessor<bool> CenterAfterCoverClosed 
    { 
        get 
        { 
            return new ParameterAccessor<bool>(this, "CenterAfterCoverClosed"); 
        } 
    }
    public ParameterAccessor<double> CenterSpeedAfterCoverClosed 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "CenterSpeedAfterCoverClosed"); 
        } 
    }
    public ParameterAccessor<double> CenterDurationSVialAfterCoverClosed 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "CenterDurationSVialAfterCoverClosed"); 
        } 
    }
    public ParameterAccessor<double> CenterDurationLVialAfterCoverClosed 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "CenterDurationLVialAfterCoverClosed"); 
        } 
    }
    public ParameterAccessor<bool> InvertStirDirection 
    { 
        get 
        { 
            return new ParameterAccessor<bool>(this, "InvertStirDirection"); 
        } 
    }
    /// <summary>
    /// PullOutAccFactor is a plain double; nothing here scales or bounds it.
    /// </summary>
    public ParameterAccessor<double> PullOutAccFactor 
    { 
        get 
        { 
            return new ParameterAccessor<double>(this, "PullOutAccFactor"); 
        } 
    }
}


}
