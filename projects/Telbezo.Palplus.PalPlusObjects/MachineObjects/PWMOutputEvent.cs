/*
 * Typed view over a machine object's data for an output event declared IUnique and IGasValve. It
 * holds a SignalOn flag and an OutputVoltage stored as a double.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class PWMOutputEvent : MachineObjectData ,IUnique ,IGasValve
    {
        public const string TypeName = "PWMOutputEventDescription";
        internal PWMOutputEvent(MachineObjectData dataObject) : base(dataObject) { }
        public new PWMOutputEvent CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<PWMOutputEvent>(); }
        private static ModelObjectAttribute Metadata { get { return (ModelObjectAttribute)(typeof(PWMOutputEvent).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }
        
        public ParameterAccessor<bool> SignalOn { get { return new ParameterAccessor<bool>(this, "SignalOn"); } }
        /// <summary>
        /// VoltageOutputEvent also has an OutputVoltage key, and it adds burst, timeout and current
        /// keys that this class lacks.
        /// </summary>
        public ParameterAccessor<double> OutputVoltage { get { return new ParameterAccessor<double>(this, "OutputVoltage"); } }
    }
}
