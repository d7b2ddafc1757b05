using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal;
using Telbezo.Palplus.LocalTerminal.Application.Extensions;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using Xunit;

namespace TerminalDesktop.Tests
{
    /// <summary>Module configuration, and utility activities and per-module menus; copying a backup to the storage device.</summary>
    public class ModuleConfigurationTests
    {
        private static ModuleListScreenModel OpenCategory(TerminalHarness t, string category)
        {
            t.Menu(TerminalResources.MenuItem_Setup, TerminalResources.MenuItem_Modules);
            ((ModuleCategoryListScreenModel)t.Screen).SelectedModuleCategory = category;
            ((ModuleCategoryListScreenModel)t.Screen).ShowModulesByCategory();
            return (ModuleListScreenModel)t.Screen;
        }

        private static void Name(TerminalHarness t, string name)
        {
            ((SetModuleNameScreenModel)t.Screen).Text = name;
            t.Press(Keys.B);
        }

        // Keys as the window passes them: the terminal's key preview, then the focused control (the list being edited).
        private static void PressOnFocused(TerminalHarness t, params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                var e = new KeyEventArgs(key);
                KeyPreviewForm.OnGlobalKeyDown(t.Control, e);
                Control focused = t.Window;
                while ((focused as ContainerControl)?.ActiveControl != null) focused = ((ContainerControl)focused).ActiveControl;
                if (!e.Handled) typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(focused, new object[] { e });
                t.Pump();
            }
        }

        [Fact]
        public void AnAdministratorAddsEditsRenamesAndDeletesAModule()
        {
            using (var t = new TerminalHarness())
            {
                t.Controller.UserRole = AccessLevels.Administrator;
                var list = OpenCategory(t, "Injectors");
                t.Menu(string.Format(TerminalResources.MenuItem_NewModule, "Injector"));
                Name(t, "GC2");
                list.SelectedModule = list.ModuleList.Single(m => m.Name == "GC2");
                list.ShowDetails();
                var module = (ModuleScreenModel)t.Screen;
                foreach (var value in new Dictionary<string, double> { { "PenetrationSpeed", 0.02 }, { "MaxNdlPenetrDepth", 0.03 } })
                {
                    module.SelectedItem = module.Parameters.First(p => p.Name == value.Key);
                    module.SaveChangedParameter(value.Key, value.Value);
                    Assert.Equal(value.Value, t.Module("GC2").GetValue(value.Key));
                }
                t.Press(Keys.Escape);
                list.SelectedModule = list.ModuleList.Single(m => m.Name == "GC2");
                t.Menu(string.Format(TerminalResources.MenuItem_RenameModule, "GC2"));
                Name(t, "GC3");
                Assert.Null(t.Module("GC2"));
                list.SelectedModule = list.ModuleList.Single(m => m.Name == "GC3");
                t.AnswerDialogs(Keys.Down, Keys.Return);
                t.Menu(string.Format(TerminalResources.MenuItem_DeleteModule, "GC3"));
                Assert.Null(t.Module("GC3"));
                Assert.Equal(new[] { "GCInjector1" }, list.ModuleList.Select(m => m.Name));
            }
        }

        [Fact]
        public void CopyExportAndImportOfModuleTypesNeedTheServiceLevelAndAStorageDevice()
        {
            TerminalHarness.WithStorageDevice(usb =>
            {
                using (var t = new TerminalHarness())
                {
                    t.Controller.UserRole = AccessLevels.Administrator;
                    var list = OpenCategory(t, "VialTypes");
                    list.SelectedModule = list.ModuleList.Single(m => m.Name == "Vial2mL");
                    Assert.DoesNotContain(string.Format(TerminalResources.MenuItem_CopyModule, "Vial2mL"), t.MenuEntries);
                    Assert.DoesNotContain(string.Format(TerminalResources.MenuItem_ExportModuleType, "Vial2mL"), t.MenuEntries);
                    t.Controller.UserRole = AccessLevels.Service | AccessLevels.Manufacturing;
                    t.Menu(string.Format(TerminalResources.MenuItem_CopyModule, "Vial2mL"));
                    Name(t, "Vial3mL");
                    Assert.Equal(t.Module("Vial2mL").GetValue("Volume"), t.Module("Vial3mL").GetValue("Volume"));
                    list.SelectedModule = list.ModuleList.Single(m => m.Name == "Vial3mL");
                    t.AnswerDialogs(Keys.Return, Keys.Down, Keys.Return);
                    t.Menu(string.Format(TerminalResources.MenuItem_ExportModuleType, "Vial3mL"));
                    t.Menu(string.Format(TerminalResources.MenuItem_DeleteModule, "Vial3mL"));
                    Assert.Null(t.Module("Vial3mL"));
                    t.Controller.ActivateHomeScreen();
                    t.Menu(TerminalResources.MenuItem_Maintenance, TerminalResources.MenuItem_ImportModuleTypes);
                    var import = (ImportTemplatesScreenModel)t.Screen;
                    import.ChangeSelection(import.FilteredTemplateInfos.Single(i => i.MachineObjectReference.ObjectName == "Vial3mL"));
                    t.AnswerDialogs(Keys.Return);
                    t.Press(Keys.B);
                    Assert.NotNull(t.Module("Vial3mL"));
                }
            });
        }

        [Fact]
        public void ModuleNamesStartWithALetterOrUnderscoreAndAreNotEmpty()
        {
            var name = new SetModuleNameScreenModel { Text = " _A1 " };
            Assert.True(name.ValidateChildMachineObjectName());
            Assert.Equal("_A1", name.Text);
            Assert.All(new[] { "1A", "  " }, text => Assert.False(new SetModuleNameScreenModel { Text = text }.ValidateChildMachineObjectName()));

            using (var t = new TerminalHarness())
            using (var recorder = new Timer { Interval = 50 })
            {
                t.Controller.UserRole = AccessLevels.Administrator;
                OpenCategory(t, "Injectors");
                t.Menu(string.Format(TerminalResources.MenuItem_NewModule, "Injector"));
                var dialog = (SetModuleNameScreenModel)t.Screen;
                dialog.Text = string.Empty;
                Assert.False(dialog.DefaultUserAction.IsExecutable);
                var shown = new List<string>();
                recorder.Tick += (sender, e) => System.Windows.Forms.Application.OpenForms.OfType<MessageDialog>().Where(f => f.Visible).ToList().ForEach(f =>
                {
                    shown.AddRange(f.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>().Concat(new[] { c })).Select(c => c.Text));
                    t.AnswerDialogs(Keys.Return);
                });
                recorder.Start();
                Name(t, "2GC");
                Assert.Contains(ModelTranslations.FormatMessage(MessagesKeys.MessageFormatOfNameInvalid), shown);
                Assert.Same(dialog, t.Screen);
                Assert.Null(t.Module("2GC"));
            }
        }

        [Fact]
        public void EditingANumberShowsItsRangeInItsUnitAndStopsAtTheBound()
        {
            using (var t = new TerminalHarness())
            {
                t.Controller.UserRole = AccessLevels.Administrator;
                var module = t.OpenModule("GCInjector1");
                PressOnFocused(t, Keys.Return);
                Assert.Equal("DefNdlPenetrDepth", ((IParameter)module.SelectedItem).Name);
                Assert.Equal(TerminalResources.HelpText_ValueRange + "0 mm ... 1000.00000 km", module.HelpText);
                PressOnFocused(t, Enumerable.Repeat(Keys.Down, 45).Concat(new[] { Keys.Return }).ToArray());
                Assert.Equal(0.0, t.Module("GCInjector1").GetValue("DefNdlPenetrDepth"));
            }
        }

        [Fact]
        public void AUtilityActivityOfTheCentrifugeMenuRunsOnTheRobotWithTheParametersEntered()
        {
            using (var t = new TerminalHarness("PalMachine.config"))
            {
                var module = t.OpenModule("Centrifuge");
                Assert.IsType<CentrifugeMenuBuilder>(module.ScreenMenuBuilder);
                // Only the target and (one arm) the arm as parameters: it runs at once, without the parameter screen.
                t.Menu("CheckObstaclePositionUtility");
                Assert.Same(module, t.Screen);
                Assert.True(t.WaitFor(() => !module.IsUtilityActivityRunning && !t.Controller.MachineServices.ControlService.IsTerminalOperation));
                t.Menu("StartCentrifuge8x2mLUtility");
                var parameters = (ActivityParameterScreenModel)t.Screen;
                Assert.Equal(new[] { "Speed", "Time" }, parameters.Parameters.Select(p => p.Name).Except(parameters.ParameterFilter).OrderBy(n => n));
                parameters.SaveChangedParameter("Speed", 5.0);
                parameters.SaveChangedParameter("Time", 2.0);
                t.Press(Keys.B);
                Assert.Same(module, t.Screen);
                Assert.True(t.WaitFor(() => t.Module("Centrifuge").GetValue("TotalRotorRevolutionCount").Equals(10)));
                Assert.Equal(1, t.Module("Centrifuge").GetValue("TotalCentrifugationCycleCount"));
            }
        }

        [Fact]
        public void ATemplateSelectedForImportKeepsNoErrorWhenASecondIsSelected()
        {
            TerminalHarness.WithStorageDevice(usb =>
            {
                using (var t = new TerminalHarness())
                {
                    t.Controller.UserRole = AccessLevels.Administrator;
                    var list = OpenCategory(t, "VialTypes");
                    t.Controller.UserRole = AccessLevels.Service | AccessLevels.Manufacturing;
                    foreach (string name in new[] { "Vial3mL", "Vial4mL" })
                    {
                        list.SelectedModule = list.ModuleList.Single(m => m.Name == "Vial2mL");
                        t.Menu(string.Format(TerminalResources.MenuItem_CopyModule, "Vial2mL"));
                        Name(t, name);
                        list.SelectedModule = list.ModuleList.Single(m => m.Name == name);
                        t.AnswerDialogs(Keys.Return, Keys.Down, Keys.Return);
                        t.Menu(string.Format(TerminalResources.MenuItem_ExportModuleType, name));
                        t.Menu(string.Format(TerminalResources.MenuItem_DeleteModule, name));
                    }
                    t.Controller.ActivateHomeScreen();
                    t.Menu(TerminalResources.MenuItem_Maintenance, TerminalResources.MenuItem_ImportModuleTypes);
                    var import = (ImportTemplatesScreenModel)t.Screen;
                    var first = import.FilteredTemplateInfos.Single(i => i.MachineObjectReference.ObjectName == "Vial3mL");
                    import.ChangeSelection(first);
                    import.ChangeSelection(import.FilteredTemplateInfos.Single(i => i.MachineObjectReference.ObjectName == "Vial4mL"));
                    Assert.True(first.IsSelected);
                    Assert.False(first.HasError, first.ErrorMessage);
                    t.AnswerDialogs(Keys.Return);
                    t.Press(Keys.B);
                    Assert.NotNull(t.Module("Vial3mL"));
                    Assert.NotNull(t.Module("Vial4mL"));
                }
            });
        }

        [Fact]
        public void CopyingABackupWithNoArchiveChosenStartsNothingAndTheScreenCanBeLeft()
        {
            TerminalHarness.WithStorageDevice(usb =>
            {
                using (var t = new TerminalHarness())
                {
                    Assert.True(t.WaitFor(() => t.Controller.StorageDevicePresent));
                    t.Menu(TerminalResources.MenuItem_Maintenance, TerminalResources.MenuItem_CopyBackup);
                    var copy = (CopyBackupScreenModel)t.Screen;
                    copy.SelectedArchive = null;
                    copy.CopyBackup();
                    Assert.False(copy.IsCopyingRunning);
                    t.Press(Keys.Escape);
                    Assert.NotSame(copy, t.Screen);
                }
            });
        }

        [Fact]
        public void TheMenuEntryUnderTheFingerIsTheOneChosenAlsoBelowTheSeparatorOfAHiddenEntry()
        {
            using (var t = new TerminalHarness("PalMachine.config"))
            {
                t.Controller.UserRole = AccessLevels.CustomerService;
                t.OpenModule("Slot1");
                t.Press(UIConfiguration.ButtonA);
                // The page shows "Set default value" (0..24), the separator after the hidden "Rename" (24..30),
                // "CheckSlotPositionUtility" (30..54) and "PickToolUtility" (54..78).
                Form page = t.MenuPage;
                typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { new MouseEventArgs(MouseButtons.None, 0, 20, 50, 0) });
                var shown = (ActionMenuControl.ActionMenuPage)page.GetType().GetField("page", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
                Assert.Equal("CheckSlotPositionUtility", shown.SelectedItem.Text);
                t.Press(Keys.Escape);
            }
        }

        [Fact]
        public void ADisposedLoadingControlNoLongerAnimates()
        {
            var loading = new LoadingControl();
            var timer = (Timer)typeof(LoadingControl).GetField("timer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loading);
            loading.Dispose();
            Assert.False(timer.Enabled);
        }
    }
}
