/*
 * Typed view over a MachineObjectData record of the type registered under TypeName, exposing two
 * flags through accessors built anew from this instance and a literal key on each get.
 * CreateUpdateObject re-wraps the base update object as TraySlotTypeCustom.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Base;
    using Base.ParameterFramework;
    using PalPlusApi;

    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TraySlotTypeCustom : MachineObjectData, ICreatable, ITemplateBasedMachineObjectType, ITraySlotType, ITemplateBasedMachineObject, IComposite
    {
        public const string TypeName = "TraySlotTypeCustomDescription";

        internal TraySlotTypeCustom(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        public TraySlotTypeCustom CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<TraySlotTypeCustom>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The type filter with inherit false makes element 0 the registration attribute
                // declared on this class, and the lookup runs on every access.
                return typeof(TraySlotTypeCustom).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<bool> IsImmutable
        {
            get
            {
                return new ParameterAccessor<bool>(this, "IsImmutable");
            }
        }

        public ParameterAccessor<bool> IsEmbeddedResource
        {
            get
            {
                return new ParameterAccessor<bool>(this, "IsEmbeddedResource");
            }
        }
    }
}
