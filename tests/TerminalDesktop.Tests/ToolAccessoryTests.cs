using System.Linq;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using Xunit;

namespace TerminalDesktop.Tests
{
    /// <summary>T7 tool accessories (SPME tool configuration) on the stand-in's robot.</summary>
    public class ToolAccessoryTests
    {
        private static double Value(TerminalHarness t, string module, string parameter)
        {
            return (double)t.Service<IMachineDataService>().GetMachineObjects(ParameterFragment.Values, true).First(o => o.Name == module).GetValue(parameter);
        }

        [Fact]
        public void T7_AligningTheSpmeFiberMovesThePlungerByHandAndStoresTheAlignment()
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
    }
}
