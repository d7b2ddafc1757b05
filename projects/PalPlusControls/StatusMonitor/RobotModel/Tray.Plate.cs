/*
 * Tray plate whose trays are parented to this module and attached under its "LargeTrayMounting"
 * visual. The slots come from the tray container of its own machine object. Offsets depend on
 * whether a tray type spans more than one slot.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media.Media3D;
using Telbezo.Palplus.PalPlusObjects.Spezialized;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    [SuppressMessage("ReSharper", "NotAccessedField.Local"),
     SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    internal class TrayPlateModule : TrayContainerBase
    {
        protected override void InitializeSpatial()
        {
            base.InitializeSpatial();
            AttachVisual = InteractionModel.GetInteractionObject("LargeTrayMounting") as ModelVisual3D;
        }

        protected override TrayContainer GetTrayContainer()
        {
            return Robot.GetTrayContainer(MachineObjectReference);
        }

        protected override Spatial GetSlotParent(int slotIndex)
        {
            return this;
        }

        /// <summary>
        /// Multi-span trays step 0.0884 in y with z 0, single-span trays step 0.0895 with z 0.013.
        /// For example, multi-span slot 1 gives (0, 0.00035, 0) and single-span slot 3 gives (0,
        /// 0.08865, 0.013).
        /// </summary>
        protected override Vector3D GetSlotOffset(int index, int slotSpan)
        {
            if (slotSpan > 1)
            {
                return new Vector3D(0, 0.00035 + 0.0884 * (index - 1), 0);
            }
            return new Vector3D(0, -0.09035 + 0.0895 * (index - 1), 0.013);
        }
    }
}
