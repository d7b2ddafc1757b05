/*
 * Wraps a MachineObjectData record of the type registered under TypeName and exposes a slot count
 * and three slot configuration strings as typed accessors. Each getter makes a new
 * ParameterAccessor from this instance and a literal key, so the class holds no state of its own.
 * CreateUpdateObject converts the base update object back into this class.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Base;
    using Base.ParameterFramework;
    using PalPlusApi;

    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TrayPlateRectangle : MachineObjectData, ICreatable, I3SlotTrayHolder, TrayContainer, ITeachTarget, ITeachable, IObstacle, IComposite
    {
        public const string TypeName = "TrayPlateRectangleDescription";

        internal TrayPlateRectangle(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        public TrayPlateRectangle CreateUpdateObject()
        {
            // ToModelObject keeps the update object typed as TrayPlateRectangle, so the slot
            // accessors still apply to it.
            return base.CreateUpdateObject().ToModelObject<TrayPlateRectangle>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(TrayPlateRectangle).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<int> SlotCount
        {
            get
            {
                return new ParameterAccessor<int>(this, "SlotCount");
            }
        }

        public ParameterAccessor<string> Slot1Config
        {
            get
            {
                // Slot keys run from 1 to 3 with one accessor each, and the strings are not parsed
                // here.
                return new ParameterAccessor<string>(this, "Slot1Config");
            }
        }

        public ParameterAccessor<string> Slot2Config
        {
            get
            {
                return new ParameterAccessor<string>(this, "Slot2Config");
            }
        }

        public ParameterAccessor<string> Slot3Config
        {
            get
            {
                return new ParameterAccessor<string>(this, "Slot3Config");
            }
        }
    }
}
