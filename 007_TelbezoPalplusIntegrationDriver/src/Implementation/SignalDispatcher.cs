using System;
using System.Collections.Generic;
using Telbezo.Palplus.PalPlusApi;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    /// <summary>
    /// Watches the signals of the robot (the machine objects with a "SignalOn" parameter) and hands
    /// each pulse, a change of SignalOn to true, to the driver's SignalProcessor.
    /// </summary>
    internal class SignalDispatcher
    {
        private const string SignalOnParameter = "SignalOn";

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private readonly PalPlusDriver driver;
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
                on = machineObject.IsSet(SignalOnParameter) && true.Equals(machineObject.GetValue(SignalOnParameter));
            }
            catch (Exception ex)
            {
                logger.Debug("Cannot read {0} of {1}: {2}", SignalOnParameter, machineObject.Name, ex.Message);
                return;
            }
            bool wasOn;
            lock (this.lastStates)
            {
                this.lastStates.TryGetValue(machineObject.ObjectId, out wasOn);
                this.lastStates[machineObject.ObjectId] = on;
            }
            if (on && !wasOn)
            {
                logger.Debug("Signal {0} pulsed.", machineObject.Name);
                var processor = this.driver.SignalProcessor as SignalProcessor;
                if (processor != null)
                {
                    processor.OnSignalPulsed(machineObject.ObjectId, machineObject.Name);
                }
            }
        }
    }
}
