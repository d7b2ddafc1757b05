/*
 * Typed view over a machine object's data for a temperature control event declared
 * ITemperatureControl, ICalibratableTemperatureControl and IDataPublisher. Its twenty-one keys
 * fall into groups: an on flag and a standby switch, temperature bounds and setpoints, a measured
 * ActualTemperature, and PID tuning values. The remaining groups are limits on current, slope,
 * error and output, and sensor offset, gain and two calibration temperatures. Every value is a
 * double except the two booleans, and this class applies no range check or ordering among them.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TemperatureControlEvent : MachineObjectData ,ITemperatureControl,IDataPublisher,ICalibratableTemperatureControl
    {
        public const string TypeName = "TemperatureControlEventDescription";
        internal TemperatureControlEvent(MachineObjectData dataObject) : base(dataObject) { }
        public new TemperatureControlEvent CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<TemperatureControlEvent>(); }
        private static ModelObjectAttribute Metadata { get { return (ModelObjectAttribute)(typeof(TemperatureControlEvent).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }
        
        public ParameterAccessor<bool> SignalOn { get { return new ParameterAccessor<bool>(this, "SignalOn"); } }
        /// <summary>
        /// MinTemperature and MaxTemperature are independent keys. The class does not keep Min at
        /// or below Max, and it does not keep the setpoint or standby value between them.
        /// </summary>
        public ParameterAccessor<double> MaxTemperature { get { return new ParameterAccessor<double>(this, "MaxTemperature"); } }
        public ParameterAccessor<double> MinTemperature { get { return new ParameterAccessor<double>(this, "MinTemperature"); } }
        public ParameterAccessor<double> TemperatureLimit { get { return new ParameterAccessor<double>(this, "TemperatureLimit"); } }
        public ParameterAccessor<double> StandbyTemperature { get { return new ParameterAccessor<double>(this, "StandbyTemperature"); } }
        public ParameterAccessor<double> TemperatureSetpoint { get { return new ParameterAccessor<double>(this, "TemperatureSetpoint"); } }
        /// <summary>
        /// ActualTemperature uses the same ParameterAccessor&lt;double&gt; as the settings around
        /// it. This class does not set a measured value apart from a configured one.
        /// </summary>
        public ParameterAccessor<double> ActualTemperature { get { return new ParameterAccessor<double>(this, "ActualTemperature"); } }
        public ParameterAccessor<double> CurrentLimit { get { return new ParameterAccessor<double>(this, "CurrentLimit"); } }
        public ParameterAccessor<double> MaximumSlope { get { return new ParameterAccessor<double>(this, "MaximumSlope"); } }
        /// <summary>
        /// PIDGain, PIDITimeConst, PIDDTimeConst and PIDDFilterTimeConst are four independent
        /// doubles, and this class applies no relation among them.
        /// </summary>
        public ParameterAccessor<double> PIDGain { get { return new ParameterAccessor<double>(this, "PIDGain"); } }
        public ParameterAccessor<double> PIDITimeConst { get { return new ParameterAccessor<double>(this, "PIDITimeConst"); } }
        public ParameterAccessor<double> PIDDTimeConst { get { return new ParameterAccessor<double>(this, "PIDDTimeConst"); } }
        public ParameterAccessor<double> PIDDFilterTimeConst { get { return new ParameterAccessor<double>(this, "PIDDFilterTimeConst"); } }
        public ParameterAccessor<double> TemperatureErrorLimit { get { return new ParameterAccessor<double>(this, "TemperatureErrorLimit"); } }
        public ParameterAccessor<double> IntegratorOutputLimit { get { return new ParameterAccessor<double>(this, "IntegratorOutputLimit"); } }
        public ParameterAccessor<double> OutputLimit { get { return new ParameterAccessor<double>(this, "OutputLimit"); } }
        /// <summary>
        /// Sensor offset and gain sit next to two calibration temperatures. This class stores all
        /// four as plain doubles and derives none of them from the others.
        /// </summary>
        public ParameterAccessor<double> TemperatureSensorOffset { get { return new ParameterAccessor<double>(this, "TemperatureSensorOffset"); } }
        public ParameterAccessor<double> TemperatureSensorGain { get { return new ParameterAccessor<double>(this, "TemperatureSensorGain"); } }
        public ParameterAccessor<double> CalibrationTemperature1 { get { return new ParameterAccessor<double>(this, "CalibrationTemperature1"); } }
        public ParameterAccessor<double> CalibrationTemperature2 { get { return new ParameterAccessor<double>(this, "CalibrationTemperature2"); } }
        public ParameterAccessor<bool> StandbyTempControl { get { return new ParameterAccessor<bool>(this, "StandbyTempControl"); } }
    }
}
