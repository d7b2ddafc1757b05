/*
 * Wraps a MachineObjectData record of the type registered under TypeName and exposes a type
 * reference and a slot count through typed accessors, each built anew on every get.
 * CreateUpdateObject converts the base update object back into this class, so the same accessors
 * apply to it.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Base;
    using Base.ParameterFramework;
    using PalPlusApi;

    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TrayContainerCustom : MachineObjectData, ICreatable, TrayContainer, ITeachTarget, ITeachable, IObstacle, IComposite
    {
        public const string TypeName = "TrayContainerCustomDescription";

        internal TrayContainerCustom(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        public TrayContainerCustom CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<TrayContainerCustom>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(TrayContainerCustom).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<MachineObjectReference> TrayContainerType
        {
            get
            {
                // The literal is the parameter key passed to the accessor, so changing it
                // retargets this property to another parameter.
                return new ParameterAccessor<MachineObjectReference>(this, "TrayContainerType");
            }
        }

        public ParameterAccessor<int> SlotCount
        {
            get
            {
                return new ParameterAccessor<int>(this, "SlotCount");
            }
        }
    }
}
