/*
 * Tracks one pending slot change and signals when the machine data confirms it. SetTarget records
 * the target slot, tray type and vial type, resets a ManualResetEvent and subscribes to the data
 * service's MachineObjectChanged event. The handler filters tray notifications until one shows the
 * target slot holding the requested tray and vial type. It then sets the event, so Wait, which
 * blocks for up to 15 seconds, returns true. Finallize must follow every SetTarget to unsubscribe,
 * release any waiter and clear the target. The pending flag and the target fields are written
 * under a lock on the instance.
 */
using System;
using System.Linq;
using System.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Spezialized;
using System.Diagnostics;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Configuration
{
    class TraySystemSlotChangeStateMachine
    {
        private readonly TraySystemConfiguration configuration;

        #region Fields

        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created signalled, so Wait returns at once when no change is armed; SetTarget resets it.
        /// </summary>
        private readonly ManualResetEvent _changeSlotWaiter = new ManualResetEvent(true);

        private MachineObjectReference _targetChangedRackType;
        private MachineObjectReference _targetChangedVialType;
        private MachineObjectReference _targetSlot;

        #endregion

        internal TraySystemSlotChangeStateMachine(TraySystemConfiguration configuration)
        {
            this.configuration = configuration;
        }
       
        #region Properties

        /// <summary>
        /// Read under the same lock that SetTarget and Finallize take when they change the flag.
        /// </summary>
        public bool IsPending 
        {
            get
            {
                lock (this)
                {
                    return _changeSlotPending;
                }
            }
        }

        private bool _changeSlotPending;

        #endregion

        #region Methods

        public void SetTarget(TraySlot slot, MachineObjectReference trayTypeReference, MachineObjectReference vialTypeReference)
        {
            if (IsPending)
            {
                throw new DriverOperationFailedException("A change Slot operation is already in progress!");
            }
            
            lock(this)
            {
                _changeSlotPending = true;
                _changeSlotWaiter.Reset();

                configuration.MachineDataService.MachineObjectChanged += machineDataService_SlotChanged;

                // Only the slot's reference is kept, so matching later compares references rather
                // than slot objects.
                _targetSlot = slot.SlotReference;
                _targetChangedRackType = trayTypeReference;
                _targetChangedVialType = vialTypeReference;
                
            }

            logger.Debug("Start Slot change. Traget:{0} Tray:{1} Vial:{2}", _targetSlot?.ObjectName, _targetChangedRackType?.ObjectName, _targetChangedVialType?.ObjectName);
        }


        /// <summary>
        /// Setting the event wakes any thread still blocked in Wait. That thread then returns true
        /// even though no matching change arrived.
        /// </summary>
        public void Finallize()
        {
            lock (this)
            {
                configuration.MachineDataService.MachineObjectChanged -= machineDataService_SlotChanged;
                _changeSlotWaiter.Set();
                _changeSlotPending = false;
                _targetSlot = null;
                _targetChangedRackType = null;
                _targetChangedVialType = null;
            }
        }

        /// <summary>
        /// Returns true when the handler or Finallize signals within 15 seconds, and false on
        /// timeout.
        /// </summary>
        internal bool Wait()
        {
            return _changeSlotWaiter.WaitOne(TimeSpan.FromSeconds(15), false);
        }

        #endregion

        void machineDataService_SlotChanged(object sender, MachineObjectEventArgs machineObjectEventArgs)
        {
            // A notification that reaches the handler when no change is pending is only logged.
            if (!IsPending)
            {
                logger.Warn("No change slot pending!!");
                return;
            }

            var modObj = (MachineObjectData)machineObjectEventArgs.ModifiedMachineObject;
            var changedType = machineObjectEventArgs.ChangedType;
            var obj = modObj.MachineObjectDescription;
            var parent = machineObjectEventArgs.Parent;
            
            if (TraySystemConfiguration.IsTrayObject(obj))
            {
                logger.Debug("Update Slot:<{0}>{1} Parent={3} Children={2} Obj={4}", changedType, modObj.Name, modObj.Children!=null?modObj.Children.Count():0, parent != null ? parent.ObjectName : "None", machineObjectEventArgs);

                if (obj.HasCapability("ITray"))
                {
                    // Creation events are skipped here, as in TraySystemConfiguration, so only
                    // later notifications about the tray can match.
                    if (changedType == MachineObjectChangedType.Created)
                    {
                        logger.Trace("skipped : newly created object");
                        return;
                    }
                    // When a target tray type is set, deletions are skipped. When the target tray
                    // type is null, a deletion is still checked and can be the match.
                    if (changedType == MachineObjectChangedType.Deleted && _targetChangedRackType != null)
                    {
                        logger.Trace("skipped : delete obj " + modObj.Name);
                        return;
                    }

                    // The slot is looked up in the configuration's cached TraySystem. A tray not
                    // found by its own reference is located through its parent.
                    var targetSlot = configuration.TraySystem.GetSlotOfTray(modObj.GetReference());
                    // Newly inserted into TrayContainer.
                    if (targetSlot == null && machineObjectEventArgs.Parent != null)
                    {
                        targetSlot = configuration.TraySystem.GetSlot(machineObjectEventArgs.Parent);
                    }
                    if (targetSlot == null)
                    {
                        logger.Trace("skipped :slot is empty : target={0}",_targetSlot);
                        return;
                    }
                    // object.Equals treats two nulls as equal and otherwise uses
                    // MachineObjectReference's own Equals.
                    if (!object.Equals(targetSlot.SlotReference, _targetSlot))
                    {
                        logger.Trace("skipped :wrong slot {0} || {1}", targetSlot.SlotReference, _targetSlot);
                        return;
                    }

                    // A slot without a tray type or vial type gives a null reference, which equals
                    // a null target. For example, emptying a slot with both targets null matches
                    // once the slot has neither.
                    var trayTypeRef = targetSlot.TrayTypeObject!=null ? targetSlot.TrayTypeObject.GetReference() : null;
                    if (!object.Equals(_targetChangedRackType, trayTypeRef))
                    {
                        logger.Trace("skipped :wrong TrayType {0} || {1}", _targetChangedRackType, trayTypeRef);
                        return;
                    }
                    var vialTypeRef = targetSlot.VialTypeObject!=null ? targetSlot.VialTypeObject.GetReference() : null;
                    if (!object.Equals(_targetChangedVialType, vialTypeRef))
                    {
                        logger.Trace("skipped :wrong Vial Type {0} || {1}", _targetChangedVialType, vialTypeRef);
                        return;
                    }

                    logger.Debug("Found Match: Slot:{0} Tray:{1} Vial:{2}", _targetSlot?.ObjectName, _targetChangedRackType?.ObjectName, _targetChangedVialType?.ObjectName);

                    // Only the waiter is released here. IsPending stays true and the handler stays
                    // attached until Finallize, so further notifications are still examined.
                    _changeSlotWaiter.Set();
                }
            }
        } 
      

        
    }
}
