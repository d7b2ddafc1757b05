using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.Resources;
using Xunit;

namespace TerminalDesktop.Tests
{
    /// <summary>Tools and their accessories (change syringe, release by hand, SPME tool configuration, plunger change) on the stand-in's robot.</summary>
    public class ToolAccessoryTests
    {
        private static double Value(TerminalHarness t, string module, string parameter)
        {
            return (double)t.Service<IMachineDataService>().GetMachineObjects(ParameterFragment.Values, true).First(o => o.Name == module).GetValue(parameter);
        }

        private static TerminalHarness Administrator()
        {
            var t = new TerminalHarness("PalMachine.config");
            t.Controller.UserRole = AccessLevels.Administrator;
            return t;
        }

        private static bool ToolMounted(TerminalHarness t)
        {
            IRobotArmModel arm = t.Controller.DefaultRobotArmModel;
            arm.Reload();
            return arm.IsToolMounted;
        }

        [Fact]
        public void ChangeSyringeOnTheMainScreenParksTheMountedTool()
        {
            using (var t = Administrator())
            {
                Assert.True(ToolMounted(t));
                t.Press(Keys.B);
                Assert.IsType<ParkToolScreenModel>(t.Screen);
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => t.Screen is MainScreenModel && t.Controller.CurrentWorkflow == null));
                Assert.False(ToolMounted(t));
                Assert.False(t.Screen.DefaultUserAction.IsAvailable);
            }
        }

        [Fact]
        public void AligningTheSpmeFiberMovesThePlungerByHandAndStoresTheAlignment()
        {
            using (var t = new TerminalHarness("PalMachine.config"))
            {
                t.Controller.UserRole = AccessLevels.Administrator;
                var spmeTool = t.Service<IMachineDataService>().GetMachineObjects(ParameterFragment.Values, true).First(o => o.Name == "SPME1");
                t.Controller.ExecuteUserAction(new ActivateModuleScreenUserAction(t.Controller, new string[0], spmeTool));
                t.Pump();
                t.Menu(TerminalResources.MenuItem_ConfigureSpmeTool);
                Assert.IsType<ChangeToolScreenModel>(t.Screen);
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => t.Screen is ConfigureSpmeToolScreenModel && ((ConfigureSpmeToolScreenModel)t.Screen).ConfigureNextSpmeUserAction.IsExecutable));

                var screen = (ConfigureSpmeToolScreenModel)t.Screen;
                screen.CurrentEditedParameter = ConfigureSpmeToolScreenModel.SpmeParameterType.FiberAlignment;
                screen.StartEditingPosition();
                screen.FiberAlignment = new Quantity(0.037, screen.FiberAlignmentUnit.SIUnit);
                screen.MoveRobotArm();
                Assert.Equal(0.002, Value(t, "DriveW", "ActualPosition"), 6);
                screen.EndEditingPosition(true);
                Assert.Equal(0.037, Value(t, "SPME1", "FiberAlignmentLeftHead"), 6);
            }
        }

        [Fact]
        public void TheSpmeToolScreenClosesTheWorkflowWhenReloadingTheToolFails()
        {
            // The robot's configuration, read anew below, has no fiber alignment: reloading the tool fails.
            string configuration = TerminalHarness.ConfigurationVariant(root => root.Descendants().Where(e => (string)e.Attribute("name") == "FiberAlignmentLeftHead").Remove());
            using (var t = Administrator())
            {
                var spmeTool = t.Module("SPME1");
                t.Controller.ExecuteUserAction(new ActivateModuleScreenUserAction(t.Controller, new string[0], spmeTool));
                t.Pump();
                using (var provider = new FilePalPlusDataProvider(configuration))
                {
                    t.Machine.GetService<IMachineOfflineService>().ReadConfiguration(provider);
                }
                t.Menu(TerminalResources.MenuItem_ConfigureSpmeTool);
                t.AnswerDialogs(Keys.Return);
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => t.Controller.CurrentWorkflow == null));
            }
        }

        [Fact]
        public void ChangingThePlungerOfASmartSyringeToolMountsItAndRestartsItsStrokes()
        {
            using (var t = new TerminalHarness("PalMachine.config"))
            {
                var data = t.Service<IMachineDataService>();
                var ls3 = data.GetMachineObjects(ParameterFragment.Values, true).First(o => o.Name == "LS3");
                ls3.SetValue("StrokesCount", 500);
                ls3.SetValue("RemainingStrokes", 99500);
                data.SaveMachineObject(ls3);
                t.OpenModule("LS3");
                t.Menu(TerminalResources.MenuItem_ChangePlunger);
                // LS3 waits in its park slot: remove plunger, insert plunger, mount tool, done (no parking page).
                Assert.Equal(string.Format(TerminalResources.Title_WorkflowPage, 1, 4), Assert.IsType<IllustratedInstructionScreenModel>(t.Screen).Title);
                t.Press(Keys.B, Keys.B, Keys.B);
                Assert.True(t.WaitFor(() => t.Screen is FinishChangePlungerScreenModel));
                var mounted = data.GetMachineObject(ls3.GetReference());
                Assert.Equal("ToolControl", data.GetMachineObjectParent(mounted, ParameterFragment.Default).Name);
                Assert.Equal("RobotArmLeft", mounted.GetValue("DisplayLocation"));
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => t.Controller.CurrentWorkflow == null));
                var tool = data.GetMachineObject(ls3.GetReference());
                Assert.Equal(0, tool.GetValue("StrokesCount"));
                Assert.Equal(100000, tool.GetValue("RemainingStrokes"));
                // The tool's data went to its chip at the start, its product number included.
                Assert.Equal("SYR-10-65", data.GetMachineObject(tool.Children.Single()).GetValue("ProductNumber"));
            }
        }

        [Fact]
        public void ThePlungerChangeIsOfferedForSmartSyringeToolsOnlyAndNeedsHomedDrives()
        {
            using (var t = new TerminalHarness("PalMachine.config"))
            {
                t.OpenModule("LS1");
                Assert.DoesNotContain(TerminalResources.MenuItem_ChangePlunger, t.MenuEntries);
                var data = t.Service<IMachineDataService>();
                var drive = data.GetMachineObjects(ParameterFragment.Values, true).First(o => o.Name == "DriveX");
                drive.SetValue("IsHomed", false);
                data.SaveMachineObject(drive);
                var ls3 = t.OpenModule("LS3");
                t.AnswerDialogs(Keys.Return); // "The drives are not homed."
                t.Menu(TerminalResources.MenuItem_ChangePlunger);
                Assert.Same(ls3, t.Screen);
                Assert.Null(t.Controller.CurrentWorkflow);
            }
        }

        [Fact]
        public void ReleasingAToolByHandWithoutAToolShowsAWarningAndNoSteps()
        {
            using (var t = Administrator())
            {
                t.Press(Keys.B, Keys.B);
                Assert.True(t.WaitFor(() => t.Screen is MainScreenModel && !ToolMounted(t)));
                t.OpenModule("RobotArmLeft");
                t.AnswerDialogs(Keys.Return);
                t.Menu("Release Tool Manually");
                Assert.IsType<ModuleScreenModel>(t.Screen);
                Assert.Null(t.Controller.CurrentWorkflow);
            }
        }
    }
}
