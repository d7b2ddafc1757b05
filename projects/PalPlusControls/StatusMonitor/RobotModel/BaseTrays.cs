/*
 * Base for modules that hold numbered tray slots, plus the Tray part shown in a slot. On data
 * updates the tray container is fetched until one is found and then kept. On every spatial update
 * each slot is read: occupied slots get a Tray made by SpatialFactory from "RackType" plus the
 * tray type name, which is initialized, attached to the slot parent and placed by GetSlotOffset.
 * Empty slots detach and drop any existing Tray. Subclasses supply the container, the slot parent
 * and the offsets. Slots are 1-based in the container and 0-based in the array.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Media.Media3D;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusObjects.Spezialized;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    [SuppressMessage("ReSharper", "NotAccessedField.Local")]
    internal abstract class TrayContainerBase : Module
    {
        /// <summary>
        /// The array is sized once from SlotCount on the first spatial update, and is indexed by
        /// slot number minus one.
        /// </summary>
        private Tray[] trays;
        protected TrayContainer TrayContainer { get; private set; }

        protected override void UpdateData()
        {
            base.UpdateData();

            // The container is fetched only while it is still null; later updates keep the first
            // non-null container.
            TrayContainer = TrayContainer ?? GetTrayContainer();
        }

        protected abstract TrayContainer GetTrayContainer();

        protected abstract Spatial GetSlotParent(int slotIndex);

        protected abstract Vector3D GetSlotOffset(int slotIndex, int slotSpan);

        protected override void UpdateSpatial()
        {
            base.UpdateSpatial();

            var trayContainer = TrayContainer;
            if (trayContainer != null)
            {
                if (trays == null)
                {
                    trays = new Tray[TrayContainer.SlotCount];
                }

                for (int slotIndex = 0; slotIndex < trays.Length; slotIndex++)
                {
                    var trayState = trayContainer.GetSlot(slotIndex + 1);
                    if (trayState.HasTray)
                    {
                        // SlotSpan defaults to 1 when the tray type's description lacks the
                        // parameter. Occupied slots use trayState.Index as the slot number, while
                        // empty slots use the loop position plus one.
                        var slotSpan = trayState.TrayTypeObject.MachineObjectDescription.HasParameter("SlotSpan") ? trayState.TrayTypeObject.GetValue<int>("SlotSpan") : 1;
                        SetTray(GetSlotParent(trayState.Index), trayState.Index, slotSpan, trayState.TrayReference, "RackType" + trayState.TrayTypeObject.Name);
                    }
                    else
                    {
                        SetTray(null, slotIndex + 1, 1, null, null);
                    }
                }
            }
        }

        /// <summary>
        /// slotIndex is 1-based. An existing tray in the slot is reused without checking its
        /// reference or type; only its translation is set again.
        /// </summary>
        private void SetTray(Spatial parent, int slotIndex, int slotSpan, MachineObjectReference rackReference, string rackTypeName)
        {
            if (rackReference != null)
            {
                var tray = trays[slotIndex - 1];
                if (tray == null)
                {
                    // If the factory returns null or something that is not a Tray, the slot stays
                    // empty and the creation is tried again on the next update.
                    tray = SpatialFactory.CreateSpatial(rackTypeName) as Tray;
                    if (tray != null)
                    {
                        trays[slotIndex - 1] = tray;
                        tray.Parent = parent;
                        tray.Initialize(rackReference);
                        tray.Attach();
                    }
                }
                if (tray != null)
                {
                    tray.Translation = GetSlotOffset(slotIndex, slotSpan);
                }
            }
            else
            {
                var tray = trays[slotIndex - 1];
                if (tray != null)
                {
                    // Detach runs while Parent is still set, so OnDetach can reach the parent's
                    // AttachVisual before the parent is cleared.
                    tray.Detach();
                    tray.Parent = null;
                    trays[slotIndex - 1] = null;
                }
            }
        }

        protected internal override bool Validate()
        {
            // The module stays invalid until a tray container has been found.
            return TrayContainer != null && base.Validate();
        }
    }

    [SuppressMessage("ReSharper", "NotAccessedField.Local")]
    internal class Tray : Part
    {
        protected override void InitializeSpatial()
        {
            // The interaction tree must hold "LocalTransform" and an object registered under the
            // root name itself, or GetInteractionObject throws.
            TransformObject = (InteractionModel.GetInteractionObject("LocalTransform") as TranslateTransform3D);
            MainVisual = (InteractionModel.GetInteractionObject(InteractionModel.InteractionRoot) as ModelVisual3D);
        }

        protected override void UpdateSpatial()
        {
        }

        protected override void UpdateData()
        {
        }

        protected override void OnAttach()
        {
            var parent = Parent;
            var mainVisual = MainVisual;
            // The visual is added only when the parent exposes an AttachVisual.
            if (parent != null && parent.AttachVisual != null && mainVisual != null)
            {
                parent.AttachVisual.Children.Add(mainVisual);
            }
        }

        protected override void OnDetach()
        {
            var parent = Parent;
            var mainVisual = MainVisual;
            if (parent != null && parent.AttachVisual != null && mainVisual != null)
            {
                parent.AttachVisual.Children.Remove(mainVisual);
            }
        }
    }
}
