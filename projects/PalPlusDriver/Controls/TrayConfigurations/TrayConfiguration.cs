/*
 * Gives an offline control access to tray machine data: it declares the tray, rack and well-plate
 * objects it requests, and offers queries and edits over them through the inherited DataService.
 * The query helpers read objects in the Package fragment and convert each result to a typed model
 * object. The two slot methods treat the first child of a slot object as the tray placed in it.
 * GetSlotConfiguration reports that tray and its types. SetSlotConfiguration deletes the tray when
 * the kind changes or the type is cleared, creates a Rack or WellPlate if the slot is empty, and
 * then saves the new types on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

using System.Runtime.Serialization;

using Telbezo.Palplus.Integration.Driver.Implementation.Controls;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusObjects.Spezialized;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using TrayContainer = Telbezo.Palplus.PalPlusObjects.MachineObjects.TrayContainer;

namespace Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations
{
    [DataContract]
    public sealed class TrayConfiguration : OfflineControlConfiguration
    {
        public TrayConfiguration()
        { }

        public override void ValidateParameters()
        {
            // No specific parameter that must be checked
        }

        /// <summary>
        /// The capabilities queried by the helpers below (TrayContainer, IRackType, IWellPlateType,
        /// IRackItemType) all appear in this list.
        /// </summary>
        public override IEnumerable<MachineObjectReference> RequestMachineDataObjects
        {
            get
            {
                yield return MachineObjectReference.FromCapability("TrayContainer");
                yield return MachineObjectReference.FromCapability("ITray");
                yield return MachineObjectReference.FromCapability("ITraySlot");
                yield return MachineObjectReference.FromCapability("ITraySlotType");
                yield return MachineObjectReference.FromDescription("TraySlotCustomDescription");
                yield return MachineObjectReference.FromDescription("TraySlotRectangleDescription");
                yield return MachineObjectReference.FromDescription("TraySlotCustomDefDescription");
                yield return MachineObjectReference.FromDescription("TraySlotTypeCustomDescription");
                yield return MachineObjectReference.FromDescription("RackTypeCustomDescription");
                yield return MachineObjectReference.FromDescription("WellPlateTypeCustomDescription");
                yield return MachineObjectReference.FromDescription("RackCavityDescription");
                yield return MachineObjectReference.FromDescription("WellPlateCavityDescription");
                yield return MachineObjectReference.FromCapability("IRackItemType");
                yield return MachineObjectReference.FromCapability("IRackType");
                yield return MachineObjectReference.FromCapability("IWellPlateType");
            }
        }

        public override bool ResultReturnMachineData
        {
            get { return true; }
        }

        #region IControlConfiguration Members


        /// <summary>
        /// An empty iterator, so no parameter name is required; this matches the empty
        /// ValidateParameters.
        /// </summary>
        public override IEnumerable<string> RequiredParameterNames
        {
            get { yield break; }
        }

        #endregion

        #region machine object interface

        /// <summary>
        /// Passes true as the third argument, while the rack, well-plate and rack item type queries
        /// pass false. Select is deferred, so ToModelObject runs again each time the result is
        /// enumerated.
        /// </summary>
        internal IEnumerable<TrayContainer> GetTrayContainers()
        {
            return DataService.GetMachineObjects(MachineObjectReference.FromCapability("TrayContainer"), ParameterFragment.Package, true)
                .Select(trayHolder => trayHolder.ToModelObject<TrayContainer>());
        }

        internal IEnumerable<IMachineObjectData> GetRackTypes()
        {
            return DataService.GetMachineObjects(MachineObjectReference.FromCapability("IRackType"), ParameterFragment.Package, false);
        }

        /// <summary>
        /// A lazy iterator that makes one GetMachineObject call per reference, in input order, when
        /// enumeration reaches that reference. An empty input yields nothing.
        /// </summary>
        internal IEnumerable<RackCavity> GetRackCavityDescription(IEnumerable<MachineObjectReference> rackCavityReferences)
        {
            foreach (MachineObjectReference rackCavityReference in rackCavityReferences)
            {
                yield return DataService.GetMachineObject(rackCavityReference, ParameterFragment.Package).ToModelObject<RackCavity>();
            }
        }

        internal IEnumerable<IMachineObjectData> GetWellplateTypes()
        {
            return DataService.GetMachineObjects(MachineObjectReference.FromCapability("IWellPlateType"), ParameterFragment.Package, false);
        }

        internal IEnumerable<WellPlateCavity> GetWellplateCavityDescription(IEnumerable<MachineObjectReference> wellplateCavityReferences)
        {
            foreach (MachineObjectReference wellplateCavityReference in wellplateCavityReferences)
            {
                yield return DataService.GetMachineObject(wellplateCavityReference, ParameterFragment.Package).ToModelObject<WellPlateCavity>();
            }
        }

        /// <summary>
        /// The same deferred pattern as GetTrayContainers, but each object is converted to the
        /// IRackItemType interface.
        /// </summary>
        internal IEnumerable<IRackItemType> GetRackItemTypes()
        {
            return DataService.GetMachineObjects(MachineObjectReference.FromCapability("IRackItemType"), ParameterFragment.Package, false)
                .Select(vialType => vialType.ToModelObject<IRackItemType>());
        }

        /// <summary>
        /// Reads the slot with ParameterFragment.None because only its child list is used. All
        /// three outputs start as null, so an empty slot or an unknown tray kind returns three
        /// nulls.
        /// </summary>
        internal void GetSlotConfiguration(MachineObjectReference slotReference, out MachineObjectReference trayType, out MachineObjectReference vialType, out IMachineObjectData tray)
        {
            IMachineObjectData trayHolderData = DataService.GetMachineObject(slotReference, ParameterFragment.None);
            trayType = null;
            vialType = null;
            tray = null;
            // Only the first child counts as the placed tray; any further children are ignored.
            MachineObjectReference TrayReference = trayHolderData.Children.FirstOrDefault();
            if (TrayReference != null)
            {
                
                // For a rack, all three outputs are set. For a well plate, vialType stays null: a
                // slot holding a WellPlateDescription child yields tray = that plate, trayType =
                // its WellPlateType and vialType = null.
                if (TrayReference.DescriptionName == "RackDescription")
                {
                    Rack rack = DataService.GetMachineObject(TrayReference, ParameterFragment.Package).ToModelObject<Rack>();

                    if (rack != null)
                    {
                        tray = rack;
                        trayType = rack.RackType.Value;
                        vialType = rack.RackItemType.Value;
                        return;
                    }
                }
                else if (TrayReference.DescriptionName == "WellPlateDescription")
                {
                    WellPlate w = DataService.GetMachineObject(TrayReference, ParameterFragment.Package).ToModelObject<WellPlate>();
                    if (w != null)
                    {
                        tray = w;
                        trayType = w.WellPlateType.Value;
                    }
                }
            }

        }

        /// <summary>
        /// A null trayType empties the slot. vialType is written only when the tray is a rack.
        /// </summary>
        internal void SetSlotConfiguration(MachineObjectReference slotReference, MachineObjectReference trayType, MachineObjectReference vialType)
        {
            if (slotReference == null)
            {
                throw new ArgumentNullException("slotReference");
            }

            IMachineObjectData trayHolderData = DataService.GetMachineObject(slotReference);
            if (trayHolderData == null)
            {
                // A missing slot is only traced; the method returns without throwing.
                Trace.TraceError("The specified slot was not found, objectId {0}", slotReference);
                return;
            }

            MachineObjectReference existingTrayReference = trayHolderData.Children.FirstOrDefault();
            // GetPlacedTrayKind maps rectangle and custom type descriptions to the kind of the placed
            // tray, so an existing tray of the same kind is kept.
            if (trayType == null || TraySystem.GetPlacedTrayKind(existingTrayReference) != TraySystem.GetPlacedTrayKind(trayType))
            {
                // Runs when the type is cleared or the kinds differ. For example, setting a
                // well-plate type on a slot that holds a rack deletes the rack first.
                if (existingTrayReference != null)
                {
                    DataService.DeleteMachineObject(existingTrayReference);
                }
            }
            if (trayType != null)
            {
                // The slot is read again so that the child list reflects a deletion just made. If
                // the tray was kept, its reference is reused and only its types are updated.
                trayHolderData = DataService.GetMachineObject(slotReference);
                existingTrayReference = trayHolderData.Children.FirstOrDefault();
                if (existingTrayReference == null)
                {
                    // Add requested tray
                    if (trayType.DescriptionName == "RackTypeRectangleDescription" || trayType.DescriptionName == "RackTypeCustomDescription")
                    {
                        // Rack type descriptions lead to a new RackDescription object with a fresh
                        // Guid, created under the slot.
                        existingTrayReference = MachineObjectReference.FromObject("RackDescription", "Rack", Guid.NewGuid());
                        DataService.CreateMachineObject(existingTrayReference, slotReference);
                    }
                    else if (trayType.DescriptionName == "WellPlateTypeRectangleDescription" || trayType.DescriptionName == "WellPlateTypeCustomDescription")
                    {
                        existingTrayReference = MachineObjectReference.FromObject("WellPlateDescription", "Wellplate", Guid.NewGuid());
                        DataService.CreateMachineObject(existingTrayReference, slotReference);
                    }
                }
                // If trayType matches neither the rack nor the well-plate descriptions, no tray is
                // created, this stays null and nothing is saved.
                if (existingTrayReference != null)
                {
                    // A child carrying RackTypeCustomDescription is handled as a rack too.
                    if (existingTrayReference.DescriptionName == "RackDescription" || existingTrayReference.DescriptionName == "RackTypeCustomDescription")
                    {
                        Rack rack = DataService.GetMachineObject(existingTrayReference).ToModelObject<Rack>();

                        if (rack != null)
                        {
                            // The values are set on the object returned by CreateUpdateObject, and
                            // that object is the one passed to SaveMachineObject.
                            rack = rack.CreateUpdateObject();
                            rack.RackType.Value = trayType;
                            // vialType is written as given, so a null here stores a rack with no
                            // item type.
                            rack.RackItemType.Value = vialType;
                            DataService.SaveMachineObject(rack);
                        }
                    }
                    else if (existingTrayReference.DescriptionName == "WellPlateDescription")
                    {
                        WellPlate wellplate = DataService.GetMachineObject(existingTrayReference).ToModelObject<WellPlate>();

                        if (wellplate != null)
                        {
                            // A well plate takes only its type; vialType is not used on this path.
                            wellplate = wellplate.CreateUpdateObject();
                            wellplate.WellPlateType.Value = trayType;
                            DataService.SaveMachineObject(wellplate);
                        }
                    }



                }

            }

        }



        #endregion

    }
}
