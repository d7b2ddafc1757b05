/*
 * Typed view over a machine object's data for a software input event whose only parameter is the
 * SignalOn flag.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class SoftwareInputEvent : MachineObjectData
    {
        public const string TypeName = "SoftwareInputEventDescription";
        internal SoftwareInputEvent(MachineObjectData dataObject) : base(dataObject) { }
        public new SoftwareInputEvent CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<SoftwareInputEvent>(); }
        private static ModelObjectAttribute Metadata { get { return (ModelObjectAttribute)(typeof(SoftwareInputEvent).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }
        
        /// <summary>
        /// Each read returns a new accessor built with `this` and the SignalOn key. An accessor
        /// obtained earlier therefore still targets this same object.
        /// </summary>
        public ParameterAccessor<bool> SignalOn { get { return new ParameterAccessor<bool>(this, "SignalOn"); } }
    }
}
