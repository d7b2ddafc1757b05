/*
 * Typed view over a MachineObjectData record of the type named by TypeName, with accessors for two
 * references, a double and a flag. Each getter constructs a new ParameterAccessor tied to this
 * object and a literal key. CreateUpdateObject re-wraps the base update object as OutputSignal.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Base;
    using Base.ParameterFramework;
    using PalPlusApi;

    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class OutputSignal : MachineObjectData, ICopyable, ICreatable, IDataPublisher, IChangeableParamSet
    {
        public const string TypeName = "OutputSignalDescription";

        internal OutputSignal(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        public OutputSignal CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<OutputSignal>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(OutputSignal).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<MachineObjectReference> Destination
        {
            get
            {
                // The literal is what is passed as the parameter key, so renaming the property
                // leaves the key unchanged, while editing the literal points the accessor at a
                // different parameter.
                return new ParameterAccessor<MachineObjectReference>(this, "Destination");
            }
        }

        public ParameterAccessor<MachineObjectReference> DestinationAux
        {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "DestinationAux");
            }
        }

        public ParameterAccessor<double> PulseDuration
        {
            get
            {
                return new ParameterAccessor<double>(this, "PulseDuration");
            }
        }

        public ParameterAccessor<bool> SignalOn
        {
            get
            {
                // Each get yields a distinct accessor instance.
                return new ParameterAccessor<bool>(this, "SignalOn");
            }
        }
    }
}
