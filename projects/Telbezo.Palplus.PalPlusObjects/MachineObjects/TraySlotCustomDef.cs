/*
 * Typed wrapper over a MachineObjectData record of the type registered under TypeName, with two
 * flags, a slot type reference and two default Vector values from Base.Mathematics. Each getter
 * constructs a new ParameterAccessor from this instance and a literal key. CreateUpdateObject
 * returns the base update object converted back to this class.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Base;
    using Base.ParameterFramework;
    using Base.Mathematics;
    using PalPlusApi;

    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TraySlotCustomDef : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ITeachingGeometryInfo, ITemplateBasedMachineObject, IComposite
    {
        public const string TypeName = "TraySlotCustomDefDescription";

        internal TraySlotCustomDef(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        public TraySlotCustomDef CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<TraySlotCustomDef>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reflection repeats on each access, and the type filter with inherit false makes
                // element 0 the attribute on this class.
                return typeof(TraySlotCustomDef).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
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

        public ParameterAccessor<MachineObjectReference> SlotType
        {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "SlotType");
            }
        }

        public ParameterAccessor<Vector> DefaultOffsetFromParent
        {
            get
            {
                // DefaultOffsetFromParent and DefaultRotationFromParent share the Vector type but
                // are separate keys, and nothing here applies them to a position.
                return new ParameterAccessor<Vector>(this, "DefaultOffsetFromParent");
            }
        }

        public ParameterAccessor<Vector> DefaultRotationFromParent
        {
            get
            {
                return new ParameterAccessor<Vector>(this, "DefaultRotationFromParent");
            }
        }
    }
}
