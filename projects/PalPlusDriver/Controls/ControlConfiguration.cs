using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.DataExchange;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Serialization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace Telbezo.Palplus.Integration.Driver.Controls
{
    /// <summary>
    /// Base class for holding configuration data based on an <see cref="ExchangeDataPackage"/>.
    /// </summary>
    /// <remarks>An ADI driver needs to derive from this class to implement specific functionality.</remarks>
    [DataContract]
    public abstract class ControlConfiguration
    {
        /// <summary>
        /// The machine services object that is passed in from the driver.
        /// </summary>
        protected IServiceFactory machineServices = null;

        /// <summary>
        /// Handler to the underlying view model, if any.
        /// </summary>
        public ControlViewModelBase ViewModel { get; internal set; }

        /// <summary>
        /// Hook for initializing machine data.
        /// </summary>
        protected internal abstract void InitializeMachineData();

        /// <summary>
        /// Validates the parameters provided by the user, and puts error messages
        /// in the context of the parameters data members.
        /// </summary>
        public abstract void ValidateParameters();

        /// <summary>
        /// Save off of the user-defined parameters and prepares the
        /// configuration data for the user-defined result.
        /// </summary>
        /// <returns></returns>
        public abstract UserControlDataPacket SaveResult(bool retainMachineData);
    
        /// <summary>
        /// Applies the specified parameters to the data members of this
        /// configuration.
        /// </summary>
        /// <param name="parameters"></param>
        public void ApplyParameters(IEnumerable<KeyValuePair<string, object>> parameters)
        {
            // A null list is a no-op, and the data members keep their current values.
            if (null == parameters)
            {
                return;
            }

            // No validation happens here; ValidateParameters is a separate step.
            PalPlusDataContractReflector.SetDataMemberValues(parameters, this);
        }

        /// <summary>
        /// Base constructor.
        /// </summary>
        /// <param name="machineServices"></param>
        protected ControlConfiguration(IServiceFactory machineServices)
        {
            // Stored as given, without a null check. DataService resolves from it on every access.
            this.machineServices = machineServices;
        }

        /// <summary>
        /// Extracts a configuration object from the specified data packet.
        /// </summary>
        /// <param name="dataPacket">The data packet the get the configuration from.</param>
        /// <returns>The control configuration.</returns>
        public static ControlConfiguration Create(UserControlDataPacket dataPacket)
        {
            if (null == dataPacket)
            {
                throw new ArgumentNullException("dataPacket");
            }
            ControlConfiguration config = dataPacket.Configuration;

            // Rejecting a missing configuration means Create never returns null.
            if (null == config)
            {
                throw new InvalidDataException("DataPacked has no Configuration");
            }

            return config;
        }

        /// <summary>
        /// Extracts a configuration object from the specified data packet.
        /// </summary>
        /// <param name="dataPacket">The data packet the get the configuration from.</param>
        /// <returns>The control configuration.</returns>
        public static T Create<T>(UserControlDataPacket dataPacket) where T : ControlConfiguration
        {
            try
            {
                // ArgumentNullException and InvalidDataException from Create pass through
                // unchanged. Only a wrong configuration type is rethrown with the expected type
                // name, and the original exception is not kept as the inner exception.
                return (T)Create(dataPacket);
            }
            catch (InvalidCastException)
            { 
                throw new InvalidCastException(
                    string.Format("DataPackage has invalid [{0}] Configuration type", typeof(T).Name));
            }
        }

        /// <summary>
        /// Obtains the data service using the current machineServices object.
        /// </summary>
        public IMachineDataService DataService
        {
            get
            {
                // Resolved on each access, not cached.
                return machineServices.GetService<IMachineDataService>();
            }
        }

        /// <summary>
        /// Save off of the user-defined parameters and retain the current machine data in the source path.
        /// </summary>
        /// <returns></returns>
        public UserControlDataPacket SaveResult()
        {
            // Same as SaveResult(false).
            return SaveResult(false);
        }
    }
}
