/*
 * Turns machine-object change events into signal notifications. The constructor subscribes
 * HandleMachineObjectChanged to the data service. Each event for an object with a SignalOn
 * parameter is compared with the state last stored for that object in lastStates, and only a real
 * change is passed on. On every pulse, IsInjectionSignal decides whether any GC or LC
 * description's injection parameters reference the pulsed object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    /// <summary>
    /// Watches the signals of the robot (the machine objects with a "SignalOn" parameter): each change
    /// is dispatched to the driver's subscribers as SignalChanged (origin the signal's address, value
    /// its state); each pulse, a change of SignalOn to true, is handed to the driver's SignalProcessor
    /// and, for an injection signal (one that a GC names as Injected or an LC as Injected1 to
    /// Injected4), dispatched as SignalInjected.
    /// </summary>
    internal class SignalDispatcher
    {
        private const string SignalOnParameter = "SignalOn";

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Keys are description names passed to MachineObjectReference.FromDescription; values are
        /// the parameters read from each such object as possible signal references.
        /// </summary>
        private static readonly Dictionary<string, string[]> injectedParameters = new Dictionary<string, string[]>
        {
            { "GCDescription", new[] { "Injected" } },
            { "LCDescription", new[] { "Injected1", "Injected2", "Injected3", "Injected4" } },
        };

        private readonly PalPlusDriver driver;
        private readonly IMachineDataService machineDataService;
        /// <summary>
        /// Last known SignalOn value per object id; shared by event calls and guarded by locking on
        /// the dictionary itself.
        /// </summary>
        private readonly Dictionary<Guid, bool> lastStates = new Dictionary<Guid, bool>();

        internal SignalDispatcher(PalPlusDriver driver, IMachineDataService machineDataService, IMachineStatusService machineStatusService)
        {
            if (driver == null)
            {
                throw new ArgumentNullException("driver");
            }
            if (machineDataService == null)
            {
                throw new ArgumentNullException("machineDataService");
            }
            this.driver = driver;
            this.machineDataService = machineDataService;
            // Events raised before this subscription are not seen, so lastStates starts empty.
            machineDataService.MachineObjectChanged += this.HandleMachineObjectChanged;
        }

        private void HandleMachineObjectChanged(object sender, MachineObjectEventArgs e)
        {
            var machineObject = e.ModifiedMachineObject;
            if (machineObject == null || machineObject.DescriptionContainer == null || !machineObject.DescriptionContainer.HasParameter(SignalOnParameter))
            {
                return;
            }
            bool on;
            try
            {
                // Only a set value equal to the boxed bool true counts as on; an unset value or
                // any other value counts as off.
                on = machineObject.IsSet(SignalOnParameter) && true.Equals(machineObject.GetValue(SignalOnParameter));
            }
            catch (Exception ex)
            {
                logger.Debug("Cannot read {0} of {1}: {2}", SignalOnParameter, machineObject.Name, ex.Message);
                // On a read failure lastStates is left unchanged, so the next readable event is
                // compared with the older state.
                return;
            }
            bool wasOn;
            lock (this.lastStates)
            {
                // An object seen for the first time has wasOn false: first seen off fires nothing,
                // while first seen on fires both SignalChanged and the pulse handling.
                this.lastStates.TryGetValue(machineObject.ObjectId, out wasOn);
                this.lastStates[machineObject.ObjectId] = on;
            }
            if (on == wasOn)
            {
                return;
            }
            var origin = machineObject.GetReference().Address;
            // Notifications are raised after the lock is released, so subscriber code never runs
            // while lastStates is held.
            this.driver.FireNotificationReceived(new NotificationEventArgs(origin, PalPlusNotificationEvent.SignalChanged, on, DateTime.Now));
            if (on)
            {
                logger.Debug("Signal {0} pulsed.", machineObject.Name);
                var processor = this.driver.SignalProcessor as SignalProcessor;
                if (processor != null)
                {
                    processor.OnSignalPulsed(machineObject.ObjectId, machineObject.Name);
                }
                if (this.IsInjectionSignal(machineObject.ObjectId))
                {
                    this.driver.FireNotificationReceived(new NotificationEventArgs(origin, PalPlusNotificationEvent.SignalInjected, true, DateTime.Now));
                }
            }
        }

        private bool IsInjectionSignal(Guid signalId)
        {
            foreach (var chromatographs in injectedParameters)
            {
                // Queries every object of each description on each pulse and stops at the first
                // matching reference.
                foreach (var chromatograph in this.machineDataService.GetMachineObjects(MachineObjectReference.FromDescription(chromatographs.Key)))
                {
                    foreach (var parameter in chromatographs.Value.Where(p => chromatograph.IsSet(p)))
                    {
                        var signal = chromatograph.GetValue(parameter) as MachineObjectReference;
                        if (signal != null && signal.ObjectId == signalId)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
