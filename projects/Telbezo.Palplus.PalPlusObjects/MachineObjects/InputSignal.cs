/*
 * Typed view over a machine object's data for an input signal with a Source held as a
 * MachineObjectReference, a BlockingTime and a SignalOn flag. The class is also declared an
 * IDataPublisher.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class InputSignal : MachineObjectData, ICopyable, ICreatable, IDataPublisher
    {
        public const string TypeName = "InputSignalDescription";
        internal InputSignal(MachineObjectData dataObject) : base(dataObject) { }
        public new InputSignal CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<InputSignal>(); }
        private static ModelObjectAttribute Metadata { get { return (ModelObjectAttribute)(typeof(InputSignal).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }
        
        /// <summary>
        /// The source is typed as a reference to another machine object. The accessor's value is
        /// therefore the reference itself, not a wrapper of the object it refers to.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Source { get { return new ParameterAccessor<MachineObjectReference>(this, "Source"); } }
        public ParameterAccessor<double> BlockingTime { get { return new ParameterAccessor<double>(this, "BlockingTime"); } }
        public ParameterAccessor<bool> SignalOn { get { return new ParameterAccessor<bool>(this, "SignalOn"); } }
    }
}
