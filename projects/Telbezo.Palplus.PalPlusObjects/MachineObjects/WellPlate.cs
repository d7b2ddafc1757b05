/*
 * Wraps a MachineObjectData record of the type registered under TypeName and exposes its
 * parameters as typed accessors: flags, a maximum volume, a plate type reference, a Vector
 * wipe-off offset and two ints. Each getter builds a new ParameterAccessor from this instance and
 * a literal key, so the class holds no state of its own. CreateUpdateObject converts the base
 * update object back into WellPlate.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Base;
    using Base.ParameterFramework;
    using Base.Mathematics;
    using PalPlusApi;

    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class WellPlate : MachineObjectData, ICopyable, ICreatable, IEditChildrenProhibited, IWellPlate, ITray, ITeachTarget, ITeachable, IObstacle, IMoveTarget, IPenetratable, IComposite
    {
        public const string TypeName = "WellPlateDescription";

        internal WellPlate(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        public WellPlate CreateUpdateObject()
        {
            // Without the ToModelObject step the caller would get the base type and lose these
            // accessors.
            return base.CreateUpdateObject().ToModelObject<WellPlate>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(WellPlate).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<bool> IsThreePointTaught
        {
            get
            {
                return new ParameterAccessor<bool>(this, "IsThreePointTaught");
            }
        }

        public ParameterAccessor<double> MaxVolume
        {
            get
            {
                return new ParameterAccessor<double>(this, "MaxVolume");
            }
        }

        public ParameterAccessor<MachineObjectReference> WellPlateType
        {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "WellPlateType");
            }
        }

        public ParameterAccessor<bool> CanWipeOff
        {
            get
            {
                return new ParameterAccessor<bool>(this, "CanWipeOff");
            }
        }

        public ParameterAccessor<Vector> WipeOffOffset
        {
            get
            {
                // The Vector type argument fixes the value type this accessor handles for the key.
                return new ParameterAccessor<Vector>(this, "WipeOffOffset");
            }
        }

        public ParameterAccessor<bool> HasFoil
        {
            get
            {
                return new ParameterAccessor<bool>(this, "HasFoil");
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
                // MaxIndex and PositionCount are separate int keys, and nothing here derives one
                // from the other.
                return new ParameterAccessor<int>(this, "PositionCount");
            }
        }
    }
}
