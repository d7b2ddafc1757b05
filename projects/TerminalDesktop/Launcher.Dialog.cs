/*
 * Starts the remote terminal desktop program. Main either hands the arguments to the add-in
 * launcher or runs StartTerminal, which takes a remote address from the command line or, failing
 * that, from a connect dialog that reopens until its fields pass the checks or the user cancels
 * it. Launcher.Start builds the remote service factory, hands it with the form's terminal host to
 * a RemoteTerminalInitializer, and then runs the form's message loop, which blocks until the form
 * closes. The form's Load event starts the connection, the first Connected state records the host
 * in a most-recently-used list in user settings, and closing the form disconnects and disposes the
 * initializer.
 */
using System;
using System.Collections.Generic;

using Telbezo.Palplus.Integration.Apps.ConnectControl;
using Telbezo.Palplus.LocalTerminal.Properties;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.Scheduler.Remote;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal
{
    public class Launcher
    {
        /// <summary>
        /// Kept so the connection-state handler can unsubscribe itself after the first successful
        /// connection.
        /// </summary>
        private IMachineRemoteService remoteService;
        /// <summary>
        /// Host written to the recent-host list once the connection comes up.
        /// </summary>
        private PalRemoteAddress address;
        /// <summary>
        /// Created in Start and released by OnCloseForm; it stays null if Start throws first.
        /// </summary>
        private RemoteTerminalInitializer initializer;

        #region "ENTRY POINT"
        /// <summary>
        /// Windows Forms and its dialogs need a single-threaded apartment on the main thread.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            // Only an exact, case-sensitive "addin" as the first argument switches modes; the
            // add-in launcher then receives the whole array, including that word.
            if (args.Length > 0 && args[0] == "addin")
            {
                Telbezo.Palplus.Integration.Controls.RemoteTerminal.AddinLauncher.StartAddin(args);
            }
            else
            {
                StartTerminal(args);
            }
        }
        #endregion

        /// <summary>
        /// Any exception thrown by Start, including one that escapes the form's message loop, ends
        /// up in the single message box at the bottom.
        /// </summary>
        private static void StartTerminal(string[] args)
        {
            Launcher launcher = new Launcher();

            try
            {
                PalRemoteAddress address;
                // Arguments that parse to an address skip the dialog entirely.
                if (PalRemoteAddress.TryParse(args, out address))
                {
                    launcher.Start(address);
                }
                else
                {
                    ConnectForm connectForm = new ConnectForm();
                    connectForm.Title = "Connecting Remote Terminal ...";
                    // Each failed check shows an error and reopens the dialog with continue. Only
                    // Cancel or a successful Start ends the loop, so cancelling starts nothing and
                    // the program returns.
                    while (connectForm.ShowDialog() == DialogResult.OK)
                    {
                        if (String.IsNullOrEmpty(connectForm.Host))
                        {
                            MessageBox.Show("The Host parameters is invalid!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            continue;
                        }
                        if (String.IsNullOrEmpty(connectForm.Port))
                        {
                            MessageBox.Show("The Port parameters is invalid!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            continue;
                        }
                        if (String.IsNullOrEmpty(connectForm.Transport))
                        {
                            MessageBox.Show("The Transport parameters is invalid!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            continue;
                        }
                        // The three text fields can all be filled in and still not form a valid
                        // address, which is why the address is checked again for null.
                        address = connectForm.Address;
                        if (address == null)
                        {
                            MessageBox.Show("The network parameters are invalid!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            continue;
                        }
                        launcher.Start(address);
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Blocks inside Application.Run until the terminal form closes. It throws
        /// InvalidOperationException if the remote, data, control or execution service cannot be
        /// resolved.
        /// </summary>
        public void Start(PalRemoteAddress address)
        {
            this.address = address;

            // Each call uses a new Guid, and configuration mirroring is switched off for this
            // remote client.
            IServiceFactory factory = PalPlusMachineServiceFactory.CreateRemote(address.TransportProtocol, Guid.NewGuid(), new RemoteSettings() { UseConfigurationMirroring = ConfigurationMirroringMode.None });
            // Wraps the machine factory so that scheduler services are also resolved through the
            // same factory.
            factory = new RemoteSchedulerServiceFactory(factory);

            // Find service instances.
            remoteService = (IMachineRemoteService)factory.GetService(typeof(IMachineRemoteService));
            IMachineControlService controlService = factory.GetService(typeof(IMachineControlService)) as IMachineControlService;
            IMachineDataService dataService = factory.GetService(typeof(IMachineDataService)) as IMachineDataService;
            IMachineExecutionService executionService = factory.GetService(typeof(IMachineExecutionService)) as IMachineExecutionService;
            IMachineMaintenanceService maintenanceService = factory.GetService(typeof(IMachineMaintenanceService)) as IMachineMaintenanceService;
            IMachineStatusService statusService = factory.GetService(typeof(IMachineStatusService)) as IMachineStatusService;

            if (remoteService == null || dataService == null || controlService == null || executionService == null)
                throw new InvalidOperationException("Cannot create service instances.");

            // Subscribed before the form runs so the first Connected state is not missed.
            remoteService.ConnectionStateChanged += HandleConnectionStateChanged;
            RemoteTerminalForm testForm = new RemoteTerminalForm();
            testForm.Text = string.Format("Remote Terminal - {0}", address.Host);

            initializer = new RemoteTerminalInitializer();
            // Connecting is deferred until the form has loaded, so the splash screen that
            // Initialize shows on the next line is already in place.
            testForm.Load += (sender, args) => initializer.Connect(address.Host, address.Port);            
            initializer.Initialize(factory, testForm.RemoteTerminalControlHost);
            testForm.OnClose += this.OnCloseForm;
            // Starts the UI message loop; the connection runs from here until the form is closed.
            System.Windows.Forms.Application.Run(testForm);
        }

        /// <summary>
        /// Acts only on the first Connected state, then unsubscribes itself, so later reconnects
        /// leave the recent-host list alone.
        /// </summary>
        void HandleConnectionStateChanged(object sender, ConnectionStateEventArgs e)
        {
            if (e.State == ConnectionState.Connected)
            {
                remoteService.ConnectionStateChanged -= HandleConnectionStateChanged;
                if (address != null)
                {
                    if (Settings.Default.recentHost == null)
                        Settings.Default.recentHost = new System.Collections.Specialized.StringCollection();

                    // Moves an existing entry to the front instead of adding it twice. For
                    // example, [b, a, c] with host a becomes [a, b, c].
                    if (Settings.Default.recentHost.Contains(address.Host))
                        Settings.Default.recentHost.Remove(address.Host);

                    Settings.Default.recentHost.Insert(0, address.Host);

                    // Keeps at most ten hosts by trimming from the end, where the oldest entries
                    // sit.
                    while (Settings.Default.recentHost.Count > 10)
                        Settings.Default.recentHost.RemoveAt(10);

                    // Persists the list to the user settings right away rather than waiting for
                    // the program to exit.
                    Settings.Default.Save();
                }
            }
        }

        /// <summary>
        /// Disconnects before disposing so the terminal is deactivated and the remote link is
        /// closed while the services are still alive.
        /// </summary>
        public void OnCloseForm(object sender, EventArgs e)
        {
            if (initializer != null)
            {
                initializer.Disconnect();
                initializer.Dispose();
            }
        }
    }

}
