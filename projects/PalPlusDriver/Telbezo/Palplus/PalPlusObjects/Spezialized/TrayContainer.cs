using System.Linq;

namespace Telbezo.Palplus.PalPlusObjects.Spezialized
{
    using System;
    using System.Collections.Generic;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusObjects.MachineObjects;

    /// <summary>
    /// Serialisation container for a distinct physical representation of a tray holder.
    /// </summary>
    internal class TrayContainer
    {
        private readonly IMachineObjectData containerObject;
        private readonly TraySystem traySystem;
        private readonly List<TraySlot> traySlots = new List<TraySlot>();

        /// <summary>
        /// Private, so instances come from Create and have their slot list filled before use.
        /// </summary>
        private TrayContainer(TraySystem traySystem, IMachineObjectData containerObject)
        {
            if (containerObject == null)
            {
                throw new ArgumentNullException("containerObject");
            }

            if (traySystem == null)
            {
                throw new ArgumentNullException("traySystem");
            }

            this.containerObject = containerObject;
            this.traySystem = traySystem;
        }

        /// <summary>
        /// Gets the machine object related to the container.
        /// </summary>
        public MachineObjectReference ContainerReference
        {
            get
            {
                return containerObject.GetReference();
            }
        }

        /// <summary>
        /// Gets the machine object related to the container.
        /// </summary>
        public IMachineObjectData ContainerObject
        {
            get
            {
                return containerObject;
            }
        }

        /// <summary>
        /// Gets the tray system object of this container.
        /// </summary>
        public TraySystem TraySystem
        {
            get
            {
                return this.traySystem;
            }
        }

        /// <summary>
        /// Gets TRUE, if at least one tray have been loaded into one of the slots.
        /// </summary>
        public bool HasTray
        {
            get
            {
                // A slot counts as holding a tray only once its tray type has been loaded.
                return this.traySlots.Any(slot => slot.HasTray);
            }
        }

        internal static TrayContainer Create(
            IMachineDataService dataService,
            TraySystem traySystem,
            IMachineObjectData containerDataObject,
            bool loadSlotData)
        {
            if (dataService == null)
            {
                throw new ArgumentNullException("dataService");
            }

            if (containerDataObject == null)
            {
                throw new ArgumentNullException("containerDataObject");
            }

            // The constructor checks traySystem; dataService is checked here because the
            // constructor does not take it.
            var container = new TrayContainer(traySystem, containerDataObject);
            container.Reload(dataService, loadSlotData);
            return container;
        }

        /// <summary>
        /// Reloads the container data.
        /// </summary>
        /// <param name="dataService">Access to datamodel.</param>
        /// <param name="loadSlotData">if the data from the single slots should be loaded, too. (default: false)</param>
        public void Reload(IMachineDataService dataService, bool loadSlotData)
        {
            if (dataService == null)
            {
                throw new ArgumentNullException("dataService");
            }

            // Clearing first makes the list match the current children. Slot objects handed out
            // before this call are no longer in this container's list.
            this.traySlots.Clear();

            // Indices are one-based and count only children that are slots, so a non-slot child
            // between two slots leaves no gap. For example, children slot, other, slot get indices
            // 1 and 2.
            var index = 1;
            foreach (MachineObjectReference childReference in this.containerObject.Children)
            {
                if (IsSlotReference(dataService, childReference))
                {
                    var slot = new TraySlot(this, childReference);
                    this.traySlots.Add(slot);
                    // Index can be set only once per TraySlot. Every reload builds fresh TraySlot
                    // objects, so reloading never breaks that rule.
                    slot.Index = index;
                    // Without slot data no tray type is known, so HasTray stays false for every
                    // slot until that slot is reloaded.
                    if (loadSlotData)
                    {
                        slot.Reload(dataService);
                    }

                    index++;
                }
            }
        }

        internal bool IsSlotReference(IMachineDataService dataService, MachineObjectReference machineObjectReference)
        {
            IMachineObjectData machineObjectData = dataService.GetMachineObject(
                machineObjectReference,
                ParameterFragment.DescriptionFlat);

            // A child the data service cannot resolve counts as not a slot, so it is skipped and
            // the reload goes on.
            return machineObjectData != null && machineObjectData.MachineObjectDescription.HasCapability("ITraySlot");
        }

        /// <summary>
        /// Gets all available tray slots within this container.
        /// </summary>
        public IEnumerable<TraySlot> Slots
        {
            get
            {
                return this.traySlots;
            }
        }

        /// <summary>
        /// Gets the number of slots within this container.
        /// </summary>
        public int SlotCount
        {
            get
            {
                return this.traySlots.Count;
            }
        }

        /// <summary>
        /// Gets the slot with the given index. (One-Based)
        /// </summary>
        /// <param name="index">One-Based index</param>
        /// <returns>A valid TraySlot object or NULL.</returns>
        public TraySlot GetSlot(int index)
        {
            // Turns the one-based argument into a list position. Zero, negatives and values past
            // the slot count return null instead of throwing. With 3 slots, GetSlot(3) returns the
            // last slot and GetSlot(4) returns null.
            index--;
            if (index < 0 || index >= this.traySlots.Count)
            {
                return null;
            }

            return this.traySlots[index];
        }

        /// <summary>
        /// Gets the tray slot object with the given slot reference.
        /// </summary>
        /// <param name="slotReference">Reference of a machine object.</param>
        /// <returns>A valid TraySlot object or NULL.</returns>
        public TraySlot GetSlot(MachineObjectReference slotReference)
        {
            // Returns null when no slot matches. Matching uses Equals on the slot reference.
            return this.traySlots.Find(candidate => candidate.SlotReference.Equals(slotReference));
        }

        /// <summary>
        /// Gets all slots having a tray loaded.
        /// </summary>
        /// <returns>An enumerable of TraySlots.</returns>
        public IEnumerable<TraySlot> GetSlotsWithTray()
        {
            // Evaluated lazily, so the result reflects the slot list at the time it is enumerated.
            return Slots.Where(slot => slot.HasTray);
        }

        /// <summary>
        /// Gets all slots having no tray loaded.
        /// </summary>
        /// <returns>An enumerable of TraySlots.</returns>
        public IEnumerable<TraySlot> GetSlotsWithoutTray()
        {
            return Slots.Where(slot => !slot.HasTray);
        }
    }
}
