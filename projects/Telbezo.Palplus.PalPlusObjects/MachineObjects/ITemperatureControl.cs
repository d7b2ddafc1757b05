/*
 * Groups the temperature parameters of a machine object: the allowed minimum and maximum, a
 * standby value with its enable flag, the setpoint and the measured temperature, each read through
 * a ParameterAccessor.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface ITemperatureControl : IMachineObjectData
	{
		ParameterAccessor<double> MaxTemperature { get; }
		ParameterAccessor<double> MinTemperature { get; }
		ParameterAccessor<double> StandbyTemperature { get; }
		ParameterAccessor<double> TemperatureSetpoint { get; }
		ParameterAccessor<bool> StandbyTempControl { get; }
		ParameterAccessor<double> ActualTemperature { get; }
	}
}
