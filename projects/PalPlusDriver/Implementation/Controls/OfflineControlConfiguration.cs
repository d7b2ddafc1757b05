using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.Integration.Controls;
using Telbezo.Palplus.Integration.Driver.DataExchange;
using Telbezo.Palplus.Integration.Driver.Controls;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Controls
{
    /// <summary>
    /// Base class for control configurations which do require working with an offline machine and its data.
    /// </summary>
    [DataContract]
    public abstract class OfflineControlConfiguration : ControlConfiguration
    {
        /// <summary>
        /// Provides access to the offline service, can be used in implementation of derived ControlConfigurations.
        /// </summary>
        protected IMachineOfflineService offlineService = null;

        /// <summary>
        /// List of object reference to fetch data for the mock machine. Required to be able to use some modules.
        /// </summary>
        public abstract IEnumerable<MachineObjectReference> RequestMachineDataObjects { get; }

        /// <summary>
        /// List of parameter names required by the control configuration.
        /// </summary>
        public abstract IEnumerable<string> RequiredParameterNames { get; }

        /// <summary>
        /// Method to fetch PalPlus working control data source.
        /// </summary>
        /// <returns>PalPlus working control data source.</returns>
        internal IControlDataSource GetControlOfflineDataSource()
        {
            // Each call returns a new data source, and all of them share the same machineServices.
            return new ConfigurationOfflineDataSource(machineServices);
        }

        /// <summary>
        /// Default constructor to initialize machine offline service.
        /// </summary>
        protected internal OfflineControlConfiguration() : base(PalPlusMachineServiceFactory.CreateOffline())
        {
            // Synchronizing all fragments makes every parameter of the mock machine available, not
            // just a subset.
            offlineService = machineServices.GetService<IMachineOfflineService>();

            // Enable sychronization for all parameters on this mock machine
            offlineService.SynchronizedParameterFragment = ParameterFragment.AllFragments;
        }

        /// <summary>
        /// The serializer does not run the constructor: a received configuration gets its own
        /// offline machine as well.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            machineServices = PalPlusMachineServiceFactory.CreateOffline();
            offlineService = machineServices.GetService<IMachineOfflineService>();
            offlineService.SynchronizedParameterFragment = ParameterFragment.AllFragments;
        }

        /// <summary>
        /// Method to load previously saved machine data into offline service.
        /// </summary>
        protected internal override void InitializeMachineData()
        {
            // Loading clears the stored data, so the saved bytes are applied only once. A second
            // call does nothing.
            if (this.HasMachineData)
            {
                LoadMachineData(offlineService);
                MachineData = null;
            }
        }

        internal void LoadMachineData(IMachineOfflineService offlineServiceToLoadData)
        {
            if (this.HasMachineData)
            {
                // MachineData decompresses on every read, so it is read once into a local.
                byte[] machineDataBytes = this.MachineData;
                LoadMachineDataFromStream(offlineServiceToLoadData, new MemoryStream(machineDataBytes));
            }
        }

        internal static byte[] SaveMachineDataToArray(IMachineOfflineService offlineService)
        {
            MemoryStream stream = new MemoryStream();
            using (GZipOfflineDataProvider dataProvider = new GZipOfflineDataProvider(stream))
            {
                offlineService.WriteConfiguration(dataProvider);
                // Flush comes before ToArray so the array holds all data the provider has written.
                dataProvider.Flush();
                return stream.ToArray();
            }
        }

        internal static void LoadMachineDataFromStream(IMachineOfflineService offlineService, Stream dataStream)
        {
            using (GZipOfflineDataProvider dataProvider = new GZipOfflineDataProvider(dataStream))
            {
                offlineService.ReadConfiguration(dataProvider);
            }
        }

        /// <summary>
        /// List of uri/type to fetch data for the mock machine. Required to resolve reference URIs in module addresses received in module lists. Currently KeyValue.Key must be absolute.
        /// </summary>
        public virtual IEnumerable<KeyValuePair<Uri,string>> RequestMachineDataObjectsMatchingTypes
        {
            // The default null means no type mappings are requested, so callers must accept null.
            get { return null; }
        }

        public virtual bool ResultReturnMachineData
        {
            get { return false;  }
        }

        /// <summary>
        /// The view model is saved first so the configuration is current before the packet is
        /// built. Machine data is kept only when the caller or ResultReturnMachineData asks for it;
        /// otherwise it is dropped.
        /// </summary>
        public override UserControlDataPacket SaveResult(bool retainMachineData)
        {
            //persist viewModel data into this configuration
            if (this.ViewModel != null)
            {
                this.ViewModel.SaveModelIntoControlConfiguration();
            }

            if (retainMachineData || this.ResultReturnMachineData)
            {
                this.MachineData = SaveMachineDataToArray(offlineService);
            }
            else
            {
                this.MachineData = null;
            }

            return new UserControlDataPacket(this) { ExchangeStateInternal = ExchangeMode.Result };

        }

        /// <summary>
        /// Holds the compressed bytes that get serialized. MachineData is the uncompressed view of
        /// this field.
        /// </summary>
        [DataMember]
        internal byte[] machineDataTransfer { get; set; }

        internal bool HasMachineData
        {
            get
            {
                // Checks the compressed field without decompressing it. A stored empty array still
                // counts as data.
                return this.machineDataTransfer != null;
            }
        }

        internal byte[] MachineData
        {
            get
            {
                if (this.machineDataTransfer == null)
                {
                    return null;
                }
                return ExchangeHelper.Decompress(this.machineDataTransfer);
            }
            set
            {
                // Null clears the data. Any other array, including an empty one, is compressed and
                // stored.
                if (value == null)
                {
                    this.machineDataTransfer = null;
                }
                else
                {
                    this.machineDataTransfer = ExchangeHelper.Compress(value);
                }
            }
        }

    }
}
