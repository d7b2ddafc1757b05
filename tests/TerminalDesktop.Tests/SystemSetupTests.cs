using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.Properties;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using Xunit;

namespace TerminalDesktop.Tests
{
    /// <summary>System setup, backup and restore, and the rules they rest on.</summary>
    public class SystemSetupTests
    {
        private static readonly MethodInfo onKeyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>The terminal with the role a service storage device gives.</summary>
        private static TerminalHarness ServiceTerminal()
        {
            var t = new TerminalHarness();
            t.Controller.UserRole = AccessLevels.CustomerService;
            return t;
        }

        /// <summary>Pushes the wheel on a number field of the current screen, turns it (Up/Down) and pushes it again.</summary>
        private static void Wheel(TerminalHarness t, int field, Keys turn, int times)
        {
            Func<Control, Control[]> all = null;
            all = c => c.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(all(child))).ToArray();
            var control = all((Control)t.Application.TerminalShell.ContentControl).OfType<SelectableValueControl>().Single(c => Convert.ToInt32(c.Tag) == field);
            foreach (Keys key in new[] { Keys.Return }.Concat(Enumerable.Repeat(turn, times)).Concat(new[] { Keys.Return }))
            {
                onKeyDown.Invoke(control, new object[] { new KeyEventArgs(key) });
            }
            t.Pump();
        }

        [Fact]
        public void TheDateEnteredOnTheSetDateAndTimeScreenSetsTheRobotsClock()
        {
            using (var t = ServiceTerminal())
            {
                t.Menu(TerminalResources.MenuItem_Setup, TerminalResources.MenuItem_SetDateTime);
                Assert.IsType<SetDateTimeScreenModel>(t.Screen).EditDate();
                var date = Assert.IsType<EnterDateScreenModel>(t.Screen);
                new[] { 2030, 1, 2 }.CopyTo(date.Number, 0);
                t.Press(Keys.B);
                Assert.IsType<SetDateTimeScreenModel>(t.Screen);
                Assert.Equal(new DateTime(2030, 1, 2), t.Service<IMachineMaintenanceService>().GetDateTime().Date);
            }
        }

        [Fact]
        public void TwoBackupsAreMadeAndRestoringTheFirstUndoesWhatFollowedIt()
        {
            using (var t = ServiceTerminal())
            {
                var maintenance = t.Service<IMachineMaintenanceService>();
                Func<string, IMachineObjectData> find = name => t.Service<IMachineDataService>().GetMachineObjects(ParameterFragment.Values, true).FirstOrDefault(o => o.Name == name);
                foreach (string comment in new[] { "first", "second" })
                {
                    t.Menu(TerminalResources.MenuItem_Maintenance, TerminalResources.MenuItem_BackupConfig);
                    var backup = Assert.IsType<MakeUserBackupScreenModel>(t.Screen);
                    backup.Text = comment;
                    t.Press(Keys.B);
                    Assert.True(t.WaitFor(() => backup.IsBackupDone));
                    t.Press(Keys.B);
                    Assert.IsType<MainScreenModel>(t.Screen);
                    Assert.True(comment == "second" || maintenance.RenameMachineObject(find("ParkStation").GetReference(), "ParkStation2"));
                }
                Assert.Equal(new[] { "first", "second" }, maintenance.GetBackupArchives().Where(b => b.BackupType == BackupArchiveData.BackupTypes.User).Select(b => b.Comment).OrderBy(c => c));

                t.Menu(TerminalResources.MenuItem_Maintenance, TerminalResources.MenuItem_RestoreBackup);
                var restore = Assert.IsType<RestoreBackupScreenModel>(t.Screen);
                restore.SelectedArchive = restore.BackupArchives.Single(b => b.Comment == "first");
                t.AnswerDialogs(Keys.Down, Keys.Return);
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => t.Screen is MainScreenModel));
                Assert.NotNull(find("ParkStation"));
                Assert.Null(find("ParkStation2"));
            }
        }

        [Fact]
        public void ResettingToTheInstallationConfigurationRestartsTheRobotWithIt()
        {
            using (var t = ServiceTerminal())
            {
                var maintenance = t.Service<IMachineMaintenanceService>();
                var data = t.Service<IMachineDataService>();
                Assert.True(maintenance.RenameMachineObject(data.GetMachineObjects(ParameterFragment.None, true).First(o => o.Name == "ParkStation").GetReference(), "ParkStation2"));
                t.Menu(TerminalResources.MenuItem_Maintenance, TerminalResources.MenuItem_ResetConfiguration);
                var reset = Assert.IsType<ResetConfigurationScreenModel>(t.Screen);
                reset.SelectedConfiguration = reset.PresetConfigurations.First();
                t.AnswerDialogs(Keys.Down, Keys.Return);
                t.Press(Keys.B);
                Assert.Contains(data.GetMachineObjects(ParameterFragment.None, true), o => o.Name == "ParkStation");
            }
        }

        [Fact]
        public void ADeviceConfigurationExportedToTheStorageDeviceIsImportedBackIntoTheDevice()
        {
            TerminalHarness.WithStorageDevice(usb =>
            {
                using (var t = new TerminalHarness("PalMachine.config"))
                {
                    var data = t.Service<IMachineDataService>();
                    var device = t.Module("IOX1").CreateUpdateObject(); // Function "A"
                    Assert.True(t.WaitFor(() => t.Controller.IsUsbDeviceMounted));
                    t.Controller.UserRole = AccessLevels.Manufacturing;
                    t.OpenModule("IOX1");
                    t.AnswerDialogs(Keys.Return, Keys.Return);
                    t.Menu(TerminalResources.MenuItem_ExportDeviceConfig);
                    Assert.Single(Directory.GetFiles(Path.Combine(usb, "DeviceConfig")));
                    device.SetValue("Function", "B");
                    data.SaveMachineObject(device);
                    t.AnswerDialogs(Keys.Return, Keys.Return);
                    t.Menu(TerminalResources.MenuItem_ImportDeviceConfig);
                    Assert.Equal("A", data.GetMachineObject(device.GetReference()).GetValue("Function"));
                }
            });
        }

        [Fact]
        public void AccessLevels_SetupNeedsAServiceKeyAndTheAdministratorRoleItsCode()
        {
            string setDate = TerminalResources.MenuItem_Setup + " > " + TerminalResources.MenuItem_SetDateTime;
            string stored = Settings.Default.Password;
            try
            {
                using (var t = new TerminalHarness())
                {
                    Assert.DoesNotContain(setDate, t.MenuEntries);
                    Settings.Default.Password = "1234";
                    t.Press(Keys.F5);
                    var roles = Assert.IsType<ChangeUserRoleScreenModel>(t.Screen);
                    roles.SelectedUserRole = AccessLevels.Administrator;
                    t.Controller.ExecuteUserAction(roles.ChangeUserRoleAction);
                    var code = Assert.IsType<EnterTextScreenModel>(t.Screen);
                    code.Text = "1235";
                    t.Press(Keys.B);
                    Assert.Same(code, t.Screen);
                    Assert.Equal(AccessLevels.OperatorUser, t.Controller.UserRole);
                    code.Text = "1234";
                    t.Press(Keys.B);
                    Assert.Equal(AccessLevels.Administrator, t.Controller.UserRole);
                    t.Press(Keys.Escape);
                    Assert.DoesNotContain(setDate, t.MenuEntries);
                    t.Controller.UserRole = AccessLevels.CustomerService;
                    Assert.Contains(setDate, t.MenuEntries);
                }
            }
            finally
            {
                Settings.Default.Password = stored;
            }
        }

        [Fact]
        public void MachineName_AnEmptyOrMalformedNameIsRefusedWithItsMessageAValidOneIsStored()
        {
            Assert.Equal(new[] { true, false, false }, new[] { "Robot-7", "7Robot", "Robot-" }.Select(SetMachineNameScreenModel.ValidateDeviceName));
            using (var t = ServiceTerminal())
            {
                var maintenance = t.Service<IMachineMaintenanceService>();
                string before = maintenance.GetSystemSettings().DeviceName;
                t.Menu(TerminalResources.MenuItem_Setup, TerminalResources.MenuItem_SetMachineName);
                var name = Assert.IsType<SetMachineNameScreenModel>(t.Screen);
                name.Text = string.Empty;
                t.AnswerDialogs(Keys.Return);
                t.Press(Keys.B);
                Assert.Same(name, t.Screen);
                Assert.Equal(before, maintenance.GetSystemSettings().DeviceName);
                name.Text = "Robot7";
                t.Press(Keys.B);
                Assert.Equal("Robot7", maintenance.GetSystemSettings().DeviceName);
            }
        }

        [Fact]
        public void StructuredNumbers_TheWheelStopsAtEachFieldsBoundsTheDayFollowsTheMonthAndTheAddressPartAt255()
        {
            using (var t = ServiceTerminal())
            {
                t.Menu(TerminalResources.MenuItem_Setup, TerminalResources.MenuItem_SetDateTime);
                var dateTime = Assert.IsType<SetDateTimeScreenModel>(t.Screen);
                dateTime.EditDate();
                var date = Assert.IsType<EnterDateScreenModel>(t.Screen);
                Wheel(t, 2, Keys.Up, 40);
                Wheel(t, 1, Keys.Down, 15);
                Wheel(t, 1, Keys.Up, 1);
                Assert.Equal(2, date.Number[1]);
                Assert.Equal(DateTime.DaysInMonth(date.Number[0], 2), date.Number[2]);
                t.Press(Keys.Escape);

                dateTime.EditTime();
                var time = Assert.IsType<EnterTimeScreenModel>(t.Screen);
                Wheel(t, 0, Keys.Up, 30);
                Assert.Equal(23, time.Number[0]);

                // Setup > Network is offered on the robot's own panel only; its screen, opened here, sets the robot's address.
                t.Controller.ActivateNextScreen(new SetupNetworkScreenView(), new SetupNetworkScreenModel());
                Assert.IsType<SetupNetworkScreenModel>(t.Screen).EditIpAddress();
                Wheel(t, 3, Keys.Up, 300);
                t.Press(Keys.B);
                t.AnswerDialogs(Keys.Return);
                t.Press(Keys.B);
                Assert.Equal(255, t.Service<IMachineMaintenanceService>().GetSystemSettings().Network.IPAddress.GetAddressBytes()[3]);
            }
        }

        [Fact]
        public void AfterTheScreenCaptureNumbered999TheNextCapturesAreNumbered001And002()
        {
            // The print-screen key's file name; capturing itself needs the Win32 desktop, which the stand-in lacks.
            MethodInfo next = typeof(ScreenCapturer).GetMethod("GetFilePath", BindingFlags.Static | BindingFlags.NonPublic);
            TerminalHarness.WithStorageDevice(usb =>
            {
                File.WriteAllText(Path.Combine(usb, "Robot_999.png"), "");
                File.SetLastWriteTimeUtc(Path.Combine(usb, "Robot_999.png"), DateTime.UtcNow.AddMinutes(-1));
                string first = (string)next.Invoke(null, new object[] { "Robot", usb });
                Assert.Equal("Robot_001.png", Path.GetFileName(first));
                File.WriteAllText(first, "");
                Assert.Equal("Robot_002.png", Path.GetFileName((string)next.Invoke(null, new object[] { "Robot", usb })));
            });
        }
    }
}
