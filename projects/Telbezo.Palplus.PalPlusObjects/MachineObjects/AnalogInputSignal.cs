/*
 * Wraps a MachineObjectData record of the machine object type registered under TypeName and gives
 * it typed parameter access. Each property getter builds a new ParameterAccessor from this
 * instance and a fixed key string, and the class declares no fields of its own. CreateUpdateObject
 * returns another wrapper of the same class.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Base;
    using Base.ParameterFramework;
    using PalPlusApi;

    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class AnalogInputSignal : MachineObjectData, ICopyable, ICreatable, IDataPublisher, IChangeableParamSet
    {
        /// <summary>
        /// As a const, this value is embedded in the attribute above and in any referencing
        /// assembly at compile time, so changing it means rebuilding those assemblies.
        /// </summary>
        public const string TypeName = "AnalogInputSignalDescription";

        internal AnalogInputSignal(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        public AnalogInputSignal CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<AnalogInputSignal>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(AnalogInputSignal).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<MachineObjectReference> Source
        {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "Source");
            }
        }

        public ParameterAccessor<double> Temperature
        {
            get
            {
                return new ParameterAccessor<double>(this, "Temperature");
            }
        }

        public ParameterAccessor<double> Voltage
        {
            get
            {
                return new ParameterAccessor<double>(this, "Voltage");
            }
        }

        public ParameterAccessor<int> ADCValue
        {
            get
            {
                return new ParameterAccessor<int>(this, "ADCValue");
            }
        }
    }
}
