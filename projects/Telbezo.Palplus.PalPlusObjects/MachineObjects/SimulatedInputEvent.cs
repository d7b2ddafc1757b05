/*
 * Typed view over a machine object's data for an input event with a WaitingTime, a TriggerEvent
 * reference to another machine object and a SignalOn flag.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class SimulatedInputEvent : MachineObjectData
    {
        public const string TypeName = "SimulatedInputEventDescription";
        internal SimulatedInputEvent(MachineObjectData dataObject) : base(dataObject) { }
        /// <summary>
        /// Hides the base method and converts the base result into this class with ToModelObject.
        /// </summary>
        public new SimulatedInputEvent CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<SimulatedInputEvent>(); }
        private static ModelObjectAttribute Metadata { get { return (ModelObjectAttribute)(typeof(SimulatedInputEvent).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }
        
        public ParameterAccessor<double> WaitingTime { get { return new ParameterAccessor<double>(this, "WaitingTime"); } }
        /// <summary>
        /// This key is stored as a MachineObjectReference, so the accessor yields a reference
        /// value. Which object it names comes from the data, not from this class.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> TriggerEvent { get { return new ParameterAccessor<MachineObjectReference>(this, "TriggerEvent"); } }
        public ParameterAccessor<bool> SignalOn { get { return new ParameterAccessor<bool>(this, "SignalOn"); } }
    }
}
