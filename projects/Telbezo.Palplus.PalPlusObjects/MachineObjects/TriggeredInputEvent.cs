/*
 * Typed view over a machine object's data for a triggered input event with a SignalOn flag, a
 * LowActive flag and a DebounceTime double.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TriggeredInputEvent : MachineObjectData
    {
        public const string TypeName = "TriggeredInputEventDescription";
        internal TriggeredInputEvent(MachineObjectData dataObject) : base(dataObject) { }
        public new TriggeredInputEvent CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<TriggeredInputEvent>(); }
        private static ModelObjectAttribute Metadata { get { return (ModelObjectAttribute)(typeof(TriggeredInputEvent).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }
        
        public ParameterAccessor<bool> SignalOn { get { return new ParameterAccessor<bool>(this, "SignalOn"); } }
        /// <summary>
        /// LowActive is its own key beside SignalOn, so reading one does not touch the other. This
        /// class does not combine them.
        /// </summary>
        public ParameterAccessor<bool> LowActive { get { return new ParameterAccessor<bool>(this, "LowActive"); } }
        public ParameterAccessor<double> DebounceTime { get { return new ParameterAccessor<double>(this, "DebounceTime"); } }
    }
}
