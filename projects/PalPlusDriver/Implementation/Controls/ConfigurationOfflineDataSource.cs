/*
 * Serves as a control data source backed by an offline service factory. It hands out the factory
 * it was given and keeps only a local connected flag, which Connect sets and Disconnect clears.
 */
using System;
using Telbezo.Palplus.Integration.Controls;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.Simulation;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Controls
{
    internal class ConfigurationOfflineDataSource : IControlDataSource
    {
        private readonly IServiceFactory serviceFactory;
        private readonly IMachineOfflineService offlineService = null;
        private bool isConnected;

        public ConfigurationOfflineDataSource(IServiceFactory offlineServiceFactory)
        {
            serviceFactory = offlineServiceFactory;
            // The offline machine service is fetched once here and then given a one-second
            // simulated activity delay.
            offlineService = serviceFactory.GetService<IMachineOfflineService>();
            ((SimulatedMachineServices)offlineService).ActivityExecutionSimulationDelayTime = TimeSpan.FromSeconds(1);
        }

        public IServiceFactory GetServices()
        {
            return serviceFactory;
        }

        public void Connect()
        {
            // Connect blocks the calling thread for one second before reporting connected; no
            // connection is opened.
            System.Threading.Thread.Sleep(1000);
            this.isConnected = true;
        }

        public void Disconnect()
        {
            isConnected = false;
        }

        public bool IsConnected
        {
            get { return this.isConnected; }
        }
    }
}
