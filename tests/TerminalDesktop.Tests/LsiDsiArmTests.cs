using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using Xunit;

namespace TerminalDesktop.Tests
{
    /// <summary>The main screen, teaching, calibration, tools and installation with an LSI arm (X, Y, Z, plunger W) or DSI gantry (X, Y, Z, needle drive V): the stand-in's robot with its
    /// arm of that type, the syringe on an adapter (LSI: liquid, DSI: the dilutor's) of its AdapterControl, no park station.</summary>
    public class LsiDsiArmTests
    {
        private static TerminalHarness Robot(bool lsi, AccessLevels role = AccessLevels.Service | AccessLevels.Administrator)
        {
            return new TerminalHarness(TerminalHarness.ConfigurationVariant(root =>
            {
                XNamespace ns = root.Name.Namespace;
                XElement objects = root.Element(ns + "MachineObjects"), arm = objects.Elements().Single(o => (string)o.Attribute("name") == "RobotArmLeft");
                objects.Elements().Single(o => (string)o.Attribute("name") == "ParkStation").Remove();
                arm.SetAttributeValue("descriptionName", lsi ? "RobotArmLsiDescription" : "RobotArmDsiGantryDescription");
                foreach (XElement part in arm.Elements(ns + "MachineObject").ToList())
                {
                    string name = (string)part.Attribute("name");
                    if (name == (lsi ? "DriveV" : "DriveW")) part.Remove();
                    else if (name == "ToolControl") { part.SetAttributeValue("name", "AdapterControl"); part.Element(ns + "Parameters").RemoveNodes(); }
                    if (name == "ToolControl" || !lsi || name == "DriveZ" || name == "DriveW")
                        part.SetAttributeValue("descriptionName", name == "ToolControl" ? "AdapterControlDescription" : name + (lsi ? "LsiRsi" : name == "DriveV" ? "DsiGantry" : "Gantry") + "Description");
                }
                XElement adapter = arm.Descendants(ns + "MachineObject").Single(o => (string)o.Attribute("name") == "LS1");
                adapter.SetAttributeValue("descriptionName", lsi ? "AdapterLiquidD8_57Description" : "AdapterDilutor_93Description");
                adapter.SetAttributeValue("name", lsi ? "LA1" : "DA1");
                string[] kept = { "Location", "DisplayLocation", "Length", "NeedleLength", "Gauge", lsi ? "SyringeType" : "Gauge" };
                adapter.Element(ns + "Parameters").Elements().Where(p => !kept.Contains((string)p.Attribute("name"))).Remove();
            })) { Controller = { UserRole = role } };
        }

        private static void Save(TerminalHarness t, string module, string parameter, object value)
        {
            var update = t.Module(module).CreateUpdateObject();
            update.SetValue(parameter, value);
            t.Service<IMachineDataService>().SaveMachineObject(update);
        }

        private static InstallationScreenModelBase Installation(TerminalHarness t, string task = null)
        {
            if (!(t.Screen is InstallationScreenModelBase)) t.Menu(TerminalResources.MenuItem_Service, TerminalResources.MenuItem_Installation);
            var list = (InstallationScreenModelBase)t.Screen;
            list.SelectedTask = list.TaskList.FirstOrDefault(item => item.LocalizedText == task);
            if (task != null) list.DoTask();
            t.Pump();
            return list;
        }

        private static bool Shows(TerminalHarness t, string action) => t.WaitFor(() => t.Screen.DefaultUserAction?.Text == action && t.Screen.DefaultUserAction.IsExecutable);
        private static double Z(TerminalHarness t) => t.Service<IMachineExecutionService>().GetPosition(t.Module("RobotArmLeft").GetReference(), RobotAxis.Z, RobotPart.Tool).ValueSI;

        [Fact]
        public void TheMainScreenInstallationAndDriveCalibrationAreThoseOfTheArmType()
        {
            foreach (bool lsi in new[] { true, false })
            {
                using (var t = Robot(lsi))
                {
                    Assert.Equal(lsi ? "LSI" : "DSI", t.Screen.StatusText);
                    Assert.IsType(lsi ? typeof(InstallationScreenModelLsi) : typeof(InstallationScreenModelDsi), Installation(t));
                    Save(t, lsi ? "DriveW" : "DriveV", "IsHomed", false);
                    Installation(t, TerminalResources.Task_CalibrateDrives);
                    t.Press(Keys.B);
                    Assert.True(t.WaitFor(() => t.Screen is InstructionScreenModelBase));
                    Assert.All(new[] { "DriveX", "DriveY", "DriveZ" }, d => Assert.True(t.Module(d).GetValue<bool>("IsCalibrated")));
                    Assert.True(t.Module(lsi ? "DriveW" : "DriveV").GetValue<bool>("IsHomed"));
                    t.Press(Keys.B);
                    Assert.True(t.WaitFor(() => t.Screen is InstallationScreenModelBase) && Installation(t).TaskList.First(task => task.LocalizedText == TerminalResources.Task_CalibrateDrives).IsClosed);
                }
            }
        }

        [Fact]
        public void OnAnLsiArmModulesAreTaughtWithTheSyringeOnItsAdapterAndTheNeedleGoesDownByTheDepthAndBackUpIfTheRackHasAVialType()
        {
            using (var t = Robot(true))
            {
                Installation(t, TerminalResources.Task_TeachModules);
                Assert.True(t.WaitFor(() => t.Screen is ModuleTeachScreenModel && t.Screen.DefaultUserAction != null && t.Screen.DefaultUserAction.IsExecutable));
                string module = ((ModuleTeachScreenModel)t.Screen).TeachModule.Name;
                t.Press(Keys.B);
                Assert.True(Shows(t, TerminalResources.MenuItem_NextStep));
                Assert.NotEmpty(t.Module(module).GetTeachPoints(RobotResources.Left));
                t.Controller.AbortWorkflow();

                t.OpenModule("Tray1");
                t.Menu(TerminalResources.MenuItem_CheckNeedlePenetration);
                var check = (CheckNeedlePenetrationScreenModel)t.Screen;
                t.Press(Keys.B);
                Assert.True(Shows(t, TerminalResources.MenuItem_NextStep));
                double top = Z(t);
                check.StartEditingPosition();
                check.PenetrationDepth = new Quantity(1.5, "mm");
                check.CheckNeedlePenetration();
                Assert.True(t.WaitFor(() => Z(t) != top));
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => t.Screen is InstructionScreenModelBase));
                // Back up by the depth, then out of the rack to the arm's safe retract height.
                Assert.True(t.WaitFor(() => System.Math.Abs(Z(t) - t.Module("RobotArmLeft").GetValue<double>("SafeRetrHeight")) < 1e-6));

                // A rack without vial type is not checked: the message, no workflow.
                t.Controller.AbortWorkflow();
                Save(t, "Tray1", "RackItemType", null);
                var tray = t.OpenModule("Tray1");
                t.AnswerDialogs(Keys.Return);
                t.Menu(TerminalResources.MenuItem_CheckNeedlePenetration);
                Assert.True(t.Controller.CurrentWorkflow == null && t.Screen == tray);
            }
        }

        [Fact]
        public void ChangingTheSyringeOfAnLsiArmMovesToTheEjectPositionAndTakesTheSyringeData()
        {
            using (var t = Robot(true))
            {
                t.Press(Keys.B, Keys.B);
                Assert.True(Shows(t, TerminalResources.MenuItem_NextStep));
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => t.Screen is SetToolParameterScreenModel));
                ((SetToolParameterScreenModel)t.Screen).SaveChangedParameter("NeedleGuideType", 2);
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => t.Controller.CurrentWorkflow == null));
                Assert.Equal(2, t.Module("LA1").GetValue<int>("NeedleGuideType"));
            }
        }

        [Fact]
        public void OnADsiArmTheDilutorSyringeIsChangedInTheInstallationAtTheTaughtExchangePositionAndTheNeedleDriveHomed()
        {
            using (var t = Robot(false))
            {
                // The dilutor's adapter is no syringe (not changed from the main screen or the adapter) and has no needle to change.
                Assert.False(t.Screen.DefaultUserAction.IsAvailable);
                Assert.Empty(t.OpenModule("DA1").UserActions.Where(a => a.IsAvailable).Select(a => a.Text).Intersect(new[] { TerminalResources.MenuItem_ChangeSyringe, TerminalResources.MenuItem_ChangeNeedle }));
                t.Press(Keys.Escape);
                Installation(t, TerminalResources.Task_TeachExchangePosition);
                Assert.True(t.WaitFor(() => t.Screen.DefaultUserAction != null && t.Screen.DefaultUserAction.IsExecutable));
                t.Press(Keys.B, Keys.B);
                Assert.True(t.WaitFor(() => t.Controller.CurrentWorkflow == null) && ((Vector)t.Module("RobotArmLeft").GetValue("EjectPosition")).X == 0);
                // At the exchange position (the arm's model reloads at most every 5 s: now) the change skips Move; Next homes V.
                ((BulkyProxy)t.Controller.DefaultRobotArmModel).IsDirty = true;
                Save(t, "DriveV", "IsHomed", false);
                Installation(t, TerminalResources.Task_ChangeSyringe);
                Assert.True(Shows(t, TerminalResources.MenuItem_NextStep));
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => t.Screen is SetToolParameterScreenModel));
                Assert.True(t.Module("DriveV").GetValue<bool>("IsHomed"));
            }
        }

        [Fact]
        public void OnlyAServiceEngineerSetsAFittedAdapterAnotherReplacesItAndResetsTheTeachingTheSameKeepsBoth()
        {
            using (var t = Robot(true, AccessLevels.Administrator))
            {
                Assert.DoesNotContain(TerminalResources.MenuItem_SetSyringeAdapter, t.OpenModule("AdapterControl").UserActions.Where(a => a.IsAvailable).Select(a => a.Text));
                t.Press(Keys.Escape);
                Assert.DoesNotContain(TerminalResources.Task_SetSyringeAdapter, Installation(t).TaskList.Where(task => task.IsAvailable).Select(task => task.LocalizedText));
                t.Controller.UserRole = AccessLevels.Service;
                foreach (string chosen in new[] { "AdapterLiquidD8_57Description", "AdapterLiquidD8_65Description" })
                {
                    var fitted = t.Module("AdapterControl").Children.Single();
                    t.OpenModule("AdapterControl");
                    t.Menu(TerminalResources.MenuItem_SetSyringeAdapter);
                    var adapters = (ConfigureAdapterControlScreenModel)t.Screen;
                    Assert.Equal(fitted.DescriptionName, adapters.SelectedAdapterDescription.Name);
                    adapters.SelectedAdapterDescription = adapters.AdapterDescriptions.Single(d => d.Name == chosen);
                    t.Press(Keys.B);
                    Assert.Equal(chosen == fitted.DescriptionName, t.Module("AdapterControl").Children.Single().ObjectId == fitted.ObjectId);
                    Assert.Equal(chosen, t.Module("AdapterControl").Children.Single().DescriptionName);
                    Assert.Equal(chosen == fitted.DescriptionName, t.Module("Tray1").GetTeachPoints(RobotResources.Left).Any());
                }
            }
        }

        [Fact]
        public void WithNoAdapterSelectedNextKeepsTheFittedAdapterAndClosesTheWorkflow()
        {
            using (var t = Robot(true))
            {
                var fitted = t.Module("AdapterControl").Children.Single();
                t.OpenModule("AdapterControl");
                t.Menu(TerminalResources.MenuItem_SetSyringeAdapter);
                // As when the fitted adapter is not among those offered or they could not be read.
                ((ConfigureAdapterControlScreenModel)t.Screen).SelectedAdapterDescription = null;
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => t.Controller.CurrentWorkflow == null));
                Assert.Equal(fitted.ObjectId, t.Module("AdapterControl").Children.Single().ObjectId);
            }
        }
    }
}
