using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using Xunit;

namespace TerminalDesktop.Tests
{
    /// <summary>Tray configuration and teaching, on the stand-in's robot, as a service engineer.</summary>
    public class TrayAndTeachingTests
    {
        private static TerminalHarness Robot(string configuration = "PalMachine.config")
        {
            var t = new TerminalHarness(configuration);
            t.Controller.UserRole = AccessLevels.Service | AccessLevels.Administrator;
            return t;
        }

        private static TraysystemWizardScreenModel OpenTraySystemWizard(TerminalHarness t)
        {
            t.Menu(TerminalResources.MenuItem_Service, TerminalResources.MenuItem_SetupTraysystem);
            var wizard = Assert.IsType<TraysystemWizardScreenModel>(t.Screen);
            wizard.SelectedRackDescriptionIndex = wizard.RackDescriptionList.ToList().FindIndex(d => d.Name == "RackDescription");
            wizard.SelectedRackOrWellplateTypeIndex = wizard.RackTypeList.ToList().FindIndex(r => r.Name == "VT15");
            return wizard;
        }

        private static IMachineObjectData[] Holders(TerminalHarness t)
        {
            return t.Service<IMachineDataService>().GetMachineObjects(MachineObjectReference.FromDescription("TrayHolderRectangleDescription")).ToArray();
        }

        /// <summary>The racks in the slots of the holder that the wizard made (the robot's own holder is TrayHolder).</summary>
        private static List<IMachineObjectData> CreatedRacks(TerminalHarness t)
        {
            var holder = Holders(t).Single(h => h.Name != "TrayHolder");
            return holder.Children.SelectMany(slot => t.Service<IMachineDataService>().GetMachineObject(slot).Children)
                .Select(r => t.Service<IMachineDataService>().GetMachineObject(r)).ToList();
        }

        [Fact]
        public void TheTraySystemWizardCreatesAHolderWithThreeRacksOfTheChosenTypes()
        {
            using (var t = Robot())
            {
                var wizard = OpenTraySystemWizard(t);
                wizard.SelectedVialTypeIndex = wizard.VialTypeList.ToList().FindIndex(v => v.Name == "Vial2mL");
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => t.Screen is MainScreenModel));
                var racks = CreatedRacks(t);
                Assert.Equal(3, racks.Count);
                Assert.All(racks, r => Assert.Equal("VT15", ((MachineObjectReference)r.GetValue("RackType")).ObjectName));
                Assert.All(racks, r => Assert.Equal("Vial2mL", ((MachineObjectReference)r.GetValue("RackItemType")).ObjectName));
                Assert.All(racks, r => Assert.Equal(15, r.GetValue<int>("PositionCount")));
            }
        }

        [Fact]
        public void TheWizardsDefaultTrayIsCreatedWithTheTypesItOffers()
        {
            using (var t = Robot())
            {
                t.Menu(TerminalResources.MenuItem_Service, TerminalResources.MenuItem_SetupTraysystem);
                var wizard = Assert.IsType<TraysystemWizardScreenModel>(t.Screen);
                Assert.Equal("BRUNMRRackDescription", wizard.RackDescriptionList.First().Name);
                Assert.Equal(3, wizard.NumberOfRacks);
                wizard.SelectedVialTypeIndex = wizard.VialTypeList.ToList().FindIndex(v => v.Name == "Vial20mL");
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => t.Screen is MainScreenModel));
                var racks = CreatedRacks(t);
                Assert.Equal(3, racks.Count);
                Assert.All(racks, r => Assert.Equal("BRUNMRRackDescription", r.DescriptionName));
                Assert.All(racks, r => Assert.Equal("VT15", ((MachineObjectReference)r.GetValue("RackType")).ObjectName));
                Assert.All(racks, r => Assert.Equal("Vial20mL", ((MachineObjectReference)r.GetValue("RackItemType")).ObjectName));
            }
        }

        [Fact]
        public void TeachingATrayStoresWhereTheArmIsAndCheckingMovesThereAgain()
        {
            using (var t = Robot())
            {
                t.OpenModule("Tray1");
                t.Menu(TerminalResources.MenuItem_TeachModule);
                Assert.True(t.WaitFor(() => t.Screen is ModuleTeachScreenModel && t.Screen.DefaultUserAction != null && t.Screen.DefaultUserAction.IsExecutable));
                Vector head = t.Service<IMachineExecutionService>().GetToolPosition(t.Module("RobotArmLeft").GetReference());
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => t.Module("Tray1").GetTeachPoints(RobotResources.Left).Single().EpsilonEquals(head)));
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => t.Screen is InstructionScreenModelBase));
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => t.Controller.CurrentWorkflow == null));
            }
        }

        [Fact]
        public void TrayRules_TheWizardNeedsAVialTypeAndAnotherRackTypeRecountsTheTray()
        {
            using (var t = Robot())
            {
                // Without a vial type the holder is not created (an error dialog says so) and nothing stays behind.
                OpenTraySystemWizard(t);
                t.AnswerDialogs(Keys.Return);
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => t.Screen.DefaultUserAction.IsExecutable));
                Assert.IsType<TraysystemWizardScreenModel>(t.Screen);
                Assert.Single(Holders(t));

                // Change tray: a tray of another rack type takes that type's positions and loses its three-point teaching.
                t.Press(Keys.Escape);
                var tray = Assert.IsType<ChangeTrayScreenModel>(t.OpenModule("Tray1"));
                tray.SelectedItem = tray.MachineObject.GetParameter("RackType");
                tray.SaveChangedParameter("RackType", t.Module("VT15").GetReference());
                Assert.Equal(15, t.Module("Tray1").GetValue<int>("PositionCount"));
                Assert.False(t.Module("Tray1").GetValue<bool>("IsThreePointTaught"));
            }
        }

        [Fact]
        public void TrayRules_TheMagnetPlateOfTheStackDrawersTogglesBetweenBothSides()
        {
            using (var t = Robot())
            {
                var stack = t.OpenModule("Cooler");
                var toggle = stack.UserActions.OfType<SetStackMagnetPlateLocationUserAction>().Single();
                Assert.Equal(TerminalResources.MenuItem_SetStackMagnetPlateLocationToLeft, toggle.Text);
                t.Controller.ExecuteUserAction(toggle);
                Assert.Equal(new[] { 1, 1 }, new[] { "Drawer1", "Drawer2" }.Select(d => t.Module(d).GetValue<int>("MagnetPlateLocation")));
                Assert.Equal(TerminalResources.MenuItem_SetStackMagnetPlateLocationToRight, toggle.Text);
                t.Controller.ExecuteUserAction(toggle);
                Assert.Equal(0, t.Module("Drawer1").GetValue<int>("MagnetPlateLocation"));
            }
        }

        [Fact]
        public void TeachingRules_RoleUnconfiguredRackAndStandbyBounds()
        {
            using (var t = Robot())
            {
                var tray = t.OpenModule("Tray2");
                // Teaching is a service task: an administrator sees the entry but cannot run it.
                t.Controller.UserRole = AccessLevels.Administrator;
                Assert.False(new TeachModuleUserAction(tray, new string[0]).IsExecutable);
                t.Controller.UserRole = AccessLevels.Service;

                // A rack without a rack type is not taught: the error dialog, no workflow.
                tray.SelectedItem = tray.MachineObject.GetParameter("RackType");
                tray.SaveChangedParameter("RackType", null);
                t.AnswerDialogs(Keys.Return);
                t.Menu(TerminalResources.MenuItem_TeachModule);
                Assert.Null(t.Controller.CurrentWorkflow);
                Assert.Same(tray, t.Screen);

                // The standby position must lie within the X and Y limits of the arm.
                t.Press(Keys.Escape);
                t.OpenModule("RobotArmLeft");
                t.Menu(TerminalResources.MenuItem_TeachStandbyPosition);
                var standby = Assert.IsType<TeachStandbyPositionScreenModel>(t.Screen);
                t.AnswerDialogs(Keys.Return);
                standby.TeachPoint = new Vector(10, 0.2, 0, "m");
                Assert.False(standby.SaveChangedTeachPoint());
                standby.TeachPoint = new Vector(0.1, 0.2, 0.05, "m");
                Assert.True(standby.SaveChangedTeachPoint());
                Assert.True(new Vector(0.1, 0.2, 0, "m").EpsilonEquals(t.Module("RobotArmLeft").GetValue<Vector>("HomePosition")));
            }
        }

        /// <summary>Turns and presses the wheel on the list the screen shows; returns the list.</summary>
        private static FormattedListView Wheel(TerminalHarness t, params Keys[] keys)
        {
            var list = Controls<FormattedListView>(t.Window).Single(l => l.Visible);
            foreach (var key in keys)
            {
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { new KeyEventArgs(key) });
            }
            return list;
        }

        [Fact]
        public void TheCollisionAvoidanceWizardStoresEachBoundaryTurnedWithTheWheel()
        {
            using (var t = Robot())
            {
                t.OpenModule("CollisionAvoidance");
                t.Menu(TerminalResources.MenuItem_ConfigureCollisionAvoidanceSystem);
                Assert.IsType<ConfigureCollisionAvoidanceSystemScreenModel>(t.Screen);
                // The wheel on the wizard's list: edit LeftBoundary one step up, then RightBoundary one step down.
                Wheel(t, Keys.Return, Keys.Up, Keys.Return, Keys.Down, Keys.Return, Keys.Down, Keys.Return);
                Assert.Equal(0.001, t.Module("CollisionAvoidance").GetValue<double>("LeftBoundary"), 6);
                Assert.Equal(0.649, t.Module("CollisionAvoidance").GetValue<double>("RightBoundary"), 6);
            }
        }

        [Fact]
        public void ABoundaryTheRobotRefusesToStoreKeepsItsStoredValueOnTheCollisionAvoidanceWizard()
        {
            using (var t = Robot())
            {
                t.OpenModule("CollisionAvoidance");
                t.Menu(TerminalResources.MenuItem_ConfigureCollisionAvoidanceSystem);
                var wizard = Assert.IsType<ConfigureCollisionAvoidanceSystemScreenModel>(t.Screen);
                // The robot's object renamed and a new one given its name: the robot refuses to store the boundary.
                var data = t.Service<IMachineDataService>();
                var stored = t.Module("CollisionAvoidance");
                data.SaveMachineObject(new MachineObjectData(stored.MachineObjectDescription, stored.ObjectId, "CollisionAvoidance2", null, stored.Children, stored.Parent));
                data.CreateMachineObject(MachineObjectReference.FromObject(stored.DescriptionName, "CollisionAvoidance"));
                t.AnswerDialogs(Keys.Return);
                var list = Wheel(t, Keys.Return, Keys.Up, Keys.Return);
                // The wizard holds and shows the stored boundary again.
                Assert.Equal(0.0, (double)wizard.Parameters.Single(p => p.Name == "LeftBoundary").Value, 6);
                Assert.Equal(0.0, ((NumericListViewItem)list.Items.First()).Value, 6);
            }
        }

        [Fact]
        public void TheStandbyPositionPageShowsTheTeachPointsZ()
        {
            using (var t = Robot())
            {
                t.OpenModule("RobotArmLeft");
                t.Menu(TerminalResources.MenuItem_TeachStandbyPosition);
                var standby = Assert.IsType<TeachStandbyPositionScreenModel>(t.Screen);
                standby.TeachPoint = new Vector(0.1, 0.2, 0.05, "m");
                var rows = Controls<FormattedListView>(t.Window).Single(l => l.Visible).Items.Cast<NumericListViewItem>().ToArray();
                Assert.True(t.WaitFor(() => System.Math.Abs(rows[0].Value - standby.TeachPoint.X) < 1e-9));
                Assert.NotEqual(0, standby.TeachPoint.Z);
                Assert.Equal(standby.TeachPoint.Z, rows[2].Value, 9);
            }
        }

        [Fact]
        public void TeachingATrayStartsOnARobotWithAChangeStationOfTwoSlots()
        {
            // Beside the park station, a change station with two change slots.
            string configuration = TerminalHarness.ConfigurationVariant(root =>
            {
                XNamespace ns = root.Name.Namespace;
                Func<string, string, XElement> part = (description, name) => new XElement(ns + "MachineObject",
                    new XAttribute("descriptionName", description), new XAttribute("objectId", Guid.NewGuid()), new XAttribute("name", name));
                XElement station = part("ChangeStationDescription", "ChangeStation");
                station.Add(part("ChangeSlotDescription", "ChangeSlot1"), part("ChangeSlotDescription", "ChangeSlot2"));
                root.Descendants(ns + "MachineObject").First(o => (string)o.Attribute("name") == "ParkStation").AddAfterSelf(station);
            });
            using (var t = Robot(configuration))
            {
                t.OpenModule("Tray1");
                t.Menu(TerminalResources.MenuItem_TeachModule);
                Assert.True(t.WaitFor(() => (t.Screen as ModuleTeachScreenModel)?.TeachState == TeachScreenModelBase.TeachingState.InRobotArmTeaching));
            }
        }

        [Fact]
        public void CheckingTeachingSkipsAnUntaughtFirstPointAndChecksTheTaughtOnes()
        {
            // The tray holder's first point (left arm) untaught: the check starts on its second point.
            string configuration = TrayHolderPointsAt("0", 1);
            using (var t = Robot(configuration))
            {
                t.OpenModule("TrayHolder");
                t.Menu(TerminalResources.MenuItem_CheckTeaching);
                var check = (CheckModuleScreenModel)null;
                Assert.True(t.WaitFor(() => (check = t.Screen as CheckModuleScreenModel) != null));
                Assert.Equal(TeachPoints.SecondTeachPoint, check.SelectedTeachPoint);
                Assert.Equal(0.3, check.TeachPoint.X, 6);
            }
        }

        [Fact]
        public void ACheckRefusedForPointsTooCloseToZeroLeavesTheRobotOutOfMaintenanceMode()
        {
            // The tray holder's points (left arm) all within 1 mm of zero: taught, but with no point the check takes.
            string configuration = TrayHolderPointsAt("0.5", int.MaxValue);
            using (var t = Robot(configuration))
            {
                t.OpenModule("TrayHolder");
                t.AnswerDialogs(Keys.Return);
                t.Menu(TerminalResources.MenuItem_CheckTeaching);
                Assert.True(t.WaitFor(() => t.Controller.CurrentWorkflow == null && t.Screen is ModuleScreenModel));
                Assert.True(t.Service<IMachineControlService>().CanLockResource(Guid.NewGuid(), RobotResources.Maintenance));
            }
        }

        // A robot whose tray holder has its first `count` teach points (the left arm's first) at x, 0, 0.
        private static string TrayHolderPointsAt(string x, int count) => TerminalHarness.ConfigurationVariant(root =>
        {
            XElement holder = root.Descendants(root.Name.Namespace + "MachineObject").First(o => (string)o.Attribute("name") == "TrayHolder");
            foreach (XElement point in holder.Element(root.Name.Namespace + "TeachPoints").Elements().Take(count))
            {
                point.SetAttributeValue("x", x);
                point.SetAttributeValue("y", "0");
                point.SetAttributeValue("z", "0");
            }
        });

        private static IEnumerable<T> Controls<T>(Control parent) where T : Control
            => parent.Controls.Cast<Control>().SelectMany(c => (c is T ? new[] { (T)c } : new T[0]).Concat(Controls<T>(c)));
    }
}
