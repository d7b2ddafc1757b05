using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;

namespace Telbezo.Palplus.Integration.Controls
{
    /// <summary>
    /// Data source of a control that connects to a robot by itself (the 3D viewer, the syringe
    /// exchange wizard): the remote services of the robot at Host:Port over the transport
    /// protocol.
    /// </summary>
    public class RemoteConnectionDataSource : IControlDataSource, IDisposable
    {
        private readonly IServiceFactory serviceFactory;
        private readonly IMachineRemoteService remoteService;

        /// <summary>
        /// A data source for the robot at the address.
        /// </summary>
        public RemoteConnectionDataSource(PalRemoteAddress address)
            : this(address.TransportProtocol)
        {
            Host = address.Host;
            Port = address.Port;
        }

        /// <summary>
        /// A data source over the protocol; Host and Port are set before connecting (the port
        /// starts as the robot's default port).
        /// </summary>
        public RemoteConnectionDataSource(TransportProtocol transportProtocol)
        {
            TransportProtocol = transportProtocol;
            Port = PalRemoteAddress.DefaultPort;
            serviceFactory = PalPlusMachineServiceFactory.CreateRemote(transportProtocol);
            remoteService = serviceFactory.GetService<IMachineRemoteService>();
        }

        /// <summary>Gets or sets the host name or IP address of the robot.</summary>
        public string Host { get; set; }

        /// <summary>Gets or sets the port of the robot's remote services.</summary>
        public int Port { get; set; }

        /// <summary>Gets the transport protocol.</summary>
        public TransportProtocol TransportProtocol { get; private set; }

        /// <summary>Gets whether the robot is connected.</summary>
        public bool IsConnected
        {
            get { return remoteService.IsConnected; }
        }

        /// <summary>Gets the services of the robot (usable once connected).</summary>
        public IServiceFactory GetServices()
        {
            return serviceFactory;
        }

        /// <summary>Connects to the robot at Host:Port.</summary>
        public void Connect()
        {
            remoteService.Connect(Host, Port, null, string.Format("Controls [{0}]", Environment.MachineName));
        }

        /// <summary>Disconnects from the robot.</summary>
        public void Disconnect()
        {
            if (remoteService.IsConnected)
            {
                remoteService.Disconnect();
            }
        }

        /// <summary>Disconnects from the robot.</summary>
        public void Dispose()
        {
            Disconnect();
        }
    }
}
