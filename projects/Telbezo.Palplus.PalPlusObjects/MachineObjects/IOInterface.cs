/*
 * Typed view over a machine object's data for an object that implements IUnique, IPalBusMaster,
 * IReferencePoint and IBeeper, among others. Its properties cover device state and error, beeper
 * settings, a reference point id with a create flag, two teaching reference vectors and a CPU
 * temperature. Each property is reached through a fresh accessor keyed by name.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class IOInterface : MachineObjectData, IUnique, IPalBusMaster, IPalBusObject, IReferencePoint, IBeeper, IComposite
    {
        public const string TypeName = "IOInterfaceDescription";
        internal IOInterface(MachineObjectData dataObject) : base(dataObject) { }
        /// <summary>
        /// Hides the base CreateUpdateObject with `new` and retypes its result through
        /// ToModelObject. The returned update object is therefore an IOInterface rather than plain
        /// data.
        /// </summary>
        public new IOInterface CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<IOInterface>(); }
        private static ModelObjectAttribute Metadata { get { return (ModelObjectAttribute)(typeof(IOInterface).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }
        
        public ParameterAccessor<int> DeviceWriteMapId { get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); } }
        public ParameterAccessor<int> DeviceError { get { return new ParameterAccessor<int>(this, "DeviceError"); } }
        public ParameterAccessor<int> DeviceState { get { return new ParameterAccessor<int>(this, "DeviceState"); } }
        public ParameterAccessor<int> BeepVolume { get { return new ParameterAccessor<int>(this, "BeepVolume"); } }
        public ParameterAccessor<bool> BeepBeforeMove { get { return new ParameterAccessor<bool>(this, "BeepBeforeMove"); } }
        public ParameterAccessor<int> ReferencePointId { get { return new ParameterAccessor<int>(this, "ReferencePointId"); } }
        public ParameterAccessor<bool> CreateReferencePointId { get { return new ParameterAccessor<bool>(this, "CreateReferencePointId"); } }
        /// <summary>
        /// Both teaching references are Vector values from the Mathematics namespace. The right arm
        /// has its own separate key.
        /// </summary>
        public ParameterAccessor<Vector> TeachingReference { get { return new ParameterAccessor<Vector>(this, "TeachingReference"); } }
        public ParameterAccessor<Vector> TeachingReferenceRightArm { get { return new ParameterAccessor<Vector>(this, "TeachingReferenceRightArm"); } }
        public ParameterAccessor<double> CpuTemperature { get { return new ParameterAccessor<double>(this, "CpuTemperature"); } }
    }
}
