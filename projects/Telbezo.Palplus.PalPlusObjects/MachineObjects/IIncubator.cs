/*
 * Describes an incubator as a temperature-controlled vial and object container that can be moved
 * to, with limits, standby, setpoint and measured temperature.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>Component interface for a Incubator.</summary>
    public interface IIncubator : IMachineObjectData, IParameterContainer, IXmlSerializable, IVialContainer, IObjectContainer, IMoveTarget, ITemperatureControl
    {
        // input
        ParameterAccessor<int> MaxIndex { get; }
        /// <summary>
        /// These are the same temperature members as in ICalibratableTemperatureControl, minus the
        /// sensor gain, offset and calibration points.
        /// </summary>
        ParameterAccessor<double> MaxTemperature { get; }
        ParameterAccessor<double> MinTemperature { get; }
        ParameterAccessor<double> StandbyTemperature { get; }

        // in/output
        ParameterAccessor<double> TemperatureSetpoint { get; }
        ParameterAccessor<bool> StandbyTempControl { get; }

        // output
        ParameterAccessor<double> ActualTemperature { get; }
    }
}
