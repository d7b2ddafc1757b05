/*
 * Builds an in-memory model of tray containers, their slots, and the known tray types and vial
 * types from an IMachineDataService, and writes slot settings back to it. Create calls Reload,
 * which rebuilds every list. UpdateMachineObjectChanged then applies single create, modify and
 * delete notifications to that model. Store persists slots in two steps: it first deletes a slot's
 * tray when the tray kind changes, then creates or updates the tray. Every change runs under
 * storeSYNC. Because a C# lock is reentrant, the _isStoring flag makes Reload and change
 * notifications that re-enter on the same thread during a Store or Reload return without touching
 * the lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation;

namespace Telbezo.Palplus.PalPlusObjects.Spezialized
{
    internal class TraySystem
    {
        /// <summary>
        /// Set only while Store or Reload runs inside the storeSYNC lock, and always reset in a
        /// finally block.
        /// </summary>
        private bool _isStoring;
        /// <summary>
        /// Walks containers in list order, then slots in order, and returns the first slot that has
        /// a tray with at least one bin and whose tray address equals rackAddress. Only when
        /// nothing matches does it search again, comparing object names alone. It returns null when
        /// both passes fail. index is only checked to be non-negative, not against the slot's
        /// BinCount.
        /// </summary>
        public ISamplePosition GetVialLocation(Uri rackAddress, int index)
        {
            if (rackAddress == null)
                throw new ArgumentNullException("rackAddress");
            if (index < 0)
                throw new ArgumentException("index must be zero or grater");

            foreach (TrayContainer container in Containers)
            {
                foreach (TraySlot slot in container.Slots)
                {
                    if (slot.HasTray && slot.BinCount > 0
                        && (slot.TrayReference.Address.Equals(rackAddress)))
                    {
                        return SamplePosition.From(container.ContainerReference, slot.TrayReference, slot.Index, index);
                    }
                }
            }

            // Parses the address into a reference so that its ObjectName can be compared on its
            // own in the second pass.
            MachineObjectReference rackId = MachineObjectReference.FromAddress(rackAddress);

            // change of url on restore effects only the host/port but not the accessor and the objectname
            foreach (TrayContainer container in Containers)
            {
                foreach (TraySlot slot in container.Slots)
                {
                    if (slot.HasTray && slot.BinCount > 0
                        && (slot.TrayReference.ObjectName.Equals(rackId.ObjectName)))
                    {
                        return SamplePosition.From(container.ContainerReference, slot.TrayReference, slot.Index, index);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Any return value of CheckVialPosition is discarded; callers get only the position it
        /// writes to the out parameter.
        /// </summary>
        public ISamplePosition ParseLocation(string vialLocation)
        {
            ISamplePosition samplePosition = null;
            SamplePosition.CheckVialPosition(this, vialLocation, out samplePosition);
            return samplePosition;
        }

        /// <summary>
        /// Searches linearly through the list filled by the latest Reload and returns null when no
        /// type reference matches.
        /// </summary>
        public IMachineObjectData GetTrayType(MachineObjectReference trayTypeReference)
        {
            if (trayTypeReference == null)
                throw new ArgumentNullException("trayTypeReference");

            return trayTypeObjects.FirstOrDefault(candidate => trayTypeReference.Equals(candidate.GetReference()));
        }

        public IMachineObjectData GetVialType(MachineObjectReference vialTypeReference)
        {
            if (vialTypeReference == null)
                throw new ArgumentNullException("vialTypeReference");

            return vialTypeObjects.FirstOrDefault(candidate => vialTypeReference.Equals(candidate.GetReference()));
        }

        
        #region Creation, Reload and Update

        /// <summary>
        /// Loads the data straight away, so the returned instance already holds containers and
        /// types.
        /// </summary>
        public static TraySystem Create(IMachineDataService dataService)
        {
            if (dataService == null)
                throw new ArgumentNullException("dataService");

            TraySystem traySystem = new TraySystem();
            logger.Trace("Created new TraySystem");
            traySystem.Reload(dataService);
            return traySystem;
        }

        
        /// <summary>
        /// UTC time at which the latest Reload started. It is also used to log how long the reload
        /// took.
        /// </summary>
        private DateTime lastUpdated = DateTime.MinValue;
        public DateTime LastUpdated
        {
            get { return lastUpdated; }
        }

        /// <summary>
        /// Returns true only when the in-memory model was changed. Container objects are replaced
        /// on Created and removed on Deleted, and only logged on Modified. Tray objects are applied
        /// to their slot. Any object without either capability returns false. A container added
        /// here is appended and not re-sorted, unlike in Reload.
        /// </summary>
        internal bool UpdateMachineObjectChanged(IMachineDataService dataService,
            MachineObjectChangedType changeType, IMachineObjectData obj, MachineObjectReference parentRef)
        {
            lock (storeSYNC)
            {
                // Ignores notifications raised on this thread while a Store or Reload holds the
                // lock.
                if (_isStoring)
                    return false;

                MachineObjectReference objRef = obj.GetReference();
                var objDescr = obj.MachineObjectDescription;
                // The TrayContainer capability is checked first, so an object that has both
                // capabilities is handled as a container.
                if (objDescr.HasCapability("TrayContainer"))
                {
                    TrayContainer container = GetContainer(objRef);
                    switch (changeType)
                    {
                        case MachineObjectChangedType.Created:
                            // GetContainer returns only the first match, so removing the old entry
                            // keeps a reference from appearing twice in the list.
                            if (container != null)
                            {
                                logger.Trace("Remove existing container before creating it new:" + container);
                                trayContainers.Remove(container);
                            }
                            container = TrayContainer.Create(dataService, this, obj, false);
                            trayContainers.Add(container);
                            return true;
                        case MachineObjectChangedType.Modified:
                            logger.Trace("Unknown Scenario: handling Modified TrayHolder: " + obj);
                            break;
                        case MachineObjectChangedType.Deleted:
                            if (container != null)
                            {
                                trayContainers.Remove(container);
                                return true;
                            }
                            logger.Debug("TrayContainer not found to delete: " + obj);
                            return false;
                    }
                    return false;
                }
                if (objDescr.HasCapability("ITray"))
                {
                    // parentRef is matched against slot references. Without it, the slot is found
                    // by its current tray reference, which only works for a tray the model already
                    // holds.
                    TraySlot slot = (parentRef != null) ? GetSlot(parentRef) : GetSlotOfTray(objRef);
                    if (slot == null)
                        return false;

                    switch (changeType)
                    {
                        case MachineObjectChangedType.Created:
                            slot.Update(dataService, obj);
                            return true;
                        case MachineObjectChangedType.Modified:
                            slot.Update(dataService, obj);
                            return true;
                        case MachineObjectChangedType.Deleted:
                            slot.Delete(dataService, obj);
                            return true;
                    }
                    return false;
                }
                return false;
            }
        }
        /// <summary>
        /// Reloads tray types, then vial types, then containers, and finally sorts the containers.
        /// A call that re-enters while a reload or store is running returns without doing anything.
        /// </summary>
        internal void Reload(IMachineDataService dataService)
        {
            if (dataService == null)
                throw new ArgumentNullException("dataService");

            lock (storeSYNC)
            {
                if (_isStoring)
                    return;

                _isStoring = true;
                try
                {
                    // Stamped before loading, so the elapsed time logged at the end covers every
                    // data service query.
                    lastUpdated = DateTime.UtcNow;

                    logger.Info("Reloading TraySystem at " + lastUpdated);

                    trayTypeObjects.Clear();
                    var trayTypeElements = dataService.GetMachineObjects(MachineObjectReference.FromCapability("ITrayType"));
                    trayTypeObjects.AddRange(trayTypeElements);
                    // The description-name queries run only when the capability query returned
                    // nothing. They are never merged with capability results.
                    if (trayTypeObjects.Count == 0)
                    {
                        trayTypeObjects.AddRange(dataService.GetMachineObjects(MachineObjectReference.FromDescription("RackTypeRectangleDescription"), ParameterFragment.Child, true));
                        trayTypeObjects.AddRange(dataService.GetMachineObjects(MachineObjectReference.FromDescription("WellPlateTypeRectangleDescription"), ParameterFragment.Child, true));
                        trayTypeObjects.AddRange(dataService.GetMachineObjects(MachineObjectReference.FromDescription("RackTypeCustomDescription"), ParameterFragment.Child, true));
                        trayTypeObjects.AddRange(dataService.GetMachineObjects(MachineObjectReference.FromDescription("WellPlateTypeCustomDescription"), ParameterFragment.Child, true));
                    }

                    vialTypeObjects.Clear();
                    var vialTypeElements = dataService.GetMachineObjects(MachineObjectReference.FromCapability("IRackItemType"));
                    vialTypeObjects.AddRange(vialTypeElements);
                    // Same fallback as for tray types: the four vial-like descriptions are queried
                    // only when no IRackItemType object exists.
                    if (vialTypeObjects.Count == 0)
                    {
                        vialTypeObjects.AddRange(dataService.GetMachineObjects(MachineObjectReference.FromDescription("VialTypeDescription"), ParameterFragment.Child, true));
                        vialTypeObjects.AddRange(dataService.GetMachineObjects(MachineObjectReference.FromDescription("CartridgeTypeDescription"), ParameterFragment.Child, true));
                        vialTypeObjects.AddRange(dataService.GetMachineObjects(MachineObjectReference.FromDescription("LinerTypeDescription"), ParameterFragment.Child, true));
                        vialTypeObjects.AddRange(dataService.GetMachineObjects(MachineObjectReference.FromDescription("TipTypeDescription"), ParameterFragment.Child, true));
                    }

                    IEnumerable<IMachineObjectData> containerObjects = dataService.GetMachineObjects(MachineObjectReference.FromCapability("TrayContainer"), ParameterFragment.None, true);

                    List<IMachineObjectData> containers = new List<IMachineObjectData>();
                    containers.AddRange(containerObjects);
                    // After this clear, GetContainer sees only containers added earlier in this
                    // loop. A reference returned twice by the service is therefore reloaded rather
                    // than added again.
                    trayContainers.Clear();
                    foreach (IMachineObjectData containerObject in containers)
                    {
                        TrayContainer container = GetContainer(containerObject.GetReference());
                        if (container == null)
                        {
                            container = TrayContainer.Create(dataService, this, containerObject, true);
                            trayContainers.Add(container);
                        }
                        else
                        {
                            container.Reload(dataService, true);
                        }
                    }
                    // Fixes a stable order for Containers and every slot search that walks it.
                    trayContainers.Sort(SortContainers);

                    logger.Info("Reloaded TraySystem in {0} ms", (int)(DateTime.UtcNow - lastUpdated).TotalMilliseconds);
                }
                finally
                {
                    // Runs even when a data service call throws, so later calls are not ignored
                    // forever.
                    _isStoring = false;
                } 
            }
        }

        /// <summary>
        /// sorts by description name, then by object name
        /// </summary>
        private static int SortContainers(TrayContainer containerA, TrayContainer containerB)
        {
            // first level sort by objectDescription
            int res = containerA.ContainerReference.DescriptionName.CompareTo(containerB.ContainerReference.DescriptionName);

            if (res == 0)
            {
                // second level sort by the objectName
                res = containerA.ContainerReference.ObjectName.CompareTo(containerB.ContainerReference.ObjectName);
            }
            // Uses culture-sensitive string.CompareTo. For example, two containers with the same
            // description, named "B" and "A", sort as A then B.
            return res;
        }
        #endregion
        
        #region Find By Reference
        
        public TrayContainer GetContainer(MachineObjectReference containerReference)
        {
            // Linear search; returns null when no container has this reference.
            return (from candidate in trayContainers where containerReference.Equals(candidate.ContainerReference) select candidate).FirstOrDefault();
        }
        public TrayContainer GetContainer(string name)
        {
            // Compares ObjectName only, so containers of different descriptions with the same name
            // resolve to the first one in sorted order.
            return (from candidate in trayContainers where candidate.ContainerReference.ObjectName == name select candidate).FirstOrDefault();
        }

        /// <summary>
        /// Hooking method omit availability of current Tray-Slot-Relation
        /// </summary>
        public TraySlot GetSlotOfTray(MachineObjectReference trayReference)
        {
            if (trayReference == null)
                throw new ArgumentNullException("slotReference");

            // Returns the first slot whose current TrayReference equals the reference, or null
            // when none does.
            foreach (TrayContainer container in Containers)
            {
                foreach (TraySlot slot in container.Slots)
                {
                    if (trayReference.Equals(slot.TrayReference))
                        return slot;
                }
            }
            return null;
        }
        public TraySlot GetSlot(MachineObjectReference slotReference)
        {
            if (slotReference == null)
                throw new ArgumentNullException("slotReference");

            // Matches on the slot's own reference, not on the tray it holds.
            foreach (TrayContainer container in Containers)
            {
                foreach (TraySlot slot in container.Slots)
                {
                    if (slotReference.Equals(slot.SlotReference))
                        return slot;
                }
            }
            return null;
        }

        #endregion

        #region Find By Tray/Vial Contained
        public IEnumerable<TrayContainer> Containers
        {
            // Returns the internal list itself, so callers see later reloads and updates.
            get { return trayContainers; }
        }

        public IEnumerable<TrayContainer> GetContainersWithTrays()
        {
            // Filtering is deferred, so HasTray is read when the result is enumerated.
            return this.Containers.Where(container => container.HasTray);
        }

        public IEnumerable<TraySlot> GetSlotsWithTrays()
        {
            // Iterator method: nothing is read until enumeration, and it reflects the state at
            // that time.
            foreach (TrayContainer container in Containers)
            {
                foreach (TraySlot slot in container.Slots)
                {
                    if (slot.HasTray)
                        yield return slot;
                }
            }
        }

        #endregion

        public IEnumerable<IMachineObjectData> TrayTypeObjects
        {
            get { return this.trayTypeObjects; }
        }
        public IEnumerable<IMachineObjectData> VialTypeObjects
        {
            get { return this.vialTypeObjects; }
        }

        
        /// <summary>
        /// Persists a single slot. It runs the delete step and then the create-or-update step,
        /// under the same lock and flag as a full Store.
        /// </summary>
        public void Store(IMachineDataService dataService, TraySlot slot)
        {
            lock (storeSYNC)
            {
                _isStoring = true;
                try
                {
                    var trayTypeRef = slot.TrayTypeObject != null ? slot.TrayTypeObject.GetReference() : null;
                    UpdateSlotConfiguration(dataService, slot.SlotReference, trayTypeRef);

                    var rackItemTypeRef = slot.VialTypeObject != null ? slot.VialTypeObject.GetReference() : null;
                    PersistSlotConfiguration(dataService, slot, trayTypeRef, rackItemTypeRef);
                }
                finally
                {
                    _isStoring = false;
                }
            }
        }
        
        /// <summary>
        /// Both passes run per container, so all of one container's deletions finish before its
        /// creations, before the next container begins.
        /// </summary>
        public void Store(IMachineDataService dataService)
        {
            lock (storeSYNC)
            {
                _isStoring = true;
                try
                {
                    foreach (TrayContainer container in trayContainers)
                    {
                        // first pass - destructive operations - removing all trays not to be stored
                        foreach (TraySlot slot in container.Slots.Reverse())
                        {
                            var trayTypeRef = slot.TrayTypeObject != null ? slot.TrayTypeObject.GetReference() : null;
                            UpdateSlotConfiguration(dataService, slot.SlotReference, trayTypeRef);
                        }

                        // second pass - creational operations - adding slots requesting new trays
                        foreach (TraySlot slot in container.Slots)
                        {
                            var trayTypeRef = slot.TrayTypeObject != null ? slot.TrayTypeObject.GetReference() : null;
                            var rackItemTypeRef = slot.VialTypeObject != null ? slot.VialTypeObject.GetReference() : null;
                            PersistSlotConfiguration(dataService, slot, trayTypeRef, rackItemTypeRef);
                        }
                    }
                }
                finally
                {
                    _isStoring = false;
                }
            }
        }

        /// <summary>
        /// Maps the description name of either a tray or a tray type to a kind. Null and unknown
        /// names give None. For example, "WellPlateDescription" gives Wellplate and
        /// "RackTypeCustomDescription" gives RackCustom. Placed trays never map to a custom kind.
        /// </summary>
        internal static TrayKind GetTrayKind(MachineObjectReference trayOrType)
        {
            if (trayOrType == null)
                return TrayKind.None;
            else if (trayOrType.DescriptionName == "RackTypeRectangleDescription"
                     || trayOrType.DescriptionName == "RackDescription")
                return TrayKind.Rack;
            else if (trayOrType.DescriptionName == "RackTypeCustomDescription")
                return TrayKind.RackCustom;
            else if (trayOrType.DescriptionName == "WellPlateTypeRectangleDescription"
                     || trayOrType.DescriptionName == "WellPlateDescription")
                return TrayKind.Wellplate;
            else if (trayOrType.DescriptionName == "WellPlateTypeCustomDescription")
                return TrayKind.WellplateCustom;
            else
                return TrayKind.None;
        }

        /// <summary>
        /// The kind of the tray placed for a tray type: a custom rack or well plate type is placed
        /// as an ordinary rack or well plate, so it compares equal to that tray's kind.
        /// </summary>
        internal static TrayKind GetPlacedTrayKind(MachineObjectReference trayType)
        {
            TrayKind kind = GetTrayKind(trayType);
            // For example, a "RackTypeCustomDescription" type gives RackCustom, which becomes
            // Rack. Switching a slot that holds a rack from a rectangle rack type to a custom one
            // therefore keeps the kind equal, and the existing tray is not deleted.
            return kind == TrayKind.RackCustom ? TrayKind.Rack : kind == TrayKind.WellplateCustom ? TrayKind.Wellplate : kind;
        }

        /// <summary>
        /// Treats the slot's first stored child as its current tray and deletes it only when its
        /// kind differs from the new type's placed kind. For example, a RackDescription tray with a
        /// new WellPlateTypeRectangleDescription type gives Rack ≠ Wellplate, so the tray is
        /// deleted. A null new type gives None and also deletes a rack or well plate. A tray of an
        /// unknown description with a null type gives None = None and is kept.
        /// </summary>
        private void UpdateSlotConfiguration(IMachineDataService dataService, MachineObjectReference slotReference, MachineObjectReference trayType)
        {
            if (slotReference == null)
                throw new ArgumentNullException("slotReference");

            IMachineObjectData slotData = dataService.GetMachineObject(slotReference);
            if (slotData == null)
            {
                System.Diagnostics.Trace.TraceError("The specified slot was not found, objectId {0}", trayType);
                return;
            }
            // A slot is assumed to hold at most one tray, so only the first child is considered.
            MachineObjectReference trayReferenceCurrent = slotData.Children.FirstOrDefault();
            TrayKind trayKindCurrent = GetTrayKind(trayReferenceCurrent);
            
            TrayKind trayKindNew = GetPlacedTrayKind(trayType);
            bool isChanging = (trayKindNew != trayKindCurrent);
            if (isChanging && trayReferenceCurrent != null)
            {
                // Delete the Current Tray
                dataService.DeleteMachineObject(trayReferenceCurrent);
            }
        }

        /// <summary>
        /// Re-reads the slot's current tray and creates a Rack or WellPlate under the slot when the
        /// kinds differ. It then writes the tray type into the tray, plus the rack item type for
        /// racks, and saves it. Only the Rack and Wellplate kinds are created or updated. For any
        /// other kind, TrayObject is left null.
        /// </summary>
        private void PersistSlotConfiguration(IMachineDataService dataService, TraySlot slot, MachineObjectReference trayTypeRef, MachineObjectReference rackItemTypeRef)
        {
            if (slot.SlotReference == null)
                throw new NullReferenceException("slot.SlotReference");

            IMachineObjectData slotData = dataService.GetMachineObject(slot.SlotReference);
            if (slotData == null)
            {
                System.Diagnostics.Trace.TraceError("The specified slot was not found, objectId {0}", slot.SlotReference);
                return;
            }

            // Refreshed from the data service because the delete step may have removed the tray
            // that the slot still referenced.
            slot.TrayReference = slotData.Children.FirstOrDefault();
            slot.TrayObject = null;

            TrayKind trayKindCurrent = GetTrayKind(slot.TrayReference);
            TrayKind trayKindNew = GetPlacedTrayKind(trayTypeRef);
            if (trayKindNew != trayKindCurrent)
            {
                // Create New Tray 
                if (trayKindNew == TrayKind.Rack)
                {
                    string name = dataService.GenerateObjectName(MachineObjectReference.FromDescription("RackDescription"));
                    if (name == null)
                        throw new NullReferenceException("objectName");
                    // The new tray gets a generated object name and a fresh Guid. The reference
                    // returned by CreateMachineObject then replaces this one.
                    slot.TrayReference = MachineObjectReference.FromObject("RackDescription", name, Guid.NewGuid());
                    IMachineObjectData trayObject = dataService.CreateMachineObject(slot.TrayReference, slot.SlotReference);
                    slot.TrayReference = trayObject.GetReference();
                }
                else if (trayKindNew == TrayKind.Wellplate)
                {
                    string name = dataService.GenerateObjectName(MachineObjectReference.FromDescription("WellPlateDescription"));
                    slot.TrayReference = MachineObjectReference.FromObject("WellPlateDescription", name, Guid.NewGuid());
                    IMachineObjectData trayObject = dataService.CreateMachineObject(slot.TrayReference, slot.SlotReference);
                    slot.TrayReference = trayObject.GetReference();
                }
            }

            // Runs for both newly created and existing trays, so the type is rewritten even when
            // the kind did not change.
            if (slot.TrayReference != null)
            {
                // update existing tray
                if (trayKindNew == TrayKind.Rack)
                {
                    Rack rack = dataService.GetMachineObject(slot.TrayReference).ToModelObject<Rack>();
                    if (rack != null)
                    {
                        // Changes are made on the object returned by CreateUpdateObject. That
                        // object is what gets saved and kept as the slot's TrayObject.
                        rack = rack.CreateUpdateObject();
                        rack.RackType.Value = trayTypeRef;                        
                        rack.RackItemType.Value = rackItemTypeRef;
                        slot.TrayObject = rack;
                        dataService.SaveMachineObject(rack);
                    }
                }
                else if (trayKindNew == TrayKind.Wellplate)
                {
                    WellPlate wellPlate = dataService.GetMachineObject(slot.TrayReference).ToModelObject<WellPlate>();
                    if (wellPlate != null)
                    {
                        wellPlate = wellPlate.CreateUpdateObject();
                        // Well plates take no rack item type, so rackItemTypeRef is not written
                        // here.
                        wellPlate.WellPlateType.Value = trayTypeRef;
                        slot.TrayObject = wellPlate;
                        dataService.SaveMachineObject(wellPlate);
                    }
                }
            }
        }

        /// <summary>
        /// Changes the slot to a new tray type and vial type using slot methods only. A null tray
        /// type empties the slot, and an unknown tray type throws.
        /// </summary>
        internal void ChangeSlot(TraySlot slot, MachineObjectReference trayTypeReference, MachineObjectReference vialTypeReference)
        {
            if (trayTypeReference == null)
            {
                slot.MakeSlotEmpty();
                return;
            }

            IMachineObjectData trayObject = GetTrayType(trayTypeReference);
            if (trayObject == null)
                throw new Base.Exceptions.PalResourceNotAvailableException(string.Format("Unknown tray type {0}", trayTypeReference));

            int slotSpan = ((IParameterContainer)trayObject).GetValue<int>("SlotSpan");
            // The slot index plus the tray's SlotSpan may not exceed 4. For example, index 2 with
            // span 3 gives 5 and throws, while index 1 with span 3 gives 4 and is allowed.
            if (slot.Index + slotSpan > 4)
                throw new Base.Exceptions.PalInvalidOperationException("Cannot create " + trayObject.Name + " on Slot " + slot.Index);

            // A three-slot tray on slot 1 also covers slots 2 and 3, so those are emptied before
            // the type is set.
            if (slot.Index == 1 && slotSpan == 3)
            {
                System.Diagnostics.Debug.WriteLine("Voiding Slot2 and Slot3");
                slot.TrayContainer.GetSlot(2).MakeSlotEmpty();
                slot.TrayContainer.GetSlot(3).MakeSlotEmpty();
            }
            
            // A type whose description maps to None passes the checks above but leaves the slot's
            // types unchanged. Slots 2 and 3 may already have been emptied by then.
            switch (GetTrayKind(trayTypeReference))
            {
                case TrayKind.Rack:
                case TrayKind.RackCustom:
                    slot.ChangeTrayType(trayTypeReference);
                    slot.ChangeVialType(vialTypeReference);
                    break;
                case TrayKind.Wellplate:
                case TrayKind.WellplateCustom:
                    // This check runs after the span handling, so slots 2 and 3 may already be
                    // empty when it throws.
                    if (vialTypeReference != null)
                        throw new Base.Exceptions.PalInvalidOperationException("A Wellpalte cannot have a VialType!");

                    slot.ChangeTrayType(trayTypeReference);
                    slot.ChangeVialType(null);
                    break;
            }
        }
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(TraySystem).FullName);
        /// <summary>
        /// Filled by Reload and UpdateMachineObjectChanged. It is sorted only by Reload.
        /// </summary>
        private readonly List<TrayContainer> trayContainers = new List<TrayContainer>();
        /// <summary>
        /// Both type lists are replaced in full on each Reload and only read elsewhere.
        /// </summary>
        private readonly List<IMachineObjectData> trayTypeObjects = new List<IMachineObjectData>();
        private readonly List<IMachineObjectData> vialTypeObjects = new List<IMachineObjectData>();

        
        /// <summary>
        /// Guards Store, Reload and UpdateMachineObjectChanged, so only one of them changes the
        /// model at a time.
        /// </summary>
        private Object storeSYNC = new Object();
    }
}
