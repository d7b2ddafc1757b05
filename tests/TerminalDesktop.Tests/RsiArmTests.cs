/*
 * Runs the terminal against a robot configured with an RSI arm and checks the jobs that depend on
 * it: teaching positions and park slots, calibrating drives and tools, changing tools and
 * syringes, and the role rules for the arm's menu. Robot rewrites the configuration before the
 * harness starts. The tests then play the robot's and the operator's parts: Set and Hand write
 * values as the robot would report them, Move jogs the mounted tool, and Wait and Wait<T> poll
 * until a workflow page is ready. Workflow pages change asynchronously, so most key presses are
 * preceded by a wait for a page whose default action is executable.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using Xunit;
using Teaching = Telbezo.Palplus.LocalTerminal.Application.Screens.TeachScreenModelBase.TeachingState;

namespace TerminalDesktop.Tests
{
    /// <summary>Teaching, calibration, tool and installation jobs that need an RSI arm; its tools are changed by hand (a tool control's or slot's sensor).</summary>
    public class RsiArmTests
    {
        /// <summary>
        /// Builds a harness from a variant of the configuration and sets the role before returning,
        /// so every test starts with menus filtered for that role.
        /// </summary>
        private static TerminalHarness Robot(AccessLevels role = AccessLevels.Administrator)
        {
            // The stand-in's robot with an RSI arm: X, Y, the LSI/RSI Z and W drives, an RSI tool control, no V drive.
            var t = new TerminalHarness(TerminalHarness.ConfigurationVariant(root =>
            {
                // Finds a machine object by its name attribute in the root's namespace. First
                // throws if the configuration has no such object, which fails the test during
                // setup.
                Func<string, XElement> part = name => root.Descendants(root.Name.Namespace + "MachineObject").First(o => (string)o.Attribute("name") == name);
                part("DriveV").Remove();
                // Pointing these objects at RSI descriptions turns the left arm, the Z and W
                // drives and the tool control into their RSI forms.
                foreach (var (name, description) in new[] { ("RobotArmLeft", "RobotArmRsi"), ("DriveZ", "DriveZLsiRsi"), ("DriveW", "DriveWLsiRsi"), ("ToolControl", "ToolControlRsi") })
                {
                    part(name).SetAttributeValue("descriptionName", description + "Description");
                }
                // The product id is changed together with the objects, so the whole configuration
                // describes the RSI variant.
                root.SetAttributeValue("productId", "PAL3-RSI");
            }));
            t.Controller.UserRole = role;
            return t;
        }

        /// <summary>A value as the robot reports it; by hand: a tool taken off or put on (ToolPresent of a tool control or slot).</summary>
        private static void Set(TerminalHarness t, string module, string parameter, object value)
        {
            IMachineObjectData update = t.Module(module).CreateUpdateObject();
            update.SetValue(parameter, value);
            t.Service<IMachineDataService>().SaveMachineObject(update);
        }

        /// <summary>
        /// Steps run in the given order, so a sequence such as tool off the control, off a slot,
        /// then on the control describes one hand change.
        /// </summary>
        private static void Hand(TerminalHarness t, params (string Holder, bool ToolPresent)[] steps)
            => Array.ForEach(steps, step => Set(t, step.Holder, "ToolPresent", step.ToolPresent));

        /// <summary>
        /// Null when no tool is mounted. SingleOrDefault throws if the tool control has more than
        /// one child.
        /// </summary>
        private static string Mounted(TerminalHarness t) => t.Module("ToolControl").Children.Select(c => c.ObjectName).SingleOrDefault();

        /// <summary>
        /// Reads the X of a Vector parameter in its stored unit: a move to 300 mm reads back as
        /// 0.3.
        /// </summary>
        private static double X(TerminalHarness t, string module, string parameter) => ((Vector)t.Module(module).GetValue(parameter)).X;

        /// <summary>By hand (the arm in teaching): the tool to this place (mm).</summary>
        private static void Move(TerminalHarness t, double x, double y, double z)
        {
            // Moves X, then Y, then Z of the mounted tool, one axis at a time, each value given in
            // millimetres.
            foreach (var (axis, value) in new[] { (RobotAxis.X, x), (RobotAxis.Y, y), (RobotAxis.Z, z) })
            {
                t.Service<IMachineExecutionService>().MoveToPosition(t.Controller.ClientId, t.Controller.DefaultRobotArmModel.GetRobotArm().GetReference(), axis, RobotPart.Mounted_Tool, new Quantity(value, "mm"), true);
            }
        }

        private static void Wait(TerminalHarness t, Func<bool> condition) => Assert.True(t.WaitFor(condition));

        /// <summary>
        /// A page counts as ready only when it is current, has a default action and that action can
        /// run. The optional condition adds a state that the individual test needs.
        /// </summary>
        private static void Wait<T>(TerminalHarness t, Func<T, bool> condition = null) where T : class
            => Wait(t, () => t.Screen is T screen && t.Screen.DefaultUserAction != null && t.Screen.DefaultUserAction.IsExecutable && (condition == null || condition(screen)));

        /// <summary>On a change page: to the eject position, where the tool is changed by hand (the tool control is told so).</summary>
        private static void AtEjectPosition(TerminalHarness t)
        {
            // B is pressed only once the change page is ready. The second wait holds until the
            // page's default action becomes moving to the next screen.
            Wait<ChangeToolOrSyringeScreenModel>(t);
            t.Press(Keys.B);
            Wait<ChangeToolOrSyringeScreenModel>(t, s => s.DefaultUserAction == s.ActivateNextScreenUserAction);
            // The tool control is then in ModifyingMount, and the tests change the tool by hand in
            // this state.
            Assert.Equal((int)ToolMountingState.ModifyingMount, t.Module("ToolControl").GetValue<int>("ToolMountingState"));
        }

        private static InstallationScreenModelRsi Installation(TerminalHarness t, string task)
        {
            t.Menu(TerminalResources.MenuItem_Service, TerminalResources.MenuItem_Installation);
            // IsType also returns the list, and fails unless this configuration gives the RSI
            // installation list.
            var list = Assert.IsType<InstallationScreenModelRsi>(t.Screen);
            // Tasks are found by their localized text, so the resource string passed in must match
            // exactly.
            list.SelectedTask = list.TaskList.First(item => item.LocalizedText == task);
            list.DoTask();
            return list;
        }

        [Fact]
        public void TheEjectShutdownAndStandbyPositionsAreTaughtWhereTheRsiArmIsBroughtByHand()
        {
            using (var t = Robot(AccessLevels.Administrator | AccessLevels.Service))
            {
                // Each entry is paired with the arm parameter in which its taught position is
                // stored.
                foreach (var (entry, parameter) in new[] { (TerminalResources.MenuItem_TeachExchangePosition, "EjectPosition"), (TerminalResources.MenuItem_TeachShutdownPosition, "ShutdownPosition"), (TerminalResources.MenuItem_TeachStandbyPosition, "HomePosition") })
                {
                    // The arm module is opened again on each pass so that its menu entry is
                    // available.
                    t.OpenModule("RobotArmLeft");
                    t.Menu(entry);
                    Wait<TeachScreenModelBase>(t, s => s.TeachState == Teaching.InRobotArmTeaching);
                    // The tool is moved to 300, 100, 150 mm. B then stores the position, which
                    // reads back on X as 0.3.
                    Move(t, 300, 100, 150);
                    t.Press(Keys.B);
                    Assert.Equal(0.3, X(t, "RobotArmLeft", parameter), 6);
                    t.Press(Keys.B);
                    // The second B ends the workflow. Waiting for no workflow keeps the next pass
                    // from starting while this one is still running.
                    Wait(t, () => t.Controller.CurrentWorkflow == null);
                }
            }
        }

        [Fact]
        public void TheParkSlotsAreTaughtWithTheToolTheRsiArmDocksByHand()
        {
            using (var t = Robot())
            {
                t.OpenModule("ParkStation");
                t.Menu(TerminalResources.MenuItem_TeachModule);
                Wait<ParkstationTeachScreenModel>(t, s => s.TeachState == Teaching.InRobotArmTeaching);
                // Saved with no tool docked in the slot: a warning, nothing stored, the arm stays in teaching.
                t.AnswerDialogs(Keys.Return);
                t.Press(Keys.B);
                Wait<ParkstationTeachScreenModel>(t, s => s.TeachState == Teaching.InRobotArmTeaching);
                // The slot keeps its earlier position of 0.6.
                Assert.Equal(0.6, X(t, "Slot1", "DockingPositionLeftHead"), 4);
                Move(t, 601, 21, 150);
                // Reporting the slot's tool as present is what lets the next save be accepted.
                Hand(t, ("Slot1", true));
                t.Press(Keys.B);
                Wait<ParkstationTeachScreenModel>(t, s => s.TeachState == Teaching.Finished);
                // The move to 601 mm is stored as 0.601 once teaching has finished.
                Assert.Equal(0.601, X(t, "Slot1", "DockingPositionLeftHead"), 4);
                Hand(t, ("Slot1", false));
                // After the slot reports no tool, LS1 is the tool on the tool control.
                Assert.Equal("LS1", Mounted(t));
            }
        }

        [Fact]
        public void CalibratingTheRsiDrivesMeasuresThePlungerWithTheToolAndAfterItWasTakenOffByHand()
        {
            using (var t = Robot())
            {
                t.OpenModule("RobotArmLeft");
                t.Menu(TerminalResources.MenuItem_CalibrateDrives);
                // The workflow has four pages and opens on the first.
                Assert.Equal(string.Format(TerminalResources.Title_WorkflowPage, 1, 4), Assert.IsType<CalibrateAxesScreenModel>(t.Screen).Title);
                t.Press(Keys.B);
                Wait<MountUnmountToolRsiScreenModel>(t);
                // Next step with the tool still on: the unmount page comes again.
                var unmount = t.Screen;
                t.Press(Keys.B);
                // Waiting for a different instance shows that the unmount page was shown again,
                // not that the old page is still current.
                Wait<MountUnmountToolRsiScreenModel>(t, s => s != unmount);
                Hand(t, ("ToolControl", false));
                // Next checks the arm's model, which takes the change in once its event came in and its reload is due.
                Wait(t, () => !t.Controller.DefaultRobotArmModel.IsToolMounted);
                t.Press(Keys.B);
                Wait<InstructionScreenModelBase>(t);
                // Once calibration has moved on, no tool is mounted on the tool control.
                Assert.Null(Mounted(t));
                // The plunger measured with the tool and without it, each kept for its tool state.
                Assert.Equal(new[] { 0.0012, 0.0012, 0.0005 }, new[] { "EncoderIndexPositionMounted", "EncoderIndexPositionUnmounted", "ReferencePositionUnmounted" }.Select(p => t.Module("DriveW").GetValue<double>(p)));
            }
        }

        [Fact]
        public void CalibratingToolsFromTheRsiInstallationListStoresTheOffsetAndOffersToChangeToTheNextTool()
        {
            using (var t = Robot())
            {
                // The task is started from the RSI installation list, and B leaves its first page
                // for the teaching page.
                Installation(t, TerminalResources.Task_CalibrateTools);
                t.Press(Keys.B);
                Wait<CalibrateToolScreenModel>(t, s => s.TeachState == Teaching.InRobotArmTeaching);
                // Saved far from the reference point (20, 20, 0 mm): out of tolerance, the arm stays in teaching.
                t.AnswerDialogs(Keys.Return);
                t.Press(Keys.B);
                Assert.Equal(Teaching.InRobotArmTeaching, ((CalibrateToolScreenModel)t.Screen).TeachState);
                // This move to 21, 19.5, 0.3 mm is close enough to the reference point for the
                // save to be accepted.
                Move(t, 21, 19.5, 0.3);
                // Two B presses save and go on. The stored X offset is -0.001, which is the 20 mm
                // reference minus the 21 mm reached.
                t.Press(Keys.B, Keys.B);
                Assert.Equal(-0.001, X(t, "LS1", "CalibrationLeftHead"), 6);
                // Another tool: the page to change it by hand.
                Assert.IsType<ForkableScreenViewModel>(t.Screen).Fork(null, TerminalResources.SelectorItems_ForkableWorkflowRsi.Split(',')[0]);
                // The fork's first choice leads to the page where the tool is changed by hand.
                Wait<ChangeToolOrSyringeScreenModel>(t);
            }
        }

        [Fact]
        public void TheRsiToolIsChangedByHandFromTheInstallationListWithTheNewToolsSyringe()
        {
            using (var t = Robot())
            {
                var list = Installation(t, TerminalResources.Task_ChangeTool);
                AtEjectPosition(t);
                // The old tool comes off the tool control, the tool in Slot4 is taken out, and the
                // new tool goes on, in that order.
                Hand(t, ("ToolControl", false), ("Slot4", false), ("ToolControl", true));
                t.Press(Keys.B);
                // The new tool's parameters are asked for once it is on the arm.
                Wait<SetToolParameterScreenModel>(t);
                ((SetToolParameterScreenModel)t.Screen).SaveChangedParameter("SyringeType", t.Module("Syringe10uL-65").GetReference());
                t.Press(Keys.B);
                // The installation task is marked closed once the workflow has returned to the
                // list.
                Wait(t, () => t.Screen == list && list.TaskList.First(task => task.LocalizedText == TerminalResources.Task_ChangeTool).IsClosed);
                Assert.Equal("LS3", Mounted(t));
                // The mounted tool is now located on the arm, and carries the syringe type chosen
                // on the parameter page.
                Assert.Equal("RobotArmLeft", t.Module("LS3").GetValue<string>("Location"));
                Assert.Equal("Syringe10uL-65", ((MachineObjectReference)t.Module("LS3").GetValue("SyringeType")).ObjectName);
            }
        }

        [Fact]
        public void TheSyringeOfTheRsiArmsToolIsChangedFromTheMainScreenAndItsNeedleGuideSet()
        {
            using (var t = Robot(AccessLevels.OperatorUser))
            {
                // As an operator, B on the main screen starts the change on the arm's tool.
                t.Press(Keys.B);
                AtEjectPosition(t);
                // No hand change is reported, so the tool that was on stays on.
                t.Press(Keys.B);
                Wait<SetToolParameterScreenModel>(t);
                ((SetToolParameterScreenModel)t.Screen).SaveChangedParameter("NeedleGuideType", 1);
                t.Press(Keys.B);
                Wait(t, () => t.Screen is MainScreenModel);
                Assert.Equal(1, t.Module("LS1").GetValue<int>("NeedleGuideType"));
                // The tool control goes back to Idle after the change is finished.
                Assert.Equal((int)ToolMountingState.Idle, t.Module("ToolControl").GetValue<int>("ToolMountingState"));
            }
        }

        [Fact]
        public void AToolIsMountedByHandBeforeTheModulesAreTaughtOnTheRsiArm()
        {
            using (var t = Robot())
            {
                // The tool is taken off before the task starts, so the teaching workflow first
                // needs one put on.
                Hand(t, ("ToolControl", false));
                Installation(t, TerminalResources.Task_TeachModules);
                AtEjectPosition(t);
                Hand(t, ("ToolControl", true));
                t.Press(Keys.B);
                // Teaching begins only after the hand-mounted tool has been reported, and that
                // tool is LS1.
                Wait<ModuleTeachScreenModel>(t, s => s.TeachState == Teaching.InRobotArmTeaching);
                Assert.Equal("LS1", Mounted(t));
                ((ModuleTeachScreenModel)t.Screen).StopTeachingByRobotArm(false);
            }
        }

        [Fact]
        public void RsiRules_TheArmsJobsFollowTheRoleAndItsPositionsAreTaughtOnlyWithCalibratedDrives()
        {
            using (var t = Robot())
            {
                t.OpenModule("RobotArmLeft");
                // Administrator alone is offered teaching the exchange and shutdown positions,
                // calibrating the drives and changing the syringe.
                Assert.Empty(new[] { TerminalResources.MenuItem_TeachExchangePosition, TerminalResources.MenuItem_TeachShutdownPosition, TerminalResources.MenuItem_CalibrateDrives, TerminalResources.MenuItem_ChangeSyringe }.Except(t.MenuEntries));
                // Administrator alone is not offered changing the tool or teaching the standby
                // position.
                Assert.Empty(new[] { TerminalResources.MenuItem_ChangeTool, TerminalResources.MenuItem_TeachStandbyPosition }.Intersect(t.MenuEntries));
                t.Controller.UserRole = AccessLevels.Administrator | AccessLevels.Service;
                // Adding Service makes both of these entries appear.
                Assert.Empty(new[] { TerminalResources.MenuItem_ChangeTool, TerminalResources.MenuItem_TeachStandbyPosition }.Except(t.MenuEntries));
                // A drive not calibrated: an error dialog, no teaching starts.
                Set(t, "DriveZ", "IsCalibrated", false);
                // The answer for the error dialog raised by the uncalibrated drive is queued
                // before the menu entry.
                t.AnswerDialogs(Keys.Return);
                t.Menu(TerminalResources.MenuItem_TeachExchangePosition);
                // No workflow starts, and the module screen stays current.
                Assert.Null(t.Controller.CurrentWorkflow);
                Assert.IsType<ModuleScreenModel>(t.Screen);
            }
        }
    }
}
