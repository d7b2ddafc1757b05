/*
 * Runs every utility activity Tray1 offers, and the needle penetration check, as a user with both
 * service and administrator roles. Before each activity the loop waits until the previous one has
 * stopped and the terminal runs no operation, then picks it from the menu. When a parameter screen
 * appears, the loop checks that the tray was filled in as machineObject and escapes back. In every
 * case the tray's module screen must be current again.
 */
using System.Linq;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using Xunit;

namespace TerminalDesktop.Tests
{
    /// <summary>A utility activity on a module, and the needle penetration check (a utility activity), on the stand-in's robot.</summary>
    public class UtilityActivityTests
    {
        [Fact]
        public void EachUtilityActivityATrayOffersTakesTheTrayAndLeavesTheTerminalReady()
        {
            using (var t = new TerminalHarness("PalMachine.config"))
            {
                t.Controller.UserRole = AccessLevels.Service | AccessLevels.Administrator;
                var module = t.OpenModule("Tray1");
                // The texts are collected first, because each activity is then picked from the
                // menu by its text.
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
                        // The activity data the screen would run with already holds the tray's
                        // reference under machineObject.
                        var run = ((ActivityParameterScreenModel.ActivityParameterScreenResult)parameters.ScreenResult).ActivityData;
                        Assert.Equal(module.MachineObject.GetReference(), run.GetValue("machineObject"));
                        t.Press(Keys.Escape);
                    }

                    // Whether the activity ran at once or was escaped from its parameter screen,
                    // the tray's module screen must be current again.
                    Assert.Same(module, t.Screen);
                }
            }
        }

        [Fact]
        public void MoveInTheNeedlePenetrationCheckPutsTheArmOverTheTray()
        {
            using (var t = new TerminalHarness("PalMachine.config"))
            {
                t.Controller.UserRole = AccessLevels.Service | AccessLevels.Administrator;
                t.OpenModule("Tray1");
                t.Menu(TerminalResources.MenuItem_CheckNeedlePenetration);
                Assert.IsType<CheckNeedlePenetrationScreenModel>(t.Screen);
                t.Press(Keys.B);
                // Pressing B means Move. Once the default action reads Next step, the move has
                // finished.
                Assert.True(t.WaitFor(() => t.Screen.DefaultUserAction?.Text == TerminalResources.MenuItem_NextStep));
                Vector head = t.Service<IMachineExecutionService>().GetToolPosition(t.Module("RobotArmLeft").GetReference());
                // After the move the tool head stands at the tray's first left-arm teach point,
                // within EpsilonEquals.
                Assert.True(t.Module("Tray1").GetTeachPoints(RobotResources.Left).First().EpsilonEquals(head));
            }
        }
    }
}
