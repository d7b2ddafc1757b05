/*
 * Wraps a MachineObjectData record of the type registered under TypeName and exposes one reference
 * parameter, SlotType, through an accessor built anew on each get. CreateUpdateObject converts the
 * base update object back into TraySlotCustom.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Base;
    using Base.ParameterFramework;
    using PalPlusApi;

    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TraySlotCustom : MachineObjectData, ITeachable, ITraySlot, IComposite
    {
        public const string TypeName = "TraySlotCustomDescription";

        internal TraySlotCustom(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        public TraySlotCustom CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<TraySlotCustom>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(TraySlotCustom).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<MachineObjectReference> SlotType
        {
            get
            {
                // The accessor is typed MachineObjectReference, so this key holds a reference
                // rather than a number or string.
                return new ParameterAccessor<MachineObjectReference>(this, "SlotType");
            }
        }
    }
}
