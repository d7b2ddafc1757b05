/*
 * Wraps a machine-object record as the AdapterControl model type, with no parameter accessors,
 * only the typed update object and the attribute lookup that its sibling classes share.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {
    [ModelObject(ModelObjectType.MachineObject, "AdapterControlDescription")]
    public class AdapterControl : MachineObjectData, IEditChildrenProhibited {
        public const string TypeName = "AdapterControlDescription";
        internal AdapterControl(MachineObjectData dataObject) : base(dataObject) {}
        public AdapterControl CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<AdapterControl>(); }
        /// <summary>
        /// Passing false ignores attributes inherited from base types, so index zero is the single
        /// ModelObject attribute declared on this class.
        /// </summary>
        private static ModelObjectAttribute Metadata { get { return (typeof(AdapterControl).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); } }
    }
}
