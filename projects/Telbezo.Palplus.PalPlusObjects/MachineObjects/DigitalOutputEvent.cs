/*
 * Typed view over a machine object's data that exposes two boolean parameters, SignalOn and
 * LowActive. It is tagged with the ModelObject type name declared in the same class.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class DigitalOutputEvent : MachineObjectData
    {
        public const string TypeName = "DigitalOutputEventDescription";
        internal DigitalOutputEvent(MachineObjectData dataObject) : base(dataObject) { }
        /// <summary>
        /// This method hides the base method with `new`, so a caller holding only a
        /// MachineObjectData reference gets the base result. This version converts that result into
        /// this class with ToModelObject.
        /// </summary>
        public new DigitalOutputEvent CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<DigitalOutputEvent>(); }
        private static ModelObjectAttribute Metadata { get { return (ModelObjectAttribute)(typeof(DigitalOutputEvent).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }
        
        public ParameterAccessor<bool> SignalOn { get { return new ParameterAccessor<bool>(this, "SignalOn"); } }
        public ParameterAccessor<bool> LowActive { get { return new ParameterAccessor<bool>(this, "LowActive"); } }
    }
}
