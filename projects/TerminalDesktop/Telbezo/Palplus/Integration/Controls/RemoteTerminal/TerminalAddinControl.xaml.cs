/*
 * The WPF control shown inside the add-in window. It turns the host's text commands into calls on
 * a RemoteTerminalInitializer: "Connect" with a host and a port, or "Disconnect". The initializer
 * is created on the first successful Connect and reused for every later connect and disconnect.
 */
using System;
using System.Windows.Controls;
using Telbezo.Palplus.LocalTerminal;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.Scheduler.Remote;

namespace Telbezo.Palplus.Integration.Controls.RemoteTerminal
{
    /// <summary>
    /// Interaction logic for TerminalAddinControl.xaml
    /// </summary>
    public partial class TerminalAddinControl : UserControl
    {
        private string host = string.Empty;
        private int port = -1;

        private RemoteTerminalInitializer terminalModel;
        private IServiceFactory factory;

        public TerminalAddinControl()
        {
            InitializeComponent();
        }

        internal void ProcessCommand(string command, params string[] arguments)
        {
            // Command names must match exactly; unknown commands, and Connect with any argument
            // count other than two, do nothing.
            if (command == "Connect")
            {
                if (arguments.Length == 2)
                {
                    var host = arguments[0];
                    int port;
                    // An empty host or non-numeric port is silently ignored, but a numeric port
                    // outside the range accepted by Port, e.g. "70000", throws from the setter.
                    if (!string.IsNullOrEmpty(host) && int.TryParse(arguments[1], out port))
                    {
                        Host = host;
                        Port = port;
                        Connect();
                    }
                    return;
                }
            }
            else if (command == "Disconnect")
            {
                Disconnect();
            }
        }

        public string Host
        {
            get { return host; }
            // Stores null as an empty string, so Connect can rely on a non-null Host.
            set { host = value ?? string.Empty; }
        }

        public int Port
        {
            get { return port; }
            set 
            {
                if (value < 0 || value >= 65535)
                    throw new ArgumentOutOfRangeException("value");
                port = value;
            }
        }

        public void Connect()
        {
            // Does nothing until a host is set or while the port is 0.
            if (string.IsNullOrEmpty(Host) || Port == 0)
                return;

            // A new factory is built on every call, but only the one built on the first call is
            // passed to Initialize.
            factory = new RemoteSchedulerServiceFactory(PalPlusMachineServiceFactory.CreateRemote(TransportProtocol.NamedPipe));

            if (terminalModel == null)
            {
                terminalModel = new RemoteTerminalInitializer();
                terminalModel.Initialize(factory, remoteTerminalHost);
            }

            terminalModel.Connect(Host, Port);
        }

        public void Disconnect()
        {
            // A Disconnect before any Connect is a no-op; the model is kept so a later Connect
            // reuses it.
            if (terminalModel == null)
                return;
            terminalModel.Disconnect();
        }
    }
}
