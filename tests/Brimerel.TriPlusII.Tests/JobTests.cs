using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Brimerel.TriPlusII.DataObjects;
using Brimerel.TriPlusII.Definitions;
using Brimerel.TriPlusII.Instrument;
using Brimerel.TriPlusII.Managers;
using Brimerel.TriPlusII.Services;
using Brimerel.TriPlusII.Utilities;
using Brimerel.TriPlusII.Views;
using DataSystemHost;
using Dionex.Chromeleon.DDK;
using Dionex.Chromeleon.DDK.Implementation;
using Dionex.Chromeleon.Symbols;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.PalPlusApi;
using TriPlusII.Common.Utilities;
using Xunit;

// One stand-in robot and one driver at a time (fixed ports).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brimerel.TriPlusII.Tests
{
    /// <summary>The partner's jobs, run as the stand-in host of the data system runs them, against the robot stand-in.</summary>
    public class JobTests
    {
        [Fact]
        public void TheDriverIsInitializedAndItsConnectIsRefusedForTheRobotsEdition()
        {
            using (new Robot())
            {
                var kit = new DriverKit(TextWriter.Null);
                IDriver driver = Host.InitDriver(kit);
                Device device = kit.Devices.Single();
                Assert.Contains("$", device.AdditionalInformation);

                Exception refusal = Record.Exception(() => driver.Connect());
                Assert.Contains("Unsupported Autosampler Edition", refusal.Message);
                Assert.Contains(kit.AuditTrail, a => a.Text.Contains("with role LC1"));
                Assert.Equal("NotReady", device.Properties.Single(p => p.Name == "StanStatus").ValueText);
                driver.Disconnect();
                driver.Exit();
            }
        }

        [Fact]
        public void BehindTheEditionCheckEachInjectionOfASequenceIsAnsweredAfterTheRobotsInjectedSignal()
        {
            using (new Robot())
            {
                var kit = new DriverKit(TextWriter.Null);
                IDriver driver = Host.InitDriver(kit);
                try
                {
                    TriPlusIIInstrumentManager manager = Host.ConnectBehindTheEditionCheck(driver);
                    string output = Host.Run(log => Program.RunSequence(kit.Devices.Single(), 64000, 2, "LC_Standard_Injection_F24V09"));
                    Assert.Contains("sample 1: injected", output);
                    Assert.Contains("sample 2: injected", output);
                    Assert.DoesNotContain(kit.AuditTrail, a => a.Level == AuditLevel.Error);
                    Assert.False(manager.DriverService.IsLocked);
                    Assert.True(SpinWait.SpinUntil(() => manager.TriPlusIIVirInstData.StatusMessage == "Idle", 20000), manager.TriPlusIIVirInstData.StatusMessage);
                }
                finally
                {
                    driver.Exit();
                }
            }
        }

        [Fact]
        public void ThePluginsDialogChecksTheRobotThroughTheDriverAndSavesItsConfiguration()
        {
            using (new Robot())
            {
                Program.CreateRegistryKeys();
                Type driverType = Program.FindPlugin(typeof(IDriver));
                string configuration = Program.Configure(((IDriver)Activator.CreateInstance(driverType)).Configuration, 64000);
                string output = Host.Run(log =>
                {
                    using (var window = new Form())
                    using (var user = new DialogUser(window, text => log.WriteLine(text)))
                    {
                        Program.ConfigureWithPlugin(window, user, driverType, Program.FindPlugin(typeof(IConfigurationPlugin)), configuration);
                    }
                });
                Assert.Contains("<- " + CheckAvailabilityResult.WrongAutosamplerEdition + ";", output);
                Assert.Contains("Only autosamplers of the edition Brimerel Edition or BrimerelLC Edition are supported", output);
                Assert.Contains("ShowConfigurationDialog returned True", output);
                // The user's choice (the other error mode) is in the configuration the driver then uses.
                string saved = System.Text.RegularExpressions.Regex.Match(output.Substring(output.IndexOf("configuration the driver uses")), "&lt;ErrorHandleMode&gt;(\\w+)&lt;").Groups[1].Value;
                Assert.Equal(eErrorHandleMode.ShowMessageToUser, (eErrorHandleMode)Enum.Parse(typeof(eErrorHandleMode), saved));
            }
        }

        [Fact]
        public void TheServiceServerAnswersAClientOverTcpAndAnUnreachableRobotAsNotAvailable()
        {
            using (new Robot())
            {
                var kit = new DriverKit(TextWriter.Null);
                IDriver driver = Host.InitDriver(kit);
                try
                {
                    var proxy = Program.ConnectToDriverService(kit.Devices.Single()).TriPlusIIVirtualInstrumentServiceProxy;
                    Assert.False(proxy.IsConnected());
                    string information;
                    Assert.Equal(CheckAvailabilityResult.WrongAutosamplerEdition, proxy.CheckAvailability("127.0.0.1", 64000, "LC1", true, out information));
                    Assert.Contains("Brimerel Edition", information);
                    // No robot listens on 64150; the client goes on (not ready for a command).
                    Assert.Equal(CheckAvailabilityResult.NotAvailable, proxy.CheckAvailability("127.0.0.1", 64150, "LC1", true, out information));
                    Assert.NotEqual("", proxy.IsReadyForDirectCommand());
                }
                finally
                {
                    driver.Exit();
                }
            }
        }

        [Fact]
        public void AMethodIsEditedForAWorkingModeAndSavedAsATemplate()
        {
            using (var robot = new Robot())
            {
                var configuration = robot.ConnectDriver().Services.GetService<IPalPlusConfigurationService>();
                LcTriPlusII2017MethodData method = new LcTriPlusII2017MethodDataFactory().Create(XmlUtility.XmlDocument2String(configuration.UserControls.GetClientConfiguration().ToXml()));
                method.WorkingMode = eWorkingMode.LCMS_P_Tool;
                using (var editor = new OfflineClientDriverHelper(method))
                {
                    Assert.Contains(new System.Collections.Generic.KeyValuePair<eWorkingMode, string>(eWorkingMode.Universal_Syringe_Liquid_Tool, "LC_Standard_Injection_F24V09"), editor.GetMethodNamesByWorkingMode());
                    var parameters = editor.GetMethodParameters(method.GetMethodNameFromWorkingMode());
                    parameters.SetValue("washCycles", 3);
                    parameters.SetValue("tool", configuration.GetModuleByName("LC1Tool").Address);
                    method.SetParameterCollection(parameters);
                }
                string template = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Lcms.tpl");
                Host.Run(log => Assert.True(new MethodEditorView().Save(template, method)));

                bool loaded;
                LcTriPlusII2017MethodData saved = MethodUtility.Load<LcTriPlusII2017MethodData>(template, out loaded);
                Assert.True(loaded);
                Assert.Equal("LCMS_Standard", saved.GetMethodNameFromWorkingMode());
                Assert.Equal(3, Convert.ToInt32(saved.GetMethodParameters()["washCycles"].Value));
            }
        }

        [Fact]
        public void TheStatusDisplayShowsTheDriversStatus()
        {
            using (new Robot())
            {
                var kit = new DriverKit(TextWriter.Null);
                IDriver driver = Host.InitDriver(kit);
                string[] info = kit.Devices.Single().AdditionalInformation.Split('$');
                string shown = null;
                Host.Run(log =>
                {
                    var view = new StatusDisplayView { IsDirectAccessServer = true };
                    view.AppEnvironment.InstID = int.Parse(info[1]);
                    view.VirtualInstrumentManager.ServerName = info[0];
                    view.Initialize();
                    view.UpdateStatus();
                    shown = string.Join("|", Host.Descendants(view).OfType<Label>().Select(l => l.Text));
                });
                Assert.Contains("Status:|Disconnected", shown);
                driver.Exit();
            }
        }

        [Fact]
        public void APanelIsGivenTheDriversAddressAndClickedAndItsCommandIsRefusedWithoutModules()
        {
            using (new Robot())
            {
                var kit = new DriverKit(TextWriter.Null);
                IDriver driver = Host.InitDriver(kit);
                string output = Host.Run(log =>
                {
                    using (var window = new Form())
                    using (new DialogUser(window, text => log.WriteLine(text)))
                    {
                        window.Show();
                        Program.ClickPanel(window, typeof(JaldaTor.PeltierStackTemperaturePanelControl), kit.Devices.Single(), false);
                    }
                });
                Assert.Contains("button enabled = False", output);
                Assert.Contains("dialog \"Set Peltier Stack Temperature\"", output);
                Assert.Contains("The instrument has no module for this command.", output);
                driver.Exit();
            }
        }

        [Fact]
        public void BehindTheEditionCheckAPanelsCommandRunsOnTheRobotThroughTheServiceServer()
        {
            using (var robot = new Robot())
            {
                var kit = new DriverKit(TextWriter.Null);
                IDriver driver = Host.InitDriver(kit);
                try
                {
                    Host.ConnectBehindTheEditionCheck(driver);
                    Func<int> strokes = () =>
                    {
                        int count;
                        return robot.Machine.GetService<IMachineDataService>().GetMachineObjectByName("LS1").Single().TryGetValue("StrokesCount", out count) ? count : 0;
                    };
                    int before = strokes();
                    Host.Run(log =>
                    {
                        using (var window = new Form())
                        using (new DialogUser(window, text => log.WriteLine(text)))
                        {
                            window.Show();
                            Program.ClickPanel(window, typeof(JaldaTor.CleanSyringePanelControl), kit.Devices.Single(), true);
                            // The user's OK on the dialog: the robot washes its first syringe (LS1).
                            for (DateTime end = DateTime.Now.AddSeconds(60); strokes() == before && DateTime.Now < end; Thread.Sleep(50))
                            {
                                Application.DoEvents();
                            }
                        }
                    });
                    Assert.True(strokes() > before);
                }
                finally
                {
                    driver.Exit();
                }
            }
        }

        [Fact]
        public void ABatchWithAStandAloneProgramThatInjectsEndsItsPreflight()
        {
            using (new Robot())
            {
                var kit = new DriverKit(TextWriter.Null);
                IDriver driver = Host.InitDriver(kit);
                try
                {
                    Device device = kit.Devices.Single();
                    var steps = new ProgramSteps();
                    steps.Add(new CommandStep(device.InjectHandler.InjectCommand, new RetentionTime(0.0), null));
                    var program = new StandAloneProgram { RunContext = new RunContext { ProgramSteps = steps, IsPreExecCheck = true } };
                    device.RaiseBatchPreflightEnd(new BatchPreflightEventArgs(new BatchPreflight(new IBatchEntryPreflight[] { program })));
                }
                finally
                {
                    driver.Exit();
                }
            }
        }

        /// <summary>A batch entry that is a program of its own, not a sample.</summary>
        private sealed class StandAloneProgram : IBatchEntryPreflight
        {
            public IRunContext RunContext { get; set; }
        }
    }
}
