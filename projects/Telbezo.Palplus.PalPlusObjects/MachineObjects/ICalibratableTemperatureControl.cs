/*
 * Extends ITemperatureControl with sensor gain and offset, two calibration temperatures, limits,
 * standby settings, a setpoint and the measured temperature, all as parameter accessors.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface ICalibratableTemperatureControl : IMachineObjectData, IParameterContainer, IXmlSerializable, ITemperatureControl
	{
		// input
		ParameterAccessor<double> TemperatureSensorGain   { get; }
		ParameterAccessor<double> TemperatureSensorOffset { get; }
		ParameterAccessor<double> CalibrationTemperature1 { get; }
		ParameterAccessor<double> CalibrationTemperature2 { get; }
		/// <summary>
		/// The limits are plain doubles; nothing here checks MinTemperature against MaxTemperature
		/// or the setpoint.
		/// </summary>
		ParameterAccessor<double> MaxTemperature { get; }
		ParameterAccessor<double> MinTemperature { get; }
		ParameterAccessor<double> StandbyTemperature   { get; }

		// in/output
		ParameterAccessor<double> TemperatureSetpoint  { get; }
		/// <summary>
		/// A bool paired by name with StandbyTemperature; IIncubator declares the same pair.
		/// </summary>
		ParameterAccessor<bool> StandbyTempControl  { get; }


		// output
		ParameterAccessor<double> ActualTemperature    { get; }
	}
}
