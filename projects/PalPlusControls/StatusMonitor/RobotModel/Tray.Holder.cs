/*
 * Tray holder whose trays hang under the "LargeTrayMounting" visual of this module. Its own tray
 * container supplies the slots, and GetSlotOffset spaces them differently for single-span and
 * multi-span tray types.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media.Media3D;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    [SuppressMessage("ReSharper", "NotAccessedField.Local")]
    internal class TrayHolderModule : TrayContainerBase
    {
        protected override void InitializeSpatial()
        {
            base.InitializeSpatial();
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

        /// <summary>
        /// Multi-span trays use a 0.0884 step with no z offset, single-span trays a 0.0895 step
        /// with z 0.013. For example, single-span slot 1 gives (0, -0.09035, 0.013), slot 2 gives
        /// (0, -0.00085, 0.013), and multi-span slot 2 gives (0, 0.08875, 0).
        /// </summary>
        protected override Vector3D GetSlotOffset(int index, int slotSpan)
        {
            if (slotSpan>1)
            {
                return new Vector3D(0, 0.00035 + 0.0884 * (index - 1),0);
            }
            return new Vector3D(0, -0.09035 + 0.0895 * (index - 1),0.013);
        }
    }
}
