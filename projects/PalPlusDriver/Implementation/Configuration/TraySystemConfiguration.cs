/*
 * Keeps a cached TraySystem in step with the instrument's machine data and raises TraySystemUpdate
 * when it changes. HandleMachineObjectChanged takes change notifications and applies them one at a
 * time, or falls back to a full reload. ChangeSlot stores a new tray type and vial type for a
 * slot, then either reloads at once or waits through TraySystemSlotChangeStateMachine for the
 * matching notification. These paths share the update mode and a needs-reload flag. The mode
 * decides whether a slot change waits for events and whether stale data is refreshed after 30
 * seconds; the flag forces the next reload after a failed or timed-out change.
 */
using System;
using System.Linq;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Spezialized;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Exceptions;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Configuration
{
    class TraySystemConfiguration
    {
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();

        private readonly IMachineDataService machineDataService;

        private TraySystem traySystem = null;
        /// <summary>
        /// Starts as Manual, meaning no change notifications are expected.
        /// HandleMachineObjectChanged switches it to Automatic on the first tray-related
        /// notification, and nothing in this class switches it back.
        /// </summary>
        private TraySystemUpdateMode updateMode = TraySystemUpdateMode.Manual;

        private readonly TraySystemSlotChangeStateMachine _changeStateMachine;

        internal event EventHandler<TraySystemChangeEventArgs> TraySystemUpdate;

        /// <summary>
        /// Set when a slot change throws or times out. The next ReloadTraySystem(bool) call then
        /// acts as if forced, and a reload that completes clears the flag.
        /// </summary>
        private bool _needsTobeReloaded = false;

        internal TraySystemConfiguration(IMachineDataService dataService)
        {
            this.machineDataService = dataService;
            _changeStateMachine = new TraySystemSlotChangeStateMachine(this);
        }
        
        internal TraySystem TraySystem
        {
            get { return this.traySystem; }
        }

        internal TraySystemUpdateMode UpdateMode
        {
            get { return this.updateMode; }
            set 
            {
                this.updateMode = value;
            }
        }       
        
        /// <summary>
        /// Must be set before notifications or forced reloads arrive for a system with trays,
        /// because both paths call UpdateModule on it.
        /// </summary>
        internal ModuleDataManager ModuleManager { get; set; }
        internal IMachineDataService MachineDataService { get { return this.machineDataService; } }

        internal void ChangeSlot(TraySlot slot, MachineObjectReference trayTypeReference, MachineObjectReference vialTypeReference)
        {
            if (_changeStateMachine.IsPending)
            {
                throw new DriverOperationFailedException("A change Slot operation is already in progress!");
            }

            // Arming the state machine subscribes it to MachineObjectChanged before Store writes
            // the change, so it is already listening when the notification caused by that write
            // arrives.
            _changeStateMachine.SetTarget(slot, trayTypeReference, vialTypeReference);

            try
            {
                TraySystem.ChangeSlot(slot, trayTypeReference, vialTypeReference);
                TraySystem.Store(MachineDataService, slot);

                // Wait for the change Event.
                if (UpdateMode == TraySystemUpdateMode.Manual)
                {
                    // With no notifications expected, a forced full reload is how the cache picks
                    // up the stored change.
                    ReloadTraySystem(true);
                    _changeStateMachine.Finallize();
                }
                else
                {
                    // Blocks for up to 15 seconds until the state machine sees the slot holding
                    // the requested tray and vial type. A timeout does not throw; it only marks
                    // the cache to be rebuilt on the next reload.
                    if (!_changeStateMachine.Wait())
                    {
                        logger.Warn("Run into Timeout waiting for SlotChange. Mark TraySystem to be fully reloaded...");
                        _needsTobeReloaded = true;
                    }
                }
            }
            catch (Exception)
            {
                // If an Error occured mark the traysystem to be reloaded.
                _needsTobeReloaded = true;
                // A failure in the local change or in the store leaves the cache in an unknown
                // state, so it is marked for reload before the original exception is rethrown.
                throw;
            }
            finally
            {
                // Runs on every path, so the handler is removed and IsPending is cleared even
                // after an exception. In Manual mode this is the second call.
                _changeStateMachine.Finallize();
            }
        }

        /// <summary>
        /// Returns true when the notification was processed or does not concern a tray object.
        /// Returns false when a full reload absorbed it, or when it was a tray Created event. args
        /// is set only for tray changes other than creation and for container creation or deletion.
        /// </summary>
        internal bool HandleMachineObjectChanged(MachineObjectChangedType changeType, IMachineObjectData obj, MachineObjectReference parentReference, out TraySystemChangeEventArgs args)
        {
            args = null;
            var objDescription = obj.MachineObjectDescription;
            if (!IsTrayObject(obj.MachineObjectDescription))
            {
                return true;
            }
            UpdateMode = TraySystemUpdateMode.Automatic;
            logger.Debug("TraySystem object changed:<{0}>{1} Parent={3} Children={2} Obj={3}", changeType, obj.Name, obj.Children!=null?obj.Children.Count():0, parentReference != null ? parentReference.ObjectName : "None");

            // The TraySystem is not only used by the Driver but also by the UI. 
            // It contains Data and it would be good to track the created changed deleted objects inside the TraySystem itself.
            // But for now the System is not fully implemented. So for now the TraySystem data will be updated here. 
            if (!_changeStateMachine.IsPending)
            {
                // Notifications are not applied to the cache while a slot change is pending,
                // because ChangeSlot already applied that change locally. With no cache yet, a
                // full build covers this notification, so no args are produced.
                if (TraySystem == null)
                {
                    // May be set on first read.
                    logger.Debug("HandleMachineObjectChanged: No TraySystem. Reloading the TraySystem ...");
                    ReloadTraySystem(true);
                    return false; // skip it. already handled by complete update.
                }
                try
                {
                    // Any exception from the incremental update, not only communication errors,
                    // leads to a full reload.
                    TraySystem.UpdateMachineObjectChanged(MachineDataService, changeType, obj, parentReference);
                }
                catch (Exception e)
                {
                    logger.Error("Error TraySystem.UpdateMachineObjectChange! " + e.Message);
                    // Fully reload the TraySystem.
                    ReloadTraySystem(true);
                    return false;
                }                       
            }

            args = null;
            if (objDescription.HasCapability("ITray"))
            {
                // Ignore creations. 
                if (changeType == MachineObjectChangedType.Created)
                {
                    // too early wait for second event
                    return false;
                }

                // A tray just inserted into a container may not be found by its own reference, so
                // its parent is looked up as a slot instead. When neither matches, SlotIndex and
                // ContainerName keep their defaults.
                var slot = TraySystem.GetSlotOfTray(obj.GetReference());
                if (slot == null && parentReference != null)
                {
                    logger.Trace("Slot not found by Reference, using Parent instead." + obj);
                    slot = TraySystem.GetSlot(parentReference);
                }
                args = new TraySystemChangeEventArgs(changeType, TraySystemAffectedPart.Tray);
                args.Tray = (ITray)ModuleManager.UpdateModule(obj);
                if (slot != null)
                {
                    args.SlotIndex = slot.Index;
                    args.ContainerName = slot.TrayContainer.ContainerReference.ObjectName;
                }

                if (TraySystemUpdate != null)
                {
                    // Invoke this last, so all internal states are handled first.
                    TraySystemUpdate(this, args);
                }
            }
            else if (objDescription.HasCapability("TrayContainer"))
            {
                // For containers, only creation and deletion reach listeners; other changes only
                // update the cached tray system above.
                if (changeType == MachineObjectChangedType.Created || changeType == MachineObjectChangedType.Deleted)
                {
                    args = new TraySystemChangeEventArgs(changeType, TraySystemAffectedPart.Container);
                    args.ContainerName = obj.Name;


                    if (TraySystemUpdate != null)
                    {
                        // Invoke this last, so all internal states are handled first.
                        TraySystemUpdate(this, args);
                    }
                }
            }                     

            return true;     
        }

        /// <summary>
        /// A description counts as tray-related when it has any one of the capabilities ITray,
        /// ITrayType, TrayContainer or ITraySlot. The slot-change handler uses the same test.
        /// </summary>
        internal static bool IsTrayObject(IMachineObjectDescriptionData obj)
        {
            if (obj.HasCapability("ITray"))
            {
                return true;
            }
            if (obj.HasCapability("ITrayType"))
            {
                return true;
            }
            if (obj.HasCapability("TrayContainer"))
            {
                return true;
            }
            if (obj.HasCapability("ITraySlot"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Always builds or reloads the cache from MachineDataService and raises TraySystemUpdate.
        /// Unlike the bool overload, it catches nothing and does not refresh tray modules.
        /// </summary>
        internal void ReloadTraySystem(IMachineDataService dataService)
        {
            if (traySystem == null)
            {
                // Initialize 
                this.traySystem = TraySystem.Create(MachineDataService);
                _needsTobeReloaded = false;
            }
            else
            {
                traySystem.Reload(MachineDataService);
                _needsTobeReloaded = false;
            }

            if (TraySystemUpdate != null)
            {
                TraySystemUpdate(this, new TraySystemChangeEventArgs());
            }
        }

        internal void ReloadTraySystem()
        {
            ReloadTraySystem(false);
        }

        /// <summary>
        /// A missing cache is built from scratch outside the try block, so errors from that build
        /// propagate. Otherwise a reload happens only when forced, flagged or stale. For example,
        /// in Manual mode with force false and LastUpdated 45 seconds ago, 45 exceeds 30 and the
        /// reload runs. In Automatic mode the same call does nothing.
        /// </summary>
        internal void ReloadTraySystem(bool force)
        {
            if (traySystem == null)
            {
                // Initialize done by reload anyway eq force reload
                this.traySystem = TraySystem.Create(MachineDataService);
                _needsTobeReloaded = false;
                
                if (TraySystemUpdate != null)
                {
                    TraySystemUpdate(this, new TraySystemChangeEventArgs());
                }
                return ;                
            }

            // Only PalException, TimeoutException and CommunicationException are caught and
            // logged; other exception types propagate to the caller.
            Exception ex = null;
            try
            {
                if (traySystem != null)
                {
                    if (_needsTobeReloaded)
                    {
                        force = true;
                    }

                    if (UpdateMode == TraySystemUpdateMode.Manual)
                    {
                        // Reload every 30s on charge mode: Some Apps may not implement machine state mode change events.
                        // Eg. UI. Because there is NO state change event then to inform them about to reload the trayssystem.
                        if (!force && DateTime.UtcNow - traySystem.LastUpdated > TimeSpan.FromSeconds(30))
                        {
                            force = true;
                        }
                    }

                    if (force)
                    {
                        logger.Trace("Reloading TraySystem.");
                        traySystem.Reload(MachineDataService);

                        // Reload all lazy loaded modules of the TrayObjects.
                        foreach (var slot in traySystem.GetSlotsWithTrays().ToList())
                        {
                            if (slot.TrayObject != null)
                            {
                                ModuleManager.UpdateModule(slot.TrayObject);
                            }
                        }

                        if (TraySystemUpdate != null)
                        {
                            TraySystemUpdate(this, new TraySystemChangeEventArgs());
                        }
                    }
                    // Reached only when no exception occurred. After a failed reload the flag
                    // keeps its value, so a flagged reload is tried again on the next call.
                    _needsTobeReloaded = false;   
                }
            }
            catch (PalException e)
            {
                ex = e;
            }
            catch (TimeoutException e)
            {
                ex = e;
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                ex = e;
            }
            if (ex != null)
            {
                logger.Error("Error while reloading tray system.", ex);
            }
        }
    }


}
