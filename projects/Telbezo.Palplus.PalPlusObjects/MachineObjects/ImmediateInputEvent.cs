/*
 * Typed view over a machine object's data for an input event with a boolean SignalOn and a
 * DebounceTime stored as a double.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class ImmediateInputEvent : MachineObjectData
    {
        public const string TypeName = "ImmediateInputEventDescription";
        /// <summary>
        /// The constructor is internal, so only code in this assembly can wrap existing
        /// MachineObjectData in this type. The data object is passed straight to the base.
        /// </summary>
        internal ImmediateInputEvent(MachineObjectData dataObject) : base(dataObject) { }
        public new ImmediateInputEvent CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<ImmediateInputEvent>(); }
        private static ModelObjectAttribute Metadata { get { return (ModelObjectAttribute)(typeof(ImmediateInputEvent).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }
        
        public ParameterAccessor<bool> SignalOn { get { return new ParameterAccessor<bool>(this, "SignalOn"); } }
        public ParameterAccessor<double> DebounceTime { get { return new ParameterAccessor<double>(this, "DebounceTime"); } }
    }
}
