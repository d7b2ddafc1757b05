using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using PalMachine;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.Properties;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.Resources;
using Xunit;

namespace TerminalDesktop.Tests
{
    /// <summary>Connect, and the main screen and status.</summary>
    public class ConnectAndMainScreenTests
    {
        [Fact]
        public void TheTerminalConnectsToTheAddressGivenShowsTheRobotRemembersTheHostAndDisconnectsOnClose()
        {
            string folder = TerminalHarness.UseProgramFolder();
            int port = FreePort();
            using (var host = new PalMachineHost())
            {
                host.Start(port, Path.Combine(folder, "PalMachine.small.config"));
                PalRemoteAddress address;
                Assert.True(PalRemoteAddress.TryParse(new[] { "127.0.0.1:" + port + ":Http" }, out address));

                // Once the terminal's first screen lists the robot's modules, the window is closed as the user closes it.
                MainScreenModel shown = null;
                IMachineRemoteService remote = null;
                DateTime end = DateTime.UtcNow.AddSeconds(60);
                var timer = new Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    var window = System.Windows.Forms.Application.OpenForms.OfType<RemoteTerminalForm>().FirstOrDefault();
                    var terminal = window == null ? null : window.RemoteTerminalControlHost.TerminalControlHost.Controls.OfType<TerminalControl>().FirstOrDefault();
                    shown = terminal != null && terminal.ContentControl != null ? terminal.ContentControl.ScreenModel as MainScreenModel : null;
                    shown = shown != null && shown.ModuleList.Any(m => m.Title == "Agitator") ? shown : null;
                    if (window != null && (shown != null || DateTime.UtcNow > end))
                    {
                        remote = shown == null ? null : (IMachineRemoteService)((TerminalController)shown.Controller).MachineServices.DataService;
                        timer.Stop();
                        window.Close();
                    }
                };
                timer.Start();
                new Launcher().Start(address);

                Assert.NotNull(shown);
                Assert.Equal("127.0.0.1", Settings.Default.recentHost[0]);
                Assert.Equal(ConnectionState.Disconnected, remote.ConnectionState);
            }
        }

        [Fact]
        public void ATerminalGivenTheRobotsServicesOneByOneConnectsAndShowsTheRobot()
        {
            string folder = TerminalHarness.UseProgramFolder();
            int port = FreePort();
            using (var host = new PalMachineHost())
            using (var window = new RemoteTerminalForm())
            using (var initializer = new RemoteTerminalInitializer())
            {
                host.Start(port, Path.Combine(folder, "PalMachine.small.config"));
                IServiceFactory robot = PalPlusMachineServiceFactory.CreateRemote(TransportProtocol.Http, Guid.NewGuid(), new RemoteSettings { UseConfigurationMirroring = ConfigurationMirroringMode.None });
                initializer.Initialize(robot.GetService<IMachineControlService>(), robot.GetService<IMachineDataService>(), robot.GetService<IMachineExecutionService>(),
                    robot.GetService<IMachineMaintenanceService>(), robot.GetService<IMachineStatusService>(), robot.GetService<IMachineRemoteService>(), window.RemoteTerminalControlHost);
                window.Show();
                initializer.Connect("127.0.0.1", port);
                TerminalHarness.PumpUntil(() => Controls<TerminalControl>(window).Any(c => c.ContentControl != null && c.ContentControl.ScreenModel is MainScreenModel), 60000);
                Assert.IsType<MainScreenModel>(Controls<TerminalControl>(window).Single().ContentControl.ScreenModel);
            }
        }

        [Fact]
        public void AnAddressWithoutHostPortOrTransportIsRefusedSoTheConnectDialogOpens()
        {
            PalRemoteAddress address;
            Assert.False(PalRemoteAddress.TryParse(new[] { ":64000:Http", "127.0.0.1::Http", "127.0.0.1:64000:", "127.0.0.1" }, out address));
            Assert.Null(address);
        }

        [Fact]
        public void TheMainScreenShowsTheRobotsModulesPendingMessagesServiceIssuesAboutAndHelp()
        {
            using (var t = new TerminalHarness())
            {
                // A copied agitator, whose device is not on the robot's bus (a service issue), and a drive not homed (a pending message).
                var data = t.Service<IMachineDataService>();
                data.CopyMachineObject(data.GetMachineObjectByName("Agitator").First().GetReference(), null);
                var drive = data.GetMachineObjects(ParameterFragment.Default, true).First(o => o.Name == "DriveX");
                drive.SetValue("IsHomed", false);
                data.SaveMachineObject(drive);

                t.Menu(TerminalResources.MenuItem_About);
                var about = Assert.IsType<AboutScreenModel>(t.Screen);
                Assert.Contains(about.VersionInformations, v => v.VersionInfo == data.GetSystemInformation().SerialNumber);
                t.Press(Keys.Escape);
                t.Menu(TerminalResources.MenuItem_TerminalKeys);
                Assert.IsType<HelpScreenModel>(t.Screen);
                t.Press(Keys.Escape);

                var main = Assert.IsType<MainScreenModel>(t.Screen);
                string pending = string.Format(TerminalResources.MenuItem_PendingMessages, 1), issues = string.Format(TerminalResources.MenuItem_ServiceIssues, 1);
                Assert.True(t.WaitFor(() => main.ModuleList.Any(m => m.Title == "Agitator1") && t.MenuEntries.Contains(pending) && t.MenuEntries.Contains(issues)), string.Join(", ", t.MenuEntries));
                Assert.Equal("RTC", main.StatusText);

                t.Menu(pending);
                var messages = Assert.IsType<PendingMessagesScreenModel>(t.Screen);
                Assert.Equal("MessageDrivesNotHomed", messages.SystemMessages.Single().LocalizationKey);
                t.Press(Keys.Escape);
                t.Menu(issues);
                Assert.IsType<ServiceIssuesScreenModel>(t.Screen);
            }
        }

        [Fact]
        public void TheModuleVersionsShownAgainAfterAnotherScreenListEachVersionOnce()
        {
            using (var t = new TerminalHarness())
            {
                t.Controller.UserRole = AccessLevels.Service;
                t.Menu(TerminalResources.MenuItem_About);
                t.Press(Keys.B);
                Assert.IsType<ModuleVersionsScreenModel>(t.Screen);
                var list = Controls<FormattedListView>(t.Window).Single(l => l.Visible);
                int rows = list.Count;
                Assert.True(rows > 0);
                // Both function buttons open the user role screen; Back shows the versions again.
                t.Press(Keys.F5);
                Assert.IsType<ChangeUserRoleScreenModel>(t.Screen);
                t.Press(Keys.Escape);
                Assert.IsType<ModuleVersionsScreenModel>(t.Screen);
                Assert.Equal(rows, list.Count);
            }
        }

        [Fact]
        public void AMessageThatIsNotWaitedForIsShownAndOnceAnsweredLeavesNoDialogOpen()
        {
            using (var t = new TerminalHarness())
            {
                object id = new object();
                var shell = t.Application.TerminalShell;
                // The control that takes the terminal's keys has them back once the dialog is answered.
                Control keys = Controls<Control>(t.Window).Single(c => c.Focused);
                // Twice with the same id: the second is shown only once the first has left the dialogs open.
                for (int shown = 0; shown < 2; shown++)
                {
                    shell.ShowMessage(id, "Text", "Caption", new[] { MessageAction.Ok }, MessageBoxIcon.Information, 0);
                    Assert.True(t.WaitFor(() => System.Windows.Forms.Application.OpenForms.OfType<MessageDialog>().Any(f => f.Visible), 2000));
                    t.AnswerDialogs(Keys.Return);
                    Assert.True(t.WaitFor(() => !shell.IsShowingMessage && keys.Focused, 2000));
                }
            }
        }

        [Fact]
        public void AMessageIsCentredOnTheControlItIsShownOver()
        {
            using (var t = new TerminalHarness())
            {
                // The terminal's screen area, which the window holds away from its own origin.
                Control screen = t.Control.TerminalControlHost;
                MessageDialog.Show(screen, "Text", "Caption", new[] { MessageAction.Ok }, MessageBoxIcon.Information, 0, false);
                MessageDialog dialog = System.Windows.Forms.Application.OpenForms.OfType<MessageDialog>().Single(f => f.Visible);
                Point centre = screen.PointToScreen(new Point(screen.Width / 2, screen.Height / 2));
                Assert.InRange(dialog.Left + dialog.Width / 2 - centre.X, -1, 1);
                Assert.InRange(dialog.Top + dialog.Height / 2 - centre.Y, -1, 1);
                t.AnswerDialogs(Keys.Return);
                Assert.True(t.WaitFor(() => !t.Application.TerminalShell.IsShowingMessage, 2000));
            }
        }

        [Fact]
        public void AModuleChangeMarkedWhileTheMainScreenHandlesThePreviousOneIsReportedOnALaterTick()
        {
            using (var t = new TerminalHarness())
            {
                // A tick every 500 ms instead of the configured 15 s.
                int interval = TerminalSettings.Instance.MainScreen.UpdateInterval;
                TerminalSettings.Instance.MainScreen.UpdateInterval = 500;
                var updater = new ModuleUpdater(t.Controller);
                TerminalSettings.Instance.MainScreen.UpdateInterval = interval;
                int changes = 0;
                IMachineObjectData agitator = t.Module("Agitator");
                updater.ModulesChanged += (sender, e) =>
                {
                    // The updater thread marks the agitator changed while the observers still run on the first tick.
                    if (++changes == 1)
                    {
                        updater.UpdateModule(agitator, MachineObjectChangedType.Updated);
                        System.Threading.Thread.Sleep(2000);
                    }
                };
                updater.Enabled = true;
                bool reported = t.WaitFor(() => changes > 1, 10000);
                updater.Enabled = false;
                updater.Dispose();
                Assert.True(reported, changes + " change(s) reported");
            }
        }

        [Fact]
        public void AStatusMessageOfTheRobotWhileTheTerminalIsDeactivatedIsShownWithoutError()
        {
            using (var t = new TerminalHarness())
            {
                Assert.IsType<MainScreenModel>(t.Screen);
                // Deactivated as on shutdown or disconnect; the robot still sends its status.
                t.Application.Deactivate();
                t.Service<IMachineStatusService>().EmitStatusMessage(0, new StatusMessage(Guid.Empty, null, "Shutting down", new object[0]));
                Assert.Equal("Shutting down", t.Controller.LatestStatusMessage);
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static IEnumerable<T> Controls<T>(Control parent) where T : Control
            => parent.Controls.OfType<T>().Concat(parent.Controls.Cast<Control>().SelectMany(Controls<T>));
    }
}
