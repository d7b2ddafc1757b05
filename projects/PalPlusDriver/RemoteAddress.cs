using Telbezo.Palplus.PalPlusApi.Remote;
using System;


namespace Telbezo.Palplus.Integration.Driver
{
    /// <summary>Represents a PalPlus server network address.</summary>
    public class RemoteAddress
    {
        /// <summary>
        /// If used in driver configuration pointing to this constant
        /// will use default settings from the dcom registry or shared memory.
        /// </summary>
        public const string DEFAULT_CONFIGURATION = "0.DEFAULT.CONFIGURATION.0";

        /// <summary>
        /// Every property forwards to this wrapped address, which the constructor guarantees is
        /// non-null.
        /// </summary>
        private readonly PalRemoteAddress _address = null;

        internal RemoteAddress(PalRemoteAddress pAddress)
        {
            if (pAddress == null)
                throw new ArgumentNullException("pAddress");

            _address = pAddress;
        }

        /// <summary>Gets the name of the host computer: IP address or DNS name.</summary>
        public string Host { get { return _address.Host; } }

        /// <summary>Gets the port number.</summary>
        public Int32 Port { get { return _address.Port; } }

        /// <summary>
        /// Gets the transport Protocol.
        /// </summary>
        public TransportProtocol TransportProtocol
        {
            get { return _address.TransportProtocol; }
        }

        /// <summary>     Converts an URI into a remote address. </summary>      
        /// <param name="uri">An URI.</param>      
        /// <returns>The remote address.</returns>     
        public static RemoteAddress FromUri(Uri uri)
        {
            // Validation of the URI is left to PalRemoteAddress.
            return new RemoteAddress(new PalRemoteAddress(uri));
        }

        /// <summary>     Converts this address into a URI. </summary>      
        /// <returns>URI or null.</returns>     
        public Uri ToUri()
        {
            return _address.ToUri();
        }

        /// <summary>Support for auto tracing.</summary>
        /// <returns>Parameters in a human readable form.</returns>
        public override string ToString()
        {
            return _address.ToString();
        }

    }
}
