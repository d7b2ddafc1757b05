/*
 * Wraps a MachineObjectData record registered as a machine object under TypeName and exposes its
 * parameters through typed accessors: a taught flag, two references and four ints. Getters hold no
 * state, and each returns a new ParameterAccessor bound to this instance and a string key.
 * CreateUpdateObject returns the base update object converted back to Rack.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Base;
    using Base.ParameterFramework;
    using PalPlusApi;

    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class Rack : MachineObjectData, ICreatable, IEditChildrenProhibited, IRack, ITray, ITeachTarget, ITeachable, IObstacle, IMoveTarget, IVolatileObjectFactory, IObjectContainer, IComposite
    {
        public const string TypeName = "RackDescription";

        internal Rack(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        public Rack CreateUpdateObject()
        {
            // Conversion through ToModelObject keeps the result typed as Rack, so the accessors
            // below work on the update object.
            return base.CreateUpdateObject().ToModelObject<Rack>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Looks the attribute up by reflection on each call, without inherited attributes,
                // and the type filter makes element 0 the one on this class.
                return typeof(Rack).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<bool> IsThreePointTaught
        {
            get
            {
                return new ParameterAccessor<bool>(this, "IsThreePointTaught");
            }
        }

        public ParameterAccessor<MachineObjectReference> RackType
        {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "RackType");
            }
        }

        public ParameterAccessor<MachineObjectReference> RackItemType
        {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "RackItemType");
            }
        }

        public ParameterAccessor<int> CapType
        {
            get
            {
                return new ParameterAccessor<int>(this, "CapType");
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

        public ParameterAccessor<int> CurrentIndex
        {
            get
            {
                // CurrentIndex, MaxIndex and PositionCount are separate keys, and nothing here
                // checks CurrentIndex against the other two.
                return new ParameterAccessor<int>(this, "CurrentIndex");
            }
        }
    }
}
