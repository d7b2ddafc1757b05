using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Brimerel.TriPlusII.DataObjects;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Scheduled;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.SampleLibrary;
using TriPlusII.Common.Utilities;
using Xunit;

namespace Brimerel.TriPlusII.Tests
{
    /// <summary>The robot scripts embedded in the partner's library (direct-control commands and LC methods).</summary>
    public class ScriptTests
    {
        private static IEnumerable<XDocument> EmbeddedScripts()
        {
            var assembly = typeof(TriPlusIIConfigurationData).Assembly;
            return assembly.GetManifestResourceNames().Where(r => r.Contains("Cmd_Scripts") || r.Contains("LC_Scripts"))
                .Select(r => XDocument.Load(assembly.GetManifestResourceStream(r)));
        }

        [Fact]
        public void EachEmbeddedScriptParsesAndValidatesAgainstTheRobotsActivityDescriptions()
        {
            ScriptFactory.LoadGrammar();
            IServiceFactory robot = PalPlusMachineServiceFactory.CreateSimulatedOffline();
            using (var provider = new FilePalPlusDataProvider(Path.Combine(Path.GetDirectoryName(typeof(ScriptTests).Assembly.Location), "PalMachine.config")))
            {
                robot.GetService<IMachineOfflineService>().ReadConfiguration(provider);
            }
            var access = new MachineLayerAccess(robot.GetService<IMachineDataService>(), robot.GetService<IMachineExecutionService>(), robot.GetService<IMachineStatusService>(), null);
            var problems = new StringBuilder();
            foreach (XDocument cycle in EmbeddedScripts())
            {
                ISample context = ScriptFactory.CreateSampleFromScript("S1", "program P()\nbegin\nend\n", "P");
                context.Context.MachineLayerAccess = access;
                context.Context.Environment.MachineAccess = access;
                IPalProcedure procedure = ScriptFactory.CreateProcedureScript((string)cycle.Root.Attribute("entryPoint"), cycle.Root.Elements().Single(e => e.Name.LocalName == "Script").Value);
                if (!procedure.Parse(context.Context) || !procedure.Validate(context.Context))
                {
                    problems.AppendLine(cycle.Root.Attribute("name").Value + ": " + context.Context.ErrorLogger.LastErrorReason);
                }
            }
            Assert.True(problems.Length == 0, problems.ToString());
        }

        /// <summary>The command's parameters as its dialog sets them on the stand-in (object names for modules).</summary>
        private static readonly Dictionary<string, object[]> Commands = new Dictionary<string, object[]>
        {
            { "CmdPeltierStackTemperature", new object[] { "target", "Cooler", "standbyTemperature", 283.15 } },
            { "CmdPrimingFastwashStation", new object[] { "fastWash", "FastWash", "liner", 1, "pumpDuration", 1.0 } },
            { "CmdPrimingLcmspTool", new object[] { "lcmsTool", "LC1Tool", "washSource", "Wash1", "waste", "Wash1", "cycles", 2 } },
            { "CmdCleanLcInjector", new object[] { "tool", "LS1", "target", "LCInjector1", "washSource", "Wash1", "solvent1VolumeuL", 5.0 } },
            { "CmdSyringeWash", new object[] { "syringe", "LS1", "washStation", "Wash1", "washCycles", 2, "washVolume", 5.0 } },
            { "CmdReadBarcode", new object[] { "tool", "LS1" } },
        };

        [Fact]
        public void TheProductLoadsItsScriptsAndTheCommandsRunOnTheRobot()
        {
            using (var robot = new Robot())
            {
                IPalPlusDriver driver = robot.ConnectDriver();
                var configuration = driver.Services.GetService<IPalPlusConfigurationService>();
                var scheduler = driver.Services.GetService<IPalPlusSchedulerService>();
                LcTriPlusII2017MethodData methods = new LcTriPlusII2017MethodDataFactory().Create(XmlUtility.XmlDocument2String(configuration.UserControls.GetClientConfiguration().ToXml()));
                Assert.Equal(8, methods.MethodNames.Count);
                Assert.Contains("LC_Standard_Injection_F24V09", methods.MethodNames);
                Assert.Contains("LCMS_Standard", methods.MethodNames);

                Assert.True(scheduler.Lock(PalPlusLockType.Sequence));
                foreach (KeyValuePair<string, object[]> command in Commands)
                {
                    scheduler.LoadMethodOrScript(new MemoryStream(Encoding.UTF8.GetBytes(methods.MethodScripts[methods.MethodNames.IndexOf(command.Key)])));
                    ParameterCollection parameters = scheduler.GetMethodParameters(command.Key);
                    for (int i = 0; i < command.Value.Length; i += 2)
                    {
                        object value = command.Value[i + 1];
                        if (value is string) parameters.SetValue((string)command.Value[i], configuration.GetModuleByName((string)value).Address);
                        else parameters.SetValue((string)command.Value[i], value);
                    }
                    Assert.Empty(scheduler.ValidateMethodParameters(command.Key, parameters).Where(m => m.Severity == MessageSeverity.Error));
                    scheduler.SetMethodParameters(command.Key, parameters);
                    var sample = new ParameterCollection();
                    if (command.Key == "CmdReadBarcode")
                    {
                        sample.SetValue("sampleRack", configuration.GetModuleByName("Tray1").Address);
                        sample.SetValue("sampleIndex", 1);
                    }
                    string jobId = scheduler.QueueForRun(command.Key, sample);
                    IJobInfoBatch batch = scheduler.StartRun();
                    batch.Wait();
                    IJobInfo job = batch.GetJobInfo(jobId);
                    Assert.True(job.JobResult == PalPlusSampleResult.Success, command.Key + ": " + string.Join("; ", job.Errors.Select(e => e.ToString())));
                }
            }
        }
    }
}
