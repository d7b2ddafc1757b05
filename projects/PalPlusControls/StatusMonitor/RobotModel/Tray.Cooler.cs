/*
 * Tray container that uses the tray container of its own machine object and attaches trays under
 * the "LargeTrayMounting" visual. Each tray is parented to the module and placed at the origin,
 * whatever its slot.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media.Media3D;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    [SuppressMessage("ReSharper", "NotAccessedField.Local")]
    internal class TrayCoolerModule: TrayContainerBase
    {
        protected override void InitializeSpatial()
        {
            base.InitializeSpatial();
            // AttachVisual is set after the base initialization, and trays added later go under
            // this visual.
            AttachVisual = InteractionModel.GetInteractionObject("LargeTrayMounting") as ModelVisual3D;
        }

        protected override Telbezo.Palplus.PalPlusObjects.Spezialized.TrayContainer GetTrayContainer()
        {
            return Robot.GetTrayContainer(MachineObjectReference);
        }

        protected override Spatial GetSlotParent(int slotIndex)
        {
            return this;
        }
        
        protected override Vector3D GetSlotOffset(int index, int slotSpan)
        {
            return new Vector3D(0, 0, 0);
        }
    }
}
