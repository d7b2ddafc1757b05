/*
 * Wraps a MachineObjectData record of the type registered under TypeName and exposes its
 * parameters through typed accessors: a reference, a flag, three doubles and three ints. The class
 * holds no state beyond the base object. Every getter creates a fresh ParameterAccessor keyed by a
 * string literal, and CreateUpdateObject re-wraps the base result as ItemPosition.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Base;
    using Base.ParameterFramework;
    using PalPlusApi;

    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class ItemPosition : MachineObjectData, ICreatable, ITeachTarget, ITeachable, IObstacle, IVolatileObjectFactory, IObjectContainer, IMoveTarget
    {
        public const string TypeName = "ItemPositionDescription";

        internal ItemPosition(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        public ItemPosition CreateUpdateObject()
        {
            // ToModelObject converts the update object from the base back into this class, so
            // callers keep the same typed accessors on the copy.
            return base.CreateUpdateObject().ToModelObject<ItemPosition>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reflection runs on each access with inherit set to false, and filtering by
                // ModelObjectAttribute makes element 0 the attribute declared on this class.
                return typeof(ItemPosition).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<MachineObjectReference> ItemType
        {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "ItemType");
            }
        }

        public ParameterAccessor<bool> PositiveStripDirection
        {
            get
            {
                return new ParameterAccessor<bool>(this, "PositiveStripDirection");
            }
        }

        public ParameterAccessor<double> StripDirectionX
        {
            get
            {
                return new ParameterAccessor<double>(this, "StripDirectionX");
            }
        }

        public ParameterAccessor<double> StripDirectionY
        {
            get
            {
                return new ParameterAccessor<double>(this, "StripDirectionY");
            }
        }

        public ParameterAccessor<double> StripHeight
        {
            get
            {
                return new ParameterAccessor<double>(this, "StripHeight");
            }
        }

        public ParameterAccessor<int> MaxIndex
        {
            get
            {
                return new ParameterAccessor<int>(this, "MaxIndex");
            }
        }

        public ParameterAccessor<int> PositionCount
        {
            get
            {
                return new ParameterAccessor<int>(this, "PositionCount");
            }
        }

        public ParameterAccessor<int> ResetTeaching
        {
            get
            {
                // ResetTeaching is typed int, not bool, so this key is accessed as a number.
                return new ParameterAccessor<int>(this, "ResetTeaching");
            }
        }
    }
}
