/*
 * Builds a dual-head robot configuration in XML and checks the terminal's arm-dependent jobs on
 * it: the main screen's status text, the syringe change, utility activities, teaching, and the
 * installation tasks for the reference tool and the exchange position. Robot copies the
 * RobotArmLeft element into a RobotArmRight with new object ids and its tool renamed to LS2. It
 * switches the mapped description names to their Rsi ones and duplicates each left teach point set
 * for the right arm. Module, Set and ChooseRightArm let the tests find a module under a given arm,
 * write a hardware value, and pick the right arm on the selector screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using Xunit;

namespace TerminalDesktop.Tests
{
    /// <summary>
    /// The terminal's jobs on a dual-head robot: the stand-in's robot with a second arm RobotArmRight (an RSI arm: a copy of
    /// RobotArmLeft with new ids, its tool LS2; the left arm RTC, or RSI too) and right-head teach points beside the left ones.
    /// </summary>
    public class DualHeadTests
    {
        /// <summary>
        /// With rsiLeft false only the right arm gets the Rsi descriptions, which gives one arm of
        /// each type; with true both arms get them.
        /// </summary>
        private static TerminalHarness Robot(bool rsiLeft = false)
        {
            var t = new TerminalHarness(TerminalHarness.ConfigurationVariant(root =>
            {
                XNamespace ns = root.Name.Namespace;
                // Maps each description name to its Rsi counterpart. Descriptions not in the map,
                // for example those of drives other than Z and W, keep their names.
                var rsi = new Dictionary<string, string> { { "RobotArmDescription", "RobotArmRsiDescription" }, { "DriveZDescription", "DriveZLsiRsiDescription" }, { "DriveWDescription", "DriveWLsiRsiDescription" }, { "ToolControlDescription", "ToolControlRsiDescription" } };
                XElement left = root.Element(ns + "MachineObjects").Elements(ns + "MachineObject").Single(o => (string)o.Attribute("name") == "RobotArmLeft");
                var right = new XElement(left);
                right.SetAttributeValue("name", "RobotArmRight");
                // The copy starts with the left arm's ids, so every machine object in it gets a
                // new Guid to keep the two arms' objects apart.
                foreach (XElement o in right.DescendantsAndSelf(ns + "MachineObject")) o.SetAttributeValue("objectId", Guid.NewGuid());
                // Left-arm objects join this rewrite only when rsiLeft is true.
                foreach (XElement o in right.DescendantsAndSelf(ns + "MachineObject").Concat(rsiLeft ? left.DescendantsAndSelf(ns + "MachineObject") : Enumerable.Empty<XElement>()).Where(o => rsi.ContainsKey(o.Attribute("descriptionName").Value)).ToList())
                    o.SetAttributeValue("descriptionName", rsi[o.Attribute("descriptionName").Value]);
                XElement tool = right.Descendants(ns + "MachineObject").Single(o => (string)o.Attribute("name") == "LS1");
                tool.SetAttributeValue("name", "LS2");
                // The LeftHead to RightHead replacement is applied to every parameter name of the
                // tool, and ReservedParkSlot is then dropped from the right tool only.
                foreach (XElement p in tool.Element(ns + "Parameters").Elements()) p.SetAttributeValue("name", p.Attribute("name").Value.Replace("LeftHead", "RightHead"));
                tool.Element(ns + "Parameters").Elements().Where(p => (string)p.Attribute("name") == "ReservedParkSlot").Remove();
                // The right arm is placed directly after the left one among the machine objects.
                left.AddAfterSelf(right);
                // ToList collects the left sets before any copy is inserted into the tree being
                // walked. Each copy gets arm Right and the same child nodes as its left set.
                foreach (XElement points in root.Descendants(ns + "TeachPoints").Where(p => (string)p.Attribute("arm") == "Left").ToList()) points.AddAfterSelf(new XElement(points.Name, new XAttribute("arm", "Right"), points.Nodes()));
            }));
            t.Controller.UserRole = AccessLevels.Service | AccessLevels.Administrator;
            return t;
        }

        /// <summary>
        /// Both arms have drives with the same names, such as DriveX, so the object is matched by
        /// its own name and its parent's name, and the first match is taken.
        /// </summary>
        private static IMachineObjectData Module(TerminalHarness t, string name, string parent)
            => t.Service<IMachineDataService>().GetMachineObjects(ParameterFragment.Values, true).First(o => o.Name == name && t.Service<IMachineDataService>().GetMachineObject(o.Parent).Name == parent);

        /// <summary>What the arm's hardware reports (a drive moved by hand, not homed).</summary>
        private static void Set(TerminalHarness t, IMachineObjectData drive, string parameter, object value)
        {
            // Only the one parameter is set on an update object, which is then saved back through
            // the data service.
            IMachineObjectData update = drive.CreateUpdateObject();
            update.SetValue(parameter, value);
            t.Service<IMachineDataService>().SaveMachineObject(update);
        }

        /// <summary>On the arm selector: the right arm chosen (as its view forwards the row's choice), then B (run).</summary>
        private static void ChooseRightArm(TerminalHarness t)
        {
            ((RobotResourcesSelectorViewModel)t.Screen).Select(null, t.Controller.RobotResources.RightRobotArm);
            t.Press(Keys.B);
        }

        [Fact]
        public void TheMainScreenNamesTheTypesOfBothArms()
        {
            using (var t = Robot())
            {
                // The left arm keeps its RTC descriptions and the right one has RSI ones, so the
                // dual-head text names RTC first and RSI second.
                Assert.Equal(string.Format(TerminalResources.StatusText_MainScreenDualHead, TerminalResources.StatusText_MainScreenRTC, TerminalResources.StatusText_MainScreenRSI), t.Screen.StatusText);
            }
        }

        [Fact]
        public void ChangingTheSyringeAsksForTheArmAndWorksOnTheChosenOne()
        {
            using (var t = Robot())
            {
                // B on the main screen starts the syringe change, which first shows the arm
                // selector.
                t.Press(Keys.B);
                ChooseRightArm(t);
                Assert.True(t.WaitFor(() => t.Screen.DefaultUserAction != null && t.Screen.DefaultUserAction.IsExecutable));
                t.Press(Keys.B);
                // The run on the chosen arm shows as its DriveX moving past 0.3, while the left
                // arm's DriveX stays at 0.
                Assert.True(t.WaitFor(() => (double)Module(t, "DriveX", "RobotArmRight").GetValue("ActualPosition") > 0.3));
                Assert.Equal(0.0, (double)Module(t, "DriveX", "RobotArmLeft").GetValue("ActualPosition"));
            }
        }

        [Fact]
        public void AUtilityActivityOnAModuleOfNoArmAsksForTheArmAndRunsOnIt()
        {
            using (var t = Robot())
            {
                t.OpenModule("Tray1");
                t.Menu("TestPickupReleaseUtility");
                var parameters = (ActivityParameterScreenModel)t.Screen;
                // Tray1 belongs to neither arm, so the activity has a robotArm parameter, set here
                // to the right arm.
                parameters.SaveChangedParameter("robotArm", t.Controller.RobotResources.RightRobotArm);
                // The activity data is taken before B closes the parameter screen, so its robotArm
                // value can be checked after the run.
                var run = ((ActivityParameterScreenModel.ActivityParameterScreenResult)parameters.ScreenResult).ActivityData;
                t.Press(Keys.B);
                Assert.Equal(t.Controller.RobotResources.RightRobotArm, run.GetValue("robotArm"));
                // The run is over once the module screen is back and reports no utility activity
                // running.
                Assert.True(t.WaitFor(() => t.Screen is ModuleScreenModel && !((ModuleScreenModel)t.Screen).IsUtilityActivityRunning));
            }
        }

        [Fact]
        public void TeachingAModuleAsksForTheArmAndStoresTheTeachPointOfThatHead()
        {
            using (var t = Robot())
            {
                t.OpenModule("Tray1");
                t.Menu(TerminalResources.MenuItem_TeachModule);
                ChooseRightArm(t);
                Assert.True(t.WaitFor(() => t.Screen is ModuleTeachScreenModel && t.Screen.DefaultUserAction != null && t.Screen.DefaultUserAction.IsExecutable));
                // The right head's tool position is read before teaching; the stored right teach
                // point must equal it within epsilon.
                Vector head = t.Service<IMachineExecutionService>().GetToolPosition(t.Module("RobotArmRight").GetReference());
                // The single left teach point is kept, to check that teaching with the right arm
                // leaves it unchanged.
                Vector left = t.Module("Tray1").GetTeachPoints(RobotResources.Left).Single();
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => t.Module("Tray1").GetTeachPoints(RobotResources.Right).Single().EpsilonEquals(head)));
                Assert.Equal(left, t.Module("Tray1").GetTeachPoints(RobotResources.Left).Single());
            }
        }

        [Fact]
        public void TeachingRules_OneArmNotHomedStopsTeachingWithEitherArm()
        {
            using (var t = Robot())
            {
                // One right-arm drive not homed must block teaching before any arm is chosen.
                Set(t, Module(t, "DriveY", "RobotArmRight"), "IsHomed", false);
                t.OpenModule("Tray1");
                var tray = t.Screen;
                t.AnswerDialogs(Keys.Return);
                t.Menu(TerminalResources.MenuItem_TeachModule);
                // The refusal shows as the tray screen still on top and no workflow started.
                Assert.Same(tray, t.Screen);
                Assert.Null(t.Controller.CurrentWorkflow);
            }
        }

        private static InstallationScreenModelDualHead Installation(TerminalHarness t)
        {
            t.Menu(TerminalResources.MenuItem_Service, TerminalResources.MenuItem_Installation);
            return Assert.IsType<InstallationScreenModelDualHead>(t.Screen);
        }

        /// <summary>
        /// First throws if no task has that text, so a missing task fails the test right there.
        /// </summary>
        private static TaskListScreenModel.TaskItem Task(InstallationScreenModelDualHead list, string text) => list.TaskList.First(item => item.LocalizedText == text);

        [Fact]
        public void TheRtcRsiCommissioningTeachesTheExchangePositionWithTheRsiArmOnly()
        {
            using (var t = Robot())
            {
                var list = Installation(t);
                list.SelectedTask = Task(list, TerminalResources.Task_TeachExchangePosition);
                list.DoTask();
                Assert.True(t.WaitFor(() => t.Screen.DefaultUserAction != null && t.Screen.DefaultUserAction.IsExecutable));
                // The right arm's X is set to 0.4 before saving, so the right EjectPosition takes
                // 0.4 and the left keeps its 0.325.
                Set(t, Module(t, "DriveX", "RobotArmRight"), "ActualPosition", 0.4);
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => ((Vector)t.Module("RobotArmRight").GetValue("EjectPosition")).QuantityX.ValueSI == 0.4));
                Assert.Equal(0.325, ((Vector)t.Module("RobotArmLeft").GetValue("EjectPosition")).QuantityX.ValueSI, 6);
            }
        }

        [Fact]
        public void TheReferenceToolStoresTheRightArmsReferenceAndOpensTheLaterTasks()
        {
            using (var t = Robot())
            {
                var list = Installation(t);
                // Until a reference point exists, the park-station task is disabled with
                // MessageReferencePointNotDefined as its reason.
                Assert.False(Task(list, TerminalResources.Task_TeachParkstation).IsExecutable);
                Assert.Equal(ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined), Task(list, TerminalResources.Task_TeachParkstation).NotExecutableInfo);
                list.SelectedTask = Task(list, TerminalResources.Task_ReferenceToolDualHead);
                list.DoTask();
                // Both arms' workflows have started: the right arm's (its X axis reset first) above the left arm's.
                var reset = Assert.IsType<ResetXAxisScreenModel>(t.Screen);
                Assert.True(reset.RobotArmModel.IsRightArm);
                Assert.True(t.WaitFor(() => !t.Controller.MachineState.IsActivityExecution)); // the left page teaches
                t.Press(Keys.B);
                // Each arm pushed by hand to the reference point (the right one from its home at X 0), saved, its last page.
                foreach (var arm in new[] { "RobotArmRight", "RobotArmLeft" })
                {
                    Assert.True(t.WaitFor(() => t.Screen is ReferenceToolScreenModel && t.Screen.DefaultUserAction == ((ReferenceToolScreenModel)t.Screen).SaveTeachPointUserAction));
                    // The right arm is pushed to -0.4 and the left to 0.03. The left arm's page
                    // takes one more B than the right's before the instruction page appears.
                    Set(t, Module(t, "DriveX", arm), "ActualPosition", arm == "RobotArmRight" ? -0.4 : 0.03);
                    t.Press(Keys.B);
                    if (arm == "RobotArmLeft") t.Press(Keys.B);
                    // The type is compared exactly, so a screen derived from
                    // InstructionScreenModelBase does not count as the end of an arm's pages.
                    Assert.True(t.WaitFor(() => t.Screen.GetType() == typeof(InstructionScreenModelBase)));
                    if (arm == "RobotArmRight")
                    {
                        // The right reference is the right head's position there; from then on its X counts from the left reference.
                        Assert.Equal(-0.4, ((Vector)t.Module("IOInterface").GetValue("TeachingReferenceRightArm")).X, 6);
                        Assert.Equal(0.02, (double)Module(t, "DriveX", "RobotArmRight").GetValue("ActualPosition"), 6);
                    }
                    t.Press(Keys.B);
                }
                // The left arm's 0.03 becomes the common teaching reference.
                Assert.Equal(0.03, ((Vector)t.Module("IOInterface").GetValue("TeachingReference")).X, 6);
                Assert.True(t.WaitFor(() => t.Screen == list));
                // Once the reference is stored, the park-station task turns executable.
                Assert.True(t.WaitFor(() => Task(list, TerminalResources.Task_TeachParkstation).IsExecutable));
            }
        }

        [Fact]
        public void TwoRsiArmsTeachTheExchangePositionWithTheChosenArmAndNoParkStation()
        {
            using (var t = Robot(true))
            {
                var list = Installation(t);
                // With two RSI arms the park-station task is not listed at all.
                Assert.DoesNotContain(TerminalResources.Task_TeachParkstation, list.TaskList.Select(item => item.LocalizedText));
                list.SelectedTask = Task(list, TerminalResources.Task_TeachExchangePosition);
                list.DoTask();
                // Unlike the RTC and RSI pair, where the task starts without asking, two RSI arms
                // make the exchange-position task ask for an arm first.
                ChooseRightArm(t);
                Assert.True(t.WaitFor(() => t.Screen is TeachRobotPositionScreenModel));
                Assert.True(((TeachRobotPositionScreenModel)t.Screen).RobotArmModel.IsRightArm);
            }
        }
    }
}
