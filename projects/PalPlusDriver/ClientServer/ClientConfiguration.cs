/*
 * Data-contract configuration for a client control, built on the offline control configuration,
 * that carries only a host address; it requires no parameters, requests no machine data objects
 * and accepts any state on validation.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Implementation.Controls;
using Telbezo.Palplus.PalPlusApi.Remote;

namespace Telbezo.Palplus.Integration.Driver.ClientServer
{
    [DataContract]
    internal sealed class ClientConfiguration : OfflineControlConfiguration
    {
        internal ClientConfiguration()
        {
        }

        #region Public Methods

        public override void ValidateParameters()
        {
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Only member of this class that is serialized through the data contract.
        /// </summary>
        [DataMember]
        internal PalRemoteAddress HostAddress { get; set; }
        public override IEnumerable<string> RequiredParameterNames
        {
            get { yield break; }
        }
        public override IEnumerable<MachineObjectReference> RequestMachineDataObjects
        {
            get
            {
                yield break;
            }
        }
        #endregion
    }
}
