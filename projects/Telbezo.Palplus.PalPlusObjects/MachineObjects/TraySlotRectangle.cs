/*
 * Wraps a MachineObjectData record of the type registered under TypeName and adds no parameter
 * accessors, only the typed CreateUpdateObject and the reflected Metadata attribute.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Base;
    using Base.ParameterFramework;
    using PalPlusApi;

    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TraySlotRectangle : MachineObjectData, ITeachable, ITraySlot, IComposite
    {
        public const string TypeName = "TraySlotRectangleDescription";

        internal TraySlotRectangle(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        public TraySlotRectangle CreateUpdateObject()
        {
            // Re-wrapping through ToModelObject keeps the update object typed as
            // TraySlotRectangle.
            return base.CreateUpdateObject().ToModelObject<TraySlotRectangle>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(TraySlotRectangle).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }
    }
}
