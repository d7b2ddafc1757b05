/*
 * Wraps a MachineObjectData record of the type registered under TypeName, with accessors for a
 * slot count and one slot configuration string, each built anew from this instance and a literal
 * key. CreateUpdateObject converts the base update object back into this class.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Base;
    using Base.ParameterFramework;
    using PalPlusApi;

    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TrayCoolerRectangle : MachineObjectData, ICreatable, I3SlotTrayHolder, TrayContainer, ITeachTarget, ITeachable, IObstacle, IComposite
    {
        public const string TypeName = "TrayCoolerRectangleDescription";

        internal TrayCoolerRectangle(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        public TrayCoolerRectangle CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<TrayCoolerRectangle>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(TrayCoolerRectangle).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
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
                // Only Slot1Config is exposed here, and the string is neither parsed nor checked
                // against SlotCount.
                return new ParameterAccessor<string>(this, "Slot1Config");
            }
        }
    }
}
