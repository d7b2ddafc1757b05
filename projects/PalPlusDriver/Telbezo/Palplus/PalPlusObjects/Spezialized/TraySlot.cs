/*
 * Holds the current state of one slot in a TrayContainer: the slot reference, the tray in it, and
 * that tray's tray and vial types. Update (and Reload, which calls it) re-reads the slot from the
 * data service, takes the slot's first child as the tray and resolves the tray and vial types
 * through the TraySystem reached via the owning container. HasTray, BinCount and TrayKind are all
 * derived from the resolved tray type. The container assigns Index once after construction. Delete
 * and MakeSlotEmpty clear the cached tray state.
 */
using NLog;

namespace Telbezo.Palplus.PalPlusObjects.Spezialized
{
    using System;
    using System.Linq;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusObjects.MachineObjects;

    /// <summary>
    /// Serialisation container for a distinct physical representation of a tray slot.
    /// </summary>
    internal class TraySlot
    {
        /// <summary>
        /// Shared by all slots; used for the warnings and errors in Delete and Update.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private readonly TrayContainer trayContainer;
        private readonly MachineObjectReference slotReference;
        /// <summary>
        /// Re-read from the data service on every Delete and Update call.
        /// </summary>
        private IMachineObjectData slotDataObject;
        private IMachineObjectData trayTypeObject;
        private IMachineObjectData vialTypeObject;
        private MachineObjectReference trayReference;

        /// <summary>
        /// Zero means no index has been assigned yet; the Index setter relies on this.
        /// </summary>
        private int index;
        /// <summary>
        /// Set only by the TrayTypeObject setter and reset to zero by MakeSlotEmpty.
        /// </summary>
        private int binCount;

        /// <summary>
        /// Only stores the references; no slot data is read until Reload or Update runs.
        /// </summary>
        internal TraySlot(TrayContainer trayContainer, MachineObjectReference slotReference)
        {
            if (trayContainer == null)
            {
                throw new ArgumentNullException("trayContainer");
            }

            this.trayContainer = trayContainer;
            this.slotReference = slotReference;
        }

        internal void Delete(IMachineDataService dataService, IMachineObjectData trayObject)
        {
            // The slot object is fetched fresh, so the child check below sees the current data
            // model.
            slotDataObject = dataService.GetMachineObject(slotReference);

            // A slot that still has children keeps its cached tray state; only a childless or
            // missing slot is emptied.
            if (slotDataObject != null && slotDataObject.Children.Any())
            {
                logger.Warn("Delete Slot: The Slot [{0}] still contains childern!", slotReference.ObjectName);
                return;
            }

            MakeSlotEmpty();
        }

        internal void Update(IMachineDataService dataService, IMachineObjectData trayObject)
        {
            // If the slot object cannot be found, the method returns and the previously cached
            // tray state is kept.
            slotDataObject = dataService.GetMachineObject(slotReference);
            if (slotDataObject == null)
            {
                return;
            }

            // The first child is taken as the tray. A slot with the custom slot description and no
            // children is treated as its own tray.
            trayReference = slotDataObject.Children.FirstOrDefault();
            if (trayReference == null && slotDataObject.DescriptionName == "TraySlotCustomDescription")
            {
                trayReference = slotDataObject.GetReference();
            }

            if (trayReference == null)
            {
                MakeSlotEmpty();
                return;
            }

            // A caller-supplied tray object must match the slot's tray reference. On a mismatch, a
            // warning is logged and nothing else changes; an error is logged as well when the slot
            // has more than one child.
            if (trayObject == null)
            {
                trayObject = dataService.GetMachineObject(trayReference);
            }
            else if (!Equals(trayObject.GetReference(), trayReference))
            {
                logger.Warn("The given TrayObject [{0}] does not macht with the Slot's Child [{1}] !", trayObject, trayReference);
                if (slotDataObject.Children.Count() > 1)
                {
                    logger.Error("The Slot contains more than one allowed Tray child!");
                }

                return;
            }

            // Assigned before the types are resolved, so it can be null if the lookup failed; in
            // that case both types are cleared.
            this.TrayObject = trayObject;

            if (trayObject == null)
            {
                this.ChangeTrayType(null);
                this.ChangeVialType(null);
                return;
            }

            // The reference's description name selects the model type. A rack sets both the tray
            // type and the vial type. A well plate sets only the tray type and leaves the vial
            // type as it was. Any other description leaves both types unchanged.
            if (trayReference.DescriptionName == "RackDescription")
            {
                var tray = trayObject.ToModelObject<Rack>();

                MachineObjectReference trayTypeRef = tray.RackType.ValueOrDefault;
                MachineObjectReference vialTypeRef = tray.RackItemType.ValueOrDefault;

                this.ChangeTrayType(trayTypeRef);
                this.ChangeVialType(vialTypeRef);
            }
            else if (trayReference.DescriptionName == "WellPlateDescription")
            {
                var wellPlate = trayObject.ToModelObject<WellPlate>();
                MachineObjectReference wellPlateTypeRef = wellPlate.WellPlateType.ValueOrDefault;
                this.ChangeTrayType(wellPlateTypeRef);
            }
        }

        public void Reload(IMachineDataService dataService)
        {
            // Passing null makes Update always fetch the tray object from the data service rather
            // than checking a caller's object.
            this.Update(dataService, null);
        }

        public TrayKind TrayKind
        {
            get
            {
                // No tray type yields TrayKind.None; otherwise the kind is looked up by the tray
                // type's reference in the TraySystem.
                return trayTypeObject == null ? TrayKind.None : TraySystem.GetTrayKind(trayTypeObject.GetReference());
            }
        }

        /// <summary>
        /// Gets the holder/container of this slot.
        /// </summary>
        public TrayContainer TrayContainer
        {
            get
            {
                return trayContainer;
            }
        }

        /// <summary>
        /// Gets the tray system object of this container.
        /// </summary>
        public TraySystem TraySystem
        {
            get
            {
                // Each call goes through the container, so the slot always uses its container's
                // tray system.
                return this.TrayContainer.TraySystem;
            }
        }

        /// <summary>
        /// Gets the index of this slot within the holder. One-based.
        /// </summary>
        public int Index
        {
            get
            {
                return index;
            }

            internal set
            {
                // After a non-zero index is set, any further assignment throws. Setting zero does
                // not lock the index. TrayContainer.Reload creates new slot objects, so each slot
                // is numbered once: 1, 2, 3 in order of the slot children.
                if (index != 0)
                {
                    throw new InvalidOperationException("Overriding a slot index is not allowed.");
                }

                index = value;
            }
        }

        /// <summary>
        /// Gets the container/machine object reference to which this slot belongs.
        /// </summary>
        public MachineObjectReference SlotReference
        {
            get
            {
                return slotReference;
            }
        }

        /// <summary>
        /// Gets the container/machine object data to which this slot belongs.
        /// </summary>
        public IMachineObjectData SlotObject
        {
            get
            {
                return slotDataObject;
            }
        }

        /// <summary>
        /// Gets the machine object reference of the tray located at this slot.
        /// </summary>
        public MachineObjectReference TrayReference
        {
            get
            {
                return trayReference;
            }

            // Replaces only the reference; the types, tray object and bin count are not refreshed.
            internal set
            {
                trayReference = value;
            }
        }

        /// <summary>
        /// Gets the machine object data of the tray located at this slot.
        /// </summary>
        internal IMachineObjectData TrayObject { get; set; }

        /// <summary>
        /// Gets the number of bins (xs x ys) within the tray containing at this slot.
        /// </summary>
        public int BinCount
        {
            get
            {
                return binCount;
            }
        }

        /// <summary>
        /// Gets a value indicating if a tray is located at this slot or not.
        /// </summary>
        public bool HasTray
        {
            get
            {
                // Depends on the tray type, not the tray reference, so a tray whose type reference
                // is null counts as no tray.
                return this.trayTypeObject != null;
            }
        }

        /// <summary>
        /// Gets the tray type object.
        /// </summary>
        public IMachineObjectData TrayTypeObject
        {
            get
            {
                return this.trayTypeObject;
            }

            private set
            {
                // Only reached from ChangeTrayType with a resolved, non-null type. Custom types
                // count their cavity children: a custom rack type with 12 RackCavityDescription
                // children gives 12. Other types multiply the Rows and Columns values: 8 rows and
                // 12 columns give 96.
                this.trayTypeObject = value;

                if (this.trayTypeObject.MachineObjectDescription.DescriptionName == "RackTypeCustomDescription")
                {
                    this.binCount = value.Children.Count(c => c.DescriptionName == "RackCavityDescription");
                    return;
                }

                if (this.trayTypeObject.MachineObjectDescription.DescriptionName == "WellPlateTypeCustomDescription")
                {
                    this.binCount = value.Children.Count(c => c.DescriptionName == "WellPlateCavityDescription");
                    return;
                }

                this.binCount = value == null ? 0 : (value.GetValue<int>("Rows") * value.GetValue<int>("Columns"));
            }
        }

        /// <summary>
        /// Gets the vial type object.
        /// </summary>
        public IMachineObjectData VialTypeObject
        {
            get
            {
                return this.vialTypeObject;
            }

            private set
            {
                this.vialTypeObject = value;
            }
        }

        /// <summary>
        /// Valid tray types: RackType, WellPlateType
        /// </summary>
        /// <param name="trayTypeReference"></param>
        public void ChangeTrayType(MachineObjectReference trayTypeReference)
        {
            // Without a tray system the call has no effect. A known reference sets the type
            // through the TrayTypeObject setter, which also updates the bin count. An unknown
            // reference throws PalResourceNotAvailableException. A null reference clears the
            // stored type.
            TraySystem traySystem = this.TraySystem;
            if (traySystem != null)
            {
                if (trayTypeReference != null)
                {
                    IMachineObjectData trayType = traySystem.GetTrayType(trayTypeReference);
                    if (trayType != null)
                    {
                        this.TrayTypeObject = trayType;
                    }
                    else
                    {
                        throw new PalResourceNotAvailableException(
                            string.Format("Unknown tray type {0}", trayTypeReference));
                    }
                }
                else
                {
                    this.trayTypeObject = null;
                }
            }
        }

        /// <summary>
        /// Valid tray types: RackItemType
        /// </summary>
        /// <param name="vialTypeReference"></param>
        public void ChangeVialType(MachineObjectReference vialTypeReference)
        {
            // Mirrors ChangeTrayType for vial types: no tray system means no effect, an unknown
            // reference throws, and null clears the stored vial type.
            TraySystem traySystem = this.TraySystem;
            if (traySystem != null)
            {
                if (vialTypeReference != null)
                {
                    IMachineObjectData vialType = traySystem.GetVialType(vialTypeReference);
                    if (vialType != null)
                    {
                        this.VialTypeObject = vialType;
                    }
                    else
                    {
                        throw new PalResourceNotAvailableException(
                            string.Format("Unknown vial type {0}", vialTypeReference));
                    }
                }
                else
                {
                    this.vialTypeObject = null;
                }
            }
        }

        /// <summary>
        /// Resets all tray-related state, so HasTray becomes false and BinCount becomes zero. The
        /// slot reference, the slot object and the index are kept.
        /// </summary>
        internal void MakeSlotEmpty()
        {
            this.trayReference = null;
            this.trayTypeObject = null;
            this.vialTypeObject = null;
            this.TrayObject = null;
            this.binCount = 0;
        }
    }
}
