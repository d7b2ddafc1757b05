/*
 * Carries a ControlConfiguration inside an exchange package, so the configuration is serialized
 * with the package's data contract, and hands it back typed through
 * ControlConfiguration.Create<T>. The FromXml and FromByteArray methods reuse the base readers and
 * cast their result, so input holding another package type fails with an InvalidCastException.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using Telbezo.Palplus.Integration.Driver.DataExchange;

namespace Telbezo.Palplus.Integration.Driver.Controls
{
    /// <summary>
    /// UserControl specific exchange package
    /// </summary>
    [DataContract]
    public class UserControlDataPacket : ExchangeDataPackage
    {
        protected internal UserControlDataPacket()
        {
            ExchangeStateInternal = ExchangeMode.None;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the exchange state is set to None
        /// before the configuration is stored.
        /// </summary>
        protected internal UserControlDataPacket(ControlConfiguration configuration) : this()
        {
            Configuration = configuration;
        }

        /// <summary>
        /// Extracts a configuration object from this data package
        /// </summary>
        /// <returns></returns>
        public T CreateConfiguration<T>() where T : ControlConfiguration
        {
            // Throws InvalidDataException when Configuration is null, and an InvalidCastException
            // naming T when it holds another type.
            return ControlConfiguration.Create<T>(this);
        }

        [DataMember]
        internal ControlConfiguration Configuration
        {
            get; set;
        }
        public new static UserControlDataPacket FromXml(Stream aStream)
        {
            return (UserControlDataPacket)ExchangeDataPackage.FromXml(aStream);
        }

        public new static UserControlDataPacket FromXml(string fileName)
        {
            return (UserControlDataPacket)ExchangeDataPackage.FromXml(fileName);
        }

        public new static UserControlDataPacket FromXml(XmlDocument xmlDocument)
        {
            return (UserControlDataPacket)ExchangeDataPackage.FromXml(xmlDocument);
        }

        public new static UserControlDataPacket FromByteArray(Byte[] byteArray)
        {
            return (UserControlDataPacket)ExchangeDataPackage.FromByteArray(byteArray);
        }
    }
}
