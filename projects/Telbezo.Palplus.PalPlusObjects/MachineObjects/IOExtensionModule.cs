/*
 * Typed view over a machine object's data for a module that its interfaces declare to be a PalBus
 * object, a composite and an import/export device config. Every property returns a fresh accessor
 * bound to this instance and a parameter name, so no value is cached here. State lives in the
 * wrapped data passed to the internal constructor.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class IOExtensionModule : MachineObjectData ,IImportExportDeviceConfig, IPalBusObject, IComposite
    {
        /// <summary>
        /// The attribute above receives this constant, so the string ties the class to its model
        /// object type. Editing the string changes that link.
        /// </summary>
        public const string TypeName = "IOExtensionModuleDescription";
        internal IOExtensionModule(MachineObjectData dataObject) : base(dataObject) { }
        public new IOExtensionModule CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<IOExtensionModule>(); }
        /// <summary>
        /// Reflection with inherit false takes the first ModelObjectAttribute on this class itself.
        /// If that attribute were removed, the array would be empty and the [0] index would throw.
        /// </summary>
        private static ModelObjectAttribute Metadata { get { return (ModelObjectAttribute)(typeof(IOExtensionModule).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }
        
        public ParameterAccessor<int> DeviceWriteMapId { get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); } }
        public ParameterAccessor<int> DeviceError { get { return new ParameterAccessor<int>(this, "DeviceError"); } }
        public ParameterAccessor<int> DeviceState { get { return new ParameterAccessor<int>(this, "DeviceState"); } }
        public ParameterAccessor<string> Function { get { return new ParameterAccessor<string>(this, "Function"); } }
        /// <summary>
        /// There are six parallel TTL direction keys, one per numbered name, all typed as int.
        /// Their allowed values are not fixed in this class.
        /// </summary>
        public ParameterAccessor<int> TTL1Direction { get { return new ParameterAccessor<int>(this, "TTL1Direction"); } }
        public ParameterAccessor<int> TTL2Direction { get { return new ParameterAccessor<int>(this, "TTL2Direction"); } }
        public ParameterAccessor<int> TTL3Direction { get { return new ParameterAccessor<int>(this, "TTL3Direction"); } }
        public ParameterAccessor<int> TTL4Direction { get { return new ParameterAccessor<int>(this, "TTL4Direction"); } }
        public ParameterAccessor<int> TTL5Direction { get { return new ParameterAccessor<int>(this, "TTL5Direction"); } }
        public ParameterAccessor<int> TTL6Direction { get { return new ParameterAccessor<int>(this, "TTL6Direction"); } }
        public ParameterAccessor<bool> UseTempController { get { return new ParameterAccessor<bool>(this, "UseTempController"); } }
        public ParameterAccessor<int> AxisState { get { return new ParameterAccessor<int>(this, "AxisState"); } }
        public ParameterAccessor<int> AxisError { get { return new ParameterAccessor<int>(this, "AxisError"); } }
    }
}
