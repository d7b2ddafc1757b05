using System.Linq;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Xunit;

namespace TerminalDesktop.Tests
{
    /// <summary>T12 (a utility activity on a module), on the stand-in's robot.</summary>
    public class UtilityActivityTests
    {
        [Fact]
        public void T12_EachUtilityActivityATrayOffersTakesTheTrayAndLeavesTheTerminalReady()
        {
            using (var t = new TerminalHarness("PalMachine.config"))
            {
                t.Controller.UserRole = AccessLevels.Service | AccessLevels.Administrator;
                var module = t.OpenModule("Tray1");
                var utilities = module.UserActions.OfType<ExecuteUtilityActivityUserAction>().Select(a => a.Text).ToList();
                Assert.Contains("TestPickupReleaseUtility", utilities);
                foreach (string utility in utilities)
                {
                    // The module goes into the activity's machineObject; what is left to enter, the parameter screen asks for.
                    Assert.True(t.WaitFor(() => !module.IsUtilityActivityRunning && !t.Controller.MachineServices.ControlService.IsTerminalOperation));
                    t.Menu(utility);
                    var parameters = t.Screen as ActivityParameterScreenModel;
                    if (parameters != null)
                    {
                        var run = ((ActivityParameterScreenModel.ActivityParameterScreenResult)parameters.ScreenResult).ActivityData;
                        Assert.Equal(module.MachineObject.GetReference(), run.GetValue("machineObject"));
                        t.Press(Keys.Escape);
                    }

                    Assert.Same(module, t.Screen);
                }
            }
        }
    }
}
