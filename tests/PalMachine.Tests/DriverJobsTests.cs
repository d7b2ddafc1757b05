using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Activities;
using Telbezo.Palplus.Integration.Driver.Apps;
using Telbezo.Palplus.Integration.Driver.ClientServer;
using Telbezo.Palplus.Integration.Driver.DataExchange;
using Telbezo.Palplus.Integration.Driver.DataTransfer;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.DataTransfer.Tcp;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.Modules.Updateable;
using Telbezo.Palplus.Integration.Driver.Scheduled;
using Xunit;

namespace PalMachine.Tests
{
    /// <summary>
    /// The jobs of the integration driver, as a data system runs them: through the driver's factories and
    /// services, connected to the robot stand-in (which the driver always finds on port 64000).
    /// </summary>
    public class DriverJobsTests
    {
        private const string Cycle = "<Cycle xmlns=\"http://telbezo.ch/pal3/integration/v1/\" name=\"VisitVial\" scriptVersion=\"1.0\" entryPoint=\"VisitVial\"><ReturnValue />"
            + "<Metadata><Parameter name=\"Overlappable\" value=\"false\" /><Parameter name=\"WaitForCdsBeforeStart\" value=\"false\" /><Parameter name=\"WaitForChromatographBeforeStart\" value=\"false\" /></Metadata>"
            + "<Description>Moves to the sample vial, waits and goes home.</Description>"
            + "<SampleParameters><MachineObjectParameterDescription name=\"sampleRack\" mandatory=\"true\" baseType=\"Rack\" /><IntParameterDescription name=\"sampleIndex\" mandatory=\"true\" defaultValue=\"1\" minValue=\"1\" maxValue=\"54\" /></SampleParameters>"
            + "<MethodParameters><DoubleParameterDescription name=\"waitTime\" defaultValue=\"1\" minValue=\"0\" maxValue=\"60\" unitFamily=\"Time\" displayUnit=\"s\" /></MethodParameters>"
            + "<Script>procedure VisitVial(waitTime : Time, sampleRack : Rack, sampleIndex : Integer)\nbegin\n   MoveToObject(target = sampleRack, index = sampleIndex)\n   Wait(time = waitTime)\n   MoveToHome()\nend\n</Script></Cycle>";

        private static readonly string Folder = Path.GetDirectoryName(typeof(DriverJobsTests).Assembly.Location);

        private static void Run(Action<IPalPlusDriver> job, IEnumerable<IScriptExtensionProvider> providers = null, string robot = "PalMachine.small.config", string activityTime = null)
        {
            using (var host = new PalMachineHost())
            {
                Environment.SetEnvironmentVariable("PAL_MACHINE_ACTIVITY_TIME", activityTime);
                host.Start(64000, Path.Combine(Folder, robot));
                Environment.SetEnvironmentVariable("PAL_MACHINE_ACTIVITY_TIME", null);
                using (IPalPlusDriver driver = ScriptingFactory.CreateDriver("Test", providers ?? new IScriptExtensionProvider[0]))
                {
                    IRemoteService remote = driver.Services.GetService<IRemoteService>();
                    remote.Connect("127.0.0.1", ClientRole.LC1);
                    job(driver);
                    remote.Disconnect();
                }
            }
        }

        private static IPalPlusDriver Connected(string name)
        {
            IPalPlusDriver driver = ScriptingFactory.CreateDriver(name, new IScriptExtensionProvider[0]);
            driver.Services.GetService<IRemoteService>().Connect("127.0.0.1", ClientRole.LC2);
            return driver;
        }

        private static Stream Zipped()
        {
            var zipped = new MemoryStream();
            using (var file = File.OpenRead(Path.Combine(Folder, "PalMachine.small.config")))
            using (var gzip = new GZipStream(zipped, CompressionMode.Compress, true))
            {
                file.CopyTo(gzip);
            }
            zipped.Position = 0;
            return zipped;
        }

        private static string Load(IPalPlusSchedulerService scheduler) => scheduler.LoadMethodOrScript(new MemoryStream(Encoding.UTF8.GetBytes(Cycle)));

        [Fact]
        public void AModuleParameterIsSavedToTheRobotAndReadBack() => Run(driver =>
        {
            var configuration = driver.Services.GetService<IPalPlusConfigurationService>();
            IRobotArm arm = configuration.QueryModules<IRobotArm>().Single();
            var update = configuration.CreateModuleForUpdate<RobotArmUpdateable>(arm);
            update["AccelerationFactor"] = 0.5;
            update.Save();

            Assert.Equal(0.5, Convert.ToDouble(configuration.RefreshModule(arm)["AccelerationFactor"]), 9);

            var temperature = configuration.CreateModuleForUpdate<ITemperatureControlUpdateable>(configuration.GetModuleByName("SyringeHeater1"));
            temperature.Save();
            temperature.StandbyTemperature = new Quantity(47.5, "°C");
            temperature.Save();
            using (IPalPlusDriver second = Connected("Second"))
            {
                var heater = (ITemperatureControl)second.Services.GetService<IPalPlusConfigurationService>().GetModuleByName("SyringeHeater1");
                Assert.Equal(320.65, heater.StandbyTemperature.ConvertTo("K").Value, 9);
            }
        }, robot: "PalMachine.config");

        [Fact]
        public void AnAgitatorPositionsVialTypeIsClearedAndTheAgitatorIsOpenedAgain() => Run(driver =>
        {
            var configuration = driver.Services.GetService<IPalPlusConfigurationService>();
            var agitator = configuration.CreateModuleForUpdate<AgitatorUpdateable>(configuration.GetModuleByName("Agitator"));
            agitator[2].VialType = null;
            agitator.Save();

            var again = configuration.CreateModuleForUpdate<AgitatorUpdateable>(configuration.GetModuleByName("Agitator"));
            Assert.Null(again[2].VialType);
            Assert.Equal("Vial20mL", again[1].VialType.Name);
        });

        [Fact]
        public void AnOfflineConfigurationIsReadAndComparedWithTheRobots() => Run(driver =>
        {
            var offline = driver.Services.GetService<IPalPlusOfflineConfigurationService>();
            var configuration = driver.Services.GetService<IPalPlusConfigurationService>();
            offline.ReadConfiguration(Zipped());
            Assert.Contains(offline.QueryModules(), m => m.Name == "Agitator");

            Assert.True(configuration.RenameModule(configuration.GetModuleByName("Agitator"), "Incubator"));
            var names = driver.Services.GetService<IPalPlusCompareConfigurationService>()
                .CompareConfigurations(Zipped(), true)
                .OfType<IDiffObjectRemovedAdded>().Select(d => d.ModuleName).ToList();
            Assert.Contains("Incubator", names);
            Assert.Contains("Agitator", names);
        });

        [Fact]
        public void ADirectActivityRunsInASessionUnderTheLockAndTheRobotIsReset() => Run(driver =>
        {
            var direct = driver.Services.GetService<IPalPlusDirectService>();
            var configuration = driver.Services.GetService<IPalPlusConfigurationService>();
            using (IPalPlusDriver second = Connected("Second"))
            {
                var drivers = new[] { configuration, second.Services.GetService<IPalPlusConfigurationService>() };
                var changed = new ConcurrentDictionary<IPalPlusConfigurationService, bool>();
                foreach (var each in drivers)
                {
                    each.ToolOnHeadChanged += (s, e) => { if (e.Tool != null && e.Tool.Name == "HS1") changed[each] = true; };
                }
                Assert.True(direct.Lock(PalPlusResourceLockType.LeftHeadExclusive));
                using (var session = direct.CreateExecutionSession("test", PalPlusResourceType.LeftHead, true))
                {
                    Assert.False(session.Execute(session.CreateActivity("MoveToHome")).HasRuntimeError);
                    var change = session.CreateActivity<ChangeTool>();
                    change.Tool = configuration.GetModuleByName("HS1");
                    Assert.False(session.Execute(change).HasRuntimeError);
                }
                Assert.True(SpinWait.SpinUntil(() => changed.Count == drivers.Length, 20000));
                foreach (var each in drivers)
                {
                    Func<string> tools = () => each.GetMountedToolForHead(PalPlusResourceType.LeftHead).Name + " "
                        + string.Join(",", each.GetParkSlotsForStationName("ParkStation").Select(slot => slot.Name + "=" + slot.Tool?.Name));
                    Assert.True(SpinWait.SpinUntil(() => tools() == "HS1 Slot1=LS1,Slot2=", 10000), tools());
                }
            }
            Assert.True(direct.Reset());
            Assert.True(direct.Unlock());
        });

        [Fact]
        public void AMethodRunsForTwoSamplesAndReportsEachJobToTheEnd() => Run(driver =>
        {
            var scheduler = driver.Services.GetService<IPalPlusSchedulerService>();
            string method = Load(scheduler);
            var parameters = scheduler.GetMethodParameters(method);
            parameters.SetValue("waitTime", 0.5, "s");
            scheduler.SetMethodParameters(method, parameters);
            Assert.Empty(scheduler.ValidateMethod(method));
            Assert.True(scheduler.Lock(PalPlusLockType.Operation));
            var done = new List<string>();
            scheduler.JobUpdated += (s, e) => { if (e.JobInfo.HasCompleted) lock (done) done.Add(e.JobInfo.JobId + ":" + e.JobInfo.JobState); };
            Func<int, IJobInfoBatch> start = count =>
            {
                for (int index = 1; index <= count; index++)
                {
                    var sample = new ParameterCollection();
                    sample.SetValue("sampleRack", driver.Services.GetService<IPalPlusConfigurationService>().GetModuleByName("Tray1").Address);
                    sample.SetValue("sampleIndex", index);
                    scheduler.QueueForRun(method, sample);
                }
                return scheduler.StartRun();
            };
            var batch = start(2);
            batch.Wait();

            Assert.All(batch.Jobs, job => Assert.Equal(PalPlusSampleResult.Success, job.JobResult));
            lock (done) Assert.Equal(batch.Jobs.Select(j => j.JobId + ":Done"), done.Distinct());

            // Aborted while its first job runs on the robot (each activity takes a second), a run ends aborted, each job with it.
            var aborted = start(3);
            Assert.True(SpinWait.SpinUntil(() => aborted.Jobs.Any(job => job.JobState == PalPlusSampleState.Running), 20000));
            scheduler.AbortRun(true);
            Assert.True(System.Threading.Tasks.Task.Run(() => aborted.Wait()).Wait(30000));
            Assert.True(aborted.IsAborted);
            lock (done) Assert.All(aborted.Jobs, job => Assert.Contains(job.JobId + ":Aborted", done));
            Assert.True(scheduler.Unlock());
        }, activityTime: "1");

        [Fact]
        public void ASampleWhoseRackIsGivenByItsIdRuns() => Run(driver =>
        {
            var scheduler = driver.Services.GetService<IPalPlusSchedulerService>();
            string method = scheduler.LoadMethodOrScript(new MemoryStream(Encoding.UTF8.GetBytes(Cycle.Replace("sampleRack", "rack"))));
            Assert.True(scheduler.Lock(PalPlusLockType.Operation));
            var sample = new ParameterCollection();
            sample.SetValue("rack", driver.Services.GetService<IPalPlusConfigurationService>().GetModuleByName("Tray1").ObjectId);
            sample.SetValue("sampleIndex", 1);
            scheduler.QueueForRun(method, sample);
            var batch = scheduler.StartRun();
            batch.Wait();
            Assert.Equal(PalPlusSampleResult.Success, batch.Jobs.Single().JobResult);
            Assert.True(scheduler.Unlock());
        });

        [Fact]
        public void AWholeNumberForAMethodsTimeIsCheckedAgainstItsBounds() => Run(driver =>
        {
            var scheduler = driver.Services.GetService<IPalPlusSchedulerService>();
            string method = Load(scheduler);
            var parameters = scheduler.GetMethodParameters(method);
            parameters.SetValue("waitTime", 2);
            scheduler.SetMethodParameters(method, parameters);
            Assert.Empty(scheduler.ValidateMethod(method));

            parameters.SetValue("waitTime", 90);
            Assert.Contains(scheduler.ValidateMethodParameters(method, parameters), message => message.Topic == "waitTime");
        });

        [Fact]
        public void TheBuiltInMethodsAreFoundAndMethodsAreExportedAndImported() => Run(driver =>
        {
            var scheduler = driver.Services.GetService<IPalPlusSchedulerService>();
            Assert.True(scheduler.IsBuiltInMethod("Liquid_Basic"));
            Assert.Contains("sampleVolume", scheduler.GetMethodDefinition("Liquid_Basic").SampleParameters.Select(p => p.Name));
            string method = Load(scheduler);
            var package = ExchangeDataPackage.FromByteArray(scheduler.ExportMethods(method, "Liquid_Basic").ToByteArray());
            scheduler.RemoveMethod(method);
            Assert.False(scheduler.HasMethod(method));

            scheduler.ImportMethods(package);
            Assert.True(scheduler.HasMethod(method));
        }, ScriptingFactory.SearchScriptExtensionInAssemblies(Folder));

        [Fact]
        public void AClientReplicaShowsTheServersRobotAndStreamsAndAppsAreServed() => Run(driver =>
        {
            var packet = driver.Services.GetService<IPalPlusConfigurationService>().UserControls.GetClientConfiguration();
            using (var client = ScriptingFactory.CreateClientDriver(ExchangeDataPackage.FromByteArray(packet.ToByteArray())))
            {
                Assert.Equal(driver.Services.GetService<IPalPlusConfigurationService>().QueryModules().Select(m => m.Name),
                    client.Services.GetService<IPalPlusConfigurationService>().QueryModules().Select(m => m.Name));
            }

            var transfer = driver.Services.GetService<IPalPlusDataTransferService>();
            int port = RemoteClientTests.FreePort();
            var received = new BlockingCollection<string>();
            IPalDataReceiver<Stream> server = transfer.StartServer(new PalTcpServerCreator(port));
            server.DataReceived += (s, e) => received.Add(new StreamReader(e.Data).ReadToEnd());
            IPalDataSender<Stream> sender = transfer.StartClient(new PalTcpClientCreator("127.0.0.1", port));
            SpinWait.SpinUntil(() => sender.IsConnected, 5000);
            sender.TransferData(new MemoryStream(Encoding.UTF8.GetBytes("hello")));
            Assert.True(received.TryTake(out string text, 10000) && text == "hello");
            transfer.StopClient(sender);
            transfer.StopServer(server);

            Assert.True(driver.Services.GetService<IPalPlusAppsLauncherService>().IsAppAvailable("TerminalDesktop"));
        });
    }
}
