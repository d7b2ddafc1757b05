using System;
using System.Collections.Generic;
using System.IO;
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
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.Simulation;
using Telbezo.Palplus.Resources;
using Xunit;

namespace TerminalDesktop.Tests
{
    /// <summary>Calibration and homing, the installation task list, device configuration and downgrade, on the stand-in's robot.</summary>
    public class MaintenanceTests
    {
        private static TerminalHarness Robot()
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

        /// <summary>Runs the page's mount or unmount; while its failure is reported the operator cancels, then confirms.
        /// Returns whether the robot was armed (put in setup mode) after the cancel, until the workflow closed.</summary>
        private static bool ArmedAfterCancellingTheReportedFailure(TerminalHarness t)
        {
            var page = (MountUnmountToolScreenModel)t.Screen;
            var control = t.Service<IMachineControlService>();
            bool armed = false;
            EventHandler<StateDescriptionEventArgs> modeChanged = (sender, e) => armed |= !e.StateDescription.IsActivityExecution;
            using (var cancel = new Timer { Interval = 50 })
            {
                cancel.Tick += (sender, e) =>
                {
                    if (System.Windows.Forms.Application.OpenForms.OfType<MessageDialog>().Any(f => f.Visible))
                    {
                        cancel.Stop();
                        page.HandleCancelEditingRequested();
                        control.OperationModeChanged += modeChanged;
                        t.AnswerDialogs(Keys.Return);
                    }
                };
                cancel.Start();
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => t.Controller.CurrentWorkflow == null));
            }
            control.OperationModeChanged -= modeChanged;
            return armed;
        }

        [Fact]
        public void CalibratingTheDrivesStoresTheMeasuredPlungerPositions()
        {
            using (var t = Robot())
            {
                t.OpenModule("RobotArmLeft");
                t.Menu(TerminalResources.MenuItem_CalibrateDrives);
                // An RTC arm with a tool: axes, coupling, plunger, unmount, coupling, plunger, mount, done.
                Assert.Equal(string.Format(TerminalResources.Title_WorkflowPage, 1, 8), Assert.IsType<CalibrateAxesScreenModel>(t.Screen).Title);
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => t.Screen is MountUnmountToolScreenModel && t.Screen.DefaultUserAction.IsExecutable));
                t.Press(Keys.B);
                // The mount page (7 of 8) follows the coupling and plunger pages that run by themselves without the tool.
                Assert.True(t.WaitFor(() => !ToolMounted(t) && (t.Screen as MountUnmountToolScreenModel)?.Title == string.Format(TerminalResources.Title_WorkflowPage, 7, 8) && t.Screen.DefaultUserAction.IsExecutable));
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => ToolMounted(t) && t.Screen.GetType() == typeof(InstructionScreenModelBase)));
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => t.Controller.CurrentWorkflow == null));
                var drive = t.Module("DriveW");
                Assert.Equal(0.0012, (double)drive.GetParameter("EncoderIndexPositionMounted").Value, 6);
                Assert.Equal(0.0012, (double)drive.GetParameter("EncoderIndexPositionUnmounted").Value, 6);
                Assert.Equal(0.0005, (double)drive.GetParameter("ReferencePositionMounted").Value, 6);
            }
        }

        [Fact]
        public void CancellingWhileAFailedMountIsReportedLeavesTheRobotDisarmed()
        {
            using (var t = Robot())
            {
                t.OpenModule("RobotArmLeft");
                t.Menu(TerminalResources.MenuItem_CalibrateDrives);
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => t.Screen is MountUnmountToolScreenModel && t.Screen.DefaultUserAction.IsExecutable));
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => !ToolMounted(t) && (t.Screen as MountUnmountToolScreenModel)?.Title == string.Format(TerminalResources.Title_WorkflowPage, 7, 8) && t.Screen.DefaultUserAction.IsExecutable));
                // The operator no longer holds the tool, so the robot fails to mount it.
                t.Service<IMachineDataService>().DeleteMachineObject(t.Module("LS1").GetReference());
                Assert.False(ArmedAfterCancellingTheReportedFailure(t));
            }
        }

        [Fact]
        public void CancellingWhileAFailedUnmountIsReportedLeavesTheRobotDisarmed()
        {
            using (var t = Robot())
            {
                t.OpenModule("RobotArmLeft");
                t.Menu("Release Tool Manually");
                Assert.True(t.WaitFor(() => t.Screen is MountUnmountToolScreenModel && t.Screen.DefaultUserAction.IsExecutable));
                // The tool is gone from the arm, so the robot fails to unmount it.
                t.Service<IMachineDataService>().DeleteMachineObject(t.Module("LS1").GetReference());
                Assert.False(ArmedAfterCancellingTheReportedFailure(t));
            }
        }

        [Fact]
        public void AFailedLiftToTheRetractionHeightIsReportedAndClosesTheWorkflowWithoutArmingTheRobot()
        {
            // The arm stands at 50 mm, below its minimum retraction height (200 mm), so the page lifts it first.
            string low = TerminalHarness.ConfigurationVariant(root => root.Descendants(root.Name.Namespace + "MachineObject").First(o => (string)o.Attribute("name") == "DriveZ")
                .Descendants(root.Name.Namespace + "DoubleParameter").Single(p => (string)p.Attribute("name") == "ActualPosition").SetAttributeValue("value", 0.05));
            using (var t = new TerminalHarness(low))
            {
                t.Controller.UserRole = AccessLevels.Administrator;
                t.OpenModule("RobotArmLeft");
                var simulation = (SimulatedMachineServices)t.Service<IMachineExecutionService>();
                simulation.ActivityExecutionSimulationDelayTime = TimeSpan.FromSeconds(2);
                var shown = new List<string>();
                using (t.RecordDialogs(shown))
                {
                    t.Menu("Release Tool Manually");
                    Assert.True(t.WaitFor(() => !t.Service<IMachineControlService>().GetStateDescription().IsMachineIdle));
                    // The robot aborts the lift.
                    t.Controller.GetAppropriateExecutor(t.Controller.DefaultRobotArmModel).ActivitySession.RequestAbort();
                    simulation.ActivityExecutionSimulationDelayTime = null;
                    Assert.True(t.WaitFor(() => t.Controller.CurrentWorkflow == null));
                }
                Assert.Contains(ModelTranslations.FormatMessage(MessagesKeys.ActivityExecution_General), shown);
            }
        }

        [Fact]
        public void CalibratingAToolSetsItsNeedleGuideAndStoresTheOffsetFromTheReferencePoint()
        {
            using (var t = Robot())
            {
                t.OpenModule("LS3");
                t.Menu(TerminalResources.MenuItem_CalibrateTool);
                Assert.IsType<ChangeToolScreenModel>(t.Screen);
                t.Press(Keys.B);
                var parameters = (SetToolParameterScreenModel)null;
                Assert.True(t.WaitFor(() => (parameters = t.Screen as SetToolParameterScreenModel) != null));
                // The needle guide type is one of the robot's options (the view lists them); FoilCutter is chosen.
                Assert.Equal(8, parameters.NeedleGuideTypeParameter.ParameterDescription.EnumValues.Count);
                parameters.SaveChangedParameter("NeedleGuideType", 3);
                Assert.Equal(3, (int)t.Module("LS3").GetParameter("NeedleGuideType").Value);
                t.Press(Keys.B);
                var calibrate = (CalibrateToolScreenModel)null;
                Assert.True(t.WaitFor(() => (calibrate = t.Screen as CalibrateToolScreenModel) != null && calibrate.TeachState == TeachScreenModelBase.TeachingState.InRobotArmTeaching));
                // Saved far from the reference point (20, 20, 0 mm): out of tolerance, nothing stored.
                t.AnswerDialogs(Keys.Return);
                t.Press(Keys.B);
                Assert.Equal(TeachScreenModelBase.TeachingState.InRobotArmTeaching, calibrate.TeachState);
                // The operator brings the tool tip to the reference point by hand.
                var execution = t.Service<IMachineExecutionService>();
                var arm = t.Controller.DefaultRobotArmModel.GetRobotArm().GetReference();
                execution.MoveToPosition(t.Controller.ClientId, arm, RobotAxis.X, RobotPart.Mounted_Tool, new Quantity(21, "mm"), true);
                execution.MoveToPosition(t.Controller.ClientId, arm, RobotAxis.Y, RobotPart.Mounted_Tool, new Quantity(19.5, "mm"), true);
                execution.MoveToPosition(t.Controller.ClientId, arm, RobotAxis.Z, RobotPart.Mounted_Tool, new Quantity(0.3, "mm"), true);
                t.Press(Keys.B);
                Assert.True(t.WaitFor(() => calibrate.TeachState == TeachScreenModelBase.TeachingState.Finished));
                var offset = (Vector)t.Module("LS3").GetParameter("CalibrationLeftHead").Value;
                Assert.Equal(-0.001, offset.X, 6);
                Assert.Equal(0.0005, offset.Y, 6);
                Assert.Equal(-0.0003, offset.Z, 6);
                t.Press(Keys.B, Keys.B);
                Assert.True(t.WaitFor(() => t.Controller.CurrentWorkflow == null));
            }
        }

        [Fact]
        public void TheHomingStrategySetFromTheInstallationListIsStoredInTheArmAndTheTaskMarkedDone()
        {
            using (var t = Robot())
            {
                t.Menu(TerminalResources.MenuItem_Service, TerminalResources.MenuItem_Installation);
                var list = Assert.IsType<InstallationScreenModelRtc>(t.Screen);
                Assert.False(list.DefaultUserAction.IsExecutable);
                list.SelectedTask = list.TaskList.First(task => task.LocalizedText == TerminalResources.Task_SetHomingStrategy);
                list.DoTask();
                t.Pump();
                var homing = Assert.IsType<SetHomingStrategyScreenModel>(t.Screen);
                Assert.Equal(HomingStrategy.Default, homing.HomingStrategy);
                homing.HomingStrategy = HomingStrategy.SyringeDownthenDeviceAndRetract;
                t.Press(Keys.B);
                Assert.Same(list, t.Screen);
                Assert.True(list.TaskList.First(task => task.LocalizedText == TerminalResources.Task_SetHomingStrategy).IsClosed);
                Assert.Equal((int)HomingStrategy.SyringeDownthenDeviceAndRetract, t.Module("RobotArmLeft").GetValue("HomingStrategy"));
            }
        }

        [Fact]
        public void AHomingStrategyTheRobotRefusesIsReportedAndTheTaskStaysOpen()
        {
            using (var t = Robot())
            {
                t.Menu(TerminalResources.MenuItem_Service, TerminalResources.MenuItem_Installation);
                var list = Assert.IsType<InstallationScreenModelRtc>(t.Screen);
                list.SelectedTask = list.TaskList.First(task => task.LocalizedText == TerminalResources.Task_SetHomingStrategy);
                list.DoTask();
                t.Pump();
                var homing = Assert.IsType<SetHomingStrategyScreenModel>(t.Screen);
                homing.HomingStrategy = HomingStrategy.ZXY;
                // The robot no longer holds the arm, so it refuses to store the strategy.
                t.Service<IMachineDataService>().DeleteMachineObject(t.Module("RobotArmLeft").GetReference());
                var shown = new List<string>();
                using (t.RecordDialogs(shown))
                {
                    t.Press(Keys.B);
                }
                Assert.Contains(ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed), shown);
                Assert.Same(homing, t.Screen);
                Assert.False(list.TaskList.First(task => task.LocalizedText == TerminalResources.Task_SetHomingStrategy).IsClosed);
            }
        }

        [Fact]
        public void AnAdministratorPersistsTheConfigurationOfADeviceIntoTheDevice()
        {
            using (var t = Robot())
            {
                t.Controller.UserRole = AccessLevels.OperatorUser;
                t.OpenModule("IOX1");
                Assert.DoesNotContain(TerminalResources.MenuItem_PersistDeviceConfig, t.MenuEntries);
                t.Controller.UserRole = AccessLevels.Administrator;
                t.AnswerDialogs(Keys.Return, Keys.Return); // confirmed; done
                t.Menu(TerminalResources.MenuItem_PersistDeviceConfig);
                // Read back from the robot's configuration (of the simulated robot under the harness's scheduler).
                string written = Path.GetTempFileName();
                t.Machine.GetService<IMachineOfflineService>().WriteConfiguration(new FilePalPlusDataProvider(written));
                var memory = XDocument.Load(written).Descendants().Single(e => e.Name.LocalName == "DeviceMemories").Elements().Single();
                File.Delete(written);
                Assert.Equal("IOX1", memory.Attribute("name").Value);
                Assert.Contains(memory.Descendants(), e => (string)e.Attribute("name") == "Function" && (string)e.Attribute("value") == "A");
            }
        }

        [Fact]
        public void PreparingTheDowngradeWritesTheConfigurationForTheFirstSeriesToTheStorageDevice()
        {
            TerminalHarness.WithStorageDevice(usb =>
            {
                using (var t = Robot())
                {
                    Assert.True(t.WaitFor(() => t.Controller.StorageDevicePresent));
                    string entry = TerminalResources.MenuItem_Service + " > " + TerminalResources.MenuItem_PrepareForDowngradeToSeries1;
                    Assert.DoesNotContain(entry, t.MenuEntries);
                    t.Controller.UserRole = AccessLevels.ApplicationDeveloper; // as a developer storage device grants it
                    Assert.Contains(entry, t.MenuEntries);
                    t.Menu(TerminalResources.MenuItem_Service, TerminalResources.MenuItem_PrepareForDowngradeToSeries1);
                    var downgrade = Assert.IsType<PrepareForDowngradeToSeries1ScreenModel>(t.Screen);
                    t.AnswerDialogs(Keys.Return); // the robot reboots afterwards
                    t.Press(Keys.B);
                    Assert.True(t.WaitFor(() => !downgrade.IsDowngradeRunning && File.Exists(Path.Combine(usb, "Series1", "Configuration.xml"))));
                }
            });
        }

        [Fact]
        public void MaintenanceActionsAreOfferedByRole()
        {
            using (var t = Robot())
            {
                t.Controller.UserRole = AccessLevels.OperatorUser;
                var arm = t.OpenModule("RobotArmLeft");
                Assert.DoesNotContain(TerminalResources.MenuItem_CalibrateDrives, t.MenuEntries);
                Assert.DoesNotContain("Release Tool Manually", t.MenuEntries);
                t.Controller.UserRole = AccessLevels.Administrator;
                t.Pump();
                Assert.Contains(TerminalResources.MenuItem_CalibrateDrives, t.MenuEntries);
                Assert.Contains("Release Tool Manually", t.MenuEntries);
                // Changing a tool by hand is a service task; temperature calibration an administrator's.
                Assert.False(new ChangeToolManuallyUserAction(arm, new string[0]).HasPermission(AccessLevels.Administrator));
                Assert.True(new ChangeToolManuallyUserAction(arm, new string[0]).HasPermission(AccessLevels.Service));
                Assert.False(new CalibrateTemperatureControlUserAction(arm, new string[0]).HasPermission(AccessLevels.Service));
            }
        }

        [Fact]
        public void TemperatureCalibrationKeepsTheGaugeInItsBoundsAndTheRobotRefusesAWrongGain()
        {
            using (var t = Robot())
            {
                t.OpenModule("SyringeHeater1");
                t.Menu(TerminalResources.MenuItem_CalibrateTemperatureControl);
                var page = Assert.IsType<TemperatureCalibrationScreenModel>(t.Screen);
                Assert.True(t.WaitFor(() => page.Parameters.Any()));
                var gauge = page.Parameters.First(p => p.Name == TerminalResources.FieldName_SensorCalibrator).ParameterDescription;
                Assert.Equal(0.0, (double)gauge.MinValue, 6);
                Assert.Equal(773.15, (double)gauge.MaxValue, 6);
                var heater = t.Module("SyringeHeater1");
                var task = new TemperatureCalibrationWorkflowAssistant(t.Service<IMachineDataService>(), heater).CreateCalibrateTemperatureTask(313.15, 313.65, 353.15, 0.0);
                task.Start(t.Controller.GetAppropriateExecutor(null));
                Assert.True(t.WaitFor(() => task.Failed));
                Assert.Contains("differs too much", task.GetLocalizedRuntimeError());
            }
        }
    }
}
