using System.Linq;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using Xunit;

namespace TerminalDesktop.Tests
{
    /// <summary>Extension menus, and the partner's terminal extension.</summary>
    public class ExtensionTests
    {
        [Fact]
        public void OnASmartSyringeToolThePartnersChangeNeedleAndPlungerOptionRecordsTheNewNeedleAndPlungerOnTheRobot()
        {
            using (var t = new TerminalHarness("PalMachine.config"))
            {
                var data = t.Service<IMachineDataService>();
                IMachineObjectData tool = AddSmartSyringeTool(data, NeedleFlangeType.LuerLock);

                // The tool's screen is the core's one for smart tools; its options come from the core and from 014.
                ShowTool(t);
                Assert.IsType<ToolWithSmartInterfaceMainModel>(t.Screen);
                Assert.True(t.WaitFor(() => t.MenuEntries.Contains(TerminalResources.MenuItem_CheckToolCalibration)));
                t.Menu(TerminalResources.MenuItem_ChangeNeedleAndPlunger);

                t.Press(Keys.B); // needle and plunger removed
                var smart = data.GetMachineObject(tool.Children.Single());
                smart.SetValue("SyringeSerialNumber", "S2"); // the new plunger's chip
                data.SaveMachineObject(smart);
                t.Press(Keys.B); // new ones inserted
                t.Press(Keys.B); // the arm picks up the tool
                Assert.True(t.WaitFor(() => t.Screen is FinishChangePlungerScreenModel));
                t.Press(Keys.B);

                Assert.True(t.WaitFor(() => t.Screen is ToolWithSmartInterfaceMainModel));
                tool = data.GetMachineObject(tool.GetReference());
                Assert.Equal(0, tool.GetValue("StrokesCount"));
                Assert.Equal("Syringe10uL", tool.GetValue("ProductNumber"));
                Assert.Equal("ToolControl", data.GetMachineObjectParent(tool, ParameterFragment.Default).Name);
            }
        }

        [Fact]
        public void TheChangeNeedleAndPlungerOptionIsNotOfferedForANeedleFlangeOtherThanLuer()
        {
            using (var t = new TerminalHarness("PalMachine.config"))
            {
                AddSmartSyringeTool(t.Service<IMachineDataService>(), NeedleFlangeType.F_5);
                ShowTool(t);
                Assert.True(t.WaitFor(() => t.MenuEntries.Contains(TerminalResources.MenuItem_CheckToolCalibration)));
                Assert.DoesNotContain(TerminalResources.MenuItem_ChangeNeedleAndPlunger, t.MenuEntries);
            }
        }

        /// <summary>The robot's hardware: a tool LS2 with a smart syringe (serial S1) in a park slot of its own.</summary>
        private static IMachineObjectData AddSmartSyringeTool(IMachineDataService data, NeedleFlangeType flange)
        {
            var slot = data.CopyMachineObject(data.GetMachineObjects(ParameterFragment.Default, true).First(o => o.Name == "Slot1").GetReference(), null);
            var tool = data.CreateMachineObject(MachineObjectReference.FromObject("ToolLiquidD8_65Description", "LS2"), slot.GetReference());
            tool.SetValue("IsNeedleExchangeable", true);
            tool.SetValue("ReservedParkSlot", slot.Name);
            tool.SetValue("StrokesCount", 500);
            data.SaveMachineObject(tool);
            var smart = data.CreateMachineObject(MachineObjectReference.FromDescription("SmartSyringeDescription"), tool.GetReference());
            smart.SetValue("NeedleFlangeType", (int)flange);
            smart.SetValue("SyringeSerialNumber", "S1");
            data.SaveMachineObject(smart);
            return data.GetMachineObject(tool.GetReference());
        }

        /// <summary>Selects LS2 on the main screen once the screen shows it with its smart syringe.</summary>
        private static void ShowTool(TerminalHarness t)
        {
            var main = Assert.IsType<MainScreenModel>(t.Screen);
            Assert.True(t.WaitFor(() => main.ModuleList.Any(m => m.Title == "LS2" && m.ParentObject.Children.Any())));
            main.ShowDetails(main.ModuleList.First(m => m.Title == "LS2").ParentObject);
        }
    }
}
