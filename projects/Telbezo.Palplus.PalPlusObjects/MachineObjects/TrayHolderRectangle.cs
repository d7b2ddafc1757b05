/*
 * Typed view over a MachineObjectData record of the type registered under TypeName, with a slot
 * count and three slot configuration strings. Each getter constructs a new ParameterAccessor from
 * this instance and a literal key, and the class declares no fields. CreateUpdateObject re-wraps
 * the base update object as TrayHolderRectangle.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Base;
    using Base.ParameterFramework;
    using PalPlusApi;

    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TrayHolderRectangle : MachineObjectData, ICreatable, I3SlotTrayHolder, TrayContainer, ITeachTarget, ITeachable, IObstacle, IComposite
    {
        public const string TypeName = "TrayHolderRectangleDescription";

        internal TrayHolderRectangle(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        public TrayHolderRectangle CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<TrayHolderRectangle>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(TrayHolderRectangle).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<int> SlotCount
        {
            get
            {
                // SlotCount and the three slot configuration keys are independent, and the class
                // does not limit or check which slots are configured.
                return new ParameterAccessor<int>(this, "SlotCount");
            }
        }

        public ParameterAccessor<string> Slot1Config
        {
            get
            {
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
                // Each get returns a distinct accessor instance.
                return new ParameterAccessor<string>(this, "Slot3Config");
            }
        }
    }
}
