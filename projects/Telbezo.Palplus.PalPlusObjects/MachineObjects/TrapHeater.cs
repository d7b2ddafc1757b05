/*
 * Gives a trap heater's machine-object data typed, named temperature parameters: limits, standby,
 * actual value, setpoint, sensor offset and gain, and a standby-control flag. Each property builds
 * a new ParameterAccessor from this object and a name string. CreateUpdateObject retypes the
 * base's update object as a TrapHeater.
 */
using System.Linq;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Pairs the class with the MachineObject kind under TypeName, read back by Metadata.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class TrapHeater : MachineObjectData, ITemperatureControl, IDataPublisher
	{
	public const string TypeName = "TrapHeaterDescription";
		
	internal TrapHeater(MachineObjectData dataObject)
		: base(dataObject)
	{
	}

	// Clone

	public new TrapHeater CreateUpdateObject()
	{
		// Hides the base method so the update object comes back typed as TrapHeater.
		return base.CreateUpdateObject().ToModelObject<TrapHeater>();
	}

	// Meta data
	private static ModelObjectAttribute Metadata
	{
		get { return (typeof(TrapHeater).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
	}

	// Properties
	//inherited from Tempcontrol or dataPublisher (0)
	public ParameterAccessor<double> MaxTemperature
	{ get { return new ParameterAccessor<double>(this, "MaxTemperature"); } }

	/// <summary>
	/// The limits are separate doubles; this class does not clamp the setpoint or standby value to
	/// them.
	/// </summary>
	public ParameterAccessor<double> MinTemperature
	{ get { return new ParameterAccessor<double>(this, "MinTemperature"); } }

	public ParameterAccessor<double> StandbyTemperature
	{ get { return new ParameterAccessor<double>(this, "StandbyTemperature"); } }

	public ParameterAccessor<double> ActualTemperature
	{ get { return new ParameterAccessor<double>(this, "ActualTemperature"); } }

	//TrapHeater
	public ParameterAccessor<double> TemperatureSetpoint
	{ get { return new ParameterAccessor<double>(this, "TemperatureSetpoint"); } }

	/// <summary>
	/// Sensor offset and gain are stored values only; nothing here applies them to
	/// ActualTemperature.
	/// </summary>
	public ParameterAccessor<double> TemperatureSensorOffset
	{ get { return new ParameterAccessor<double>(this, "TemperatureSensorOffset"); } }

	public ParameterAccessor<double> TemperatureSensorGain
	{ get { return new ParameterAccessor<double>(this, "TemperatureSensorGain"); } }

	public ParameterAccessor<bool> StandbyTempControl
	{ get { return new ParameterAccessor<bool>(this, "StandbyTempControl"); } }

	}
}
