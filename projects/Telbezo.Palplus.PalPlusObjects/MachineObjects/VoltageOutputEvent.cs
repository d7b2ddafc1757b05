/*
 * Typed view over a machine object's data for a voltage output event with a SignalOn flag and five
 * doubles. The doubles are output voltage, burst voltage, burst duration, a timeout to power off
 * and a current limit. Unlike PWMOutputEvent, it declares no interfaces beyond its base class.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class VoltageOutputEvent : MachineObjectData
    {
        public const string TypeName = "VoltageOutputEventDescription";
        internal VoltageOutputEvent(MachineObjectData dataObject) : base(dataObject) { }
        public new VoltageOutputEvent CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<VoltageOutputEvent>(); }
        private static ModelObjectAttribute Metadata { get { return (ModelObjectAttribute)(typeof(VoltageOutputEvent).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }
        
        public ParameterAccessor<bool> SignalOn { get { return new ParameterAccessor<bool>(this, "SignalOn"); } }
        public ParameterAccessor<double> OutputVoltage { get { return new ParameterAccessor<double>(this, "OutputVoltage"); } }
        /// <summary>
        /// Burst voltage and burst duration are separate keys from OutputVoltage, and this class
        /// neither checks nor relates them.
        /// </summary>
        public ParameterAccessor<double> OutputBurstVoltage { get { return new ParameterAccessor<double>(this, "OutputBurstVoltage"); } }
        public ParameterAccessor<double> OutputBurstDuration { get { return new ParameterAccessor<double>(this, "OutputBurstDuration"); } }
        public ParameterAccessor<double> TimeoutToPowerOff { get { return new ParameterAccessor<double>(this, "TimeoutToPowerOff"); } }
        /// <summary>
        /// TemperatureControlEvent also uses the CurrentLimit key name, but each class reads from
        /// its own object's data.
        /// </summary>
        public ParameterAccessor<double> CurrentLimit { get { return new ParameterAccessor<double>(this, "CurrentLimit"); } }
    }
}
