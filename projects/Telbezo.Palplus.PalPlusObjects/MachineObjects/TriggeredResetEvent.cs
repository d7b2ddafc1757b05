/*
 * Typed view over a machine object's data for a triggered reset event with a SignalOn flag and a
 * DebounceTime double, the same two keys that ImmediateInputEvent declares.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TriggeredResetEvent : MachineObjectData
    {
        /// <summary>
        /// This constant is passed to the ModelObject attribute on the class, which links the
        /// string and the class. The Metadata property reads that attribute back by reflection.
        /// </summary>
        public const string TypeName = "TriggeredResetEventDescription";
        internal TriggeredResetEvent(MachineObjectData dataObject) : base(dataObject) { }
        public new TriggeredResetEvent CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<TriggeredResetEvent>(); }
        private static ModelObjectAttribute Metadata { get { return (ModelObjectAttribute)(typeof(TriggeredResetEvent).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }
        
        public ParameterAccessor<bool> SignalOn { get { return new ParameterAccessor<bool>(this, "SignalOn"); } }
        public ParameterAccessor<double> DebounceTime { get { return new ParameterAccessor<double>(this, "DebounceTime"); } }
    }
}
