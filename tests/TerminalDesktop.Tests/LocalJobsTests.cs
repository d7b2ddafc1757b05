using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Simulation;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.Scheduler;
using Telbezo.Palplus.Scheduler.JobExecution;
using Xunit;

namespace TerminalDesktop.Tests
{
    /// <summary>Local scripts, methods and jobs (create, edit, start, monitor, abort) through the scheduler services.</summary>
    public class LocalJobsTests
    {
        // Mounts the tool, moves to each vial of the job (sampleIndex to endIndex) and waits there.
        private const string Script = "<Cycle xmlns=\"http://telbezo.ch/pal3/integration/v1/\" name=\"TermMove\" scriptVersion=\"1.0\" entryPoint=\"TermMove\"><ReturnValue />"
            + "<Metadata><Parameter name=\"Overlappable\" value=\"false\" /><Parameter name=\"WaitForCdsBeforeStart\" value=\"false\" /><Parameter name=\"WaitForChromatographBeforeStart\" value=\"false\" /></Metadata>"
            + "<Description>Moves to the vials of a job.</Description><SampleParameters>"
            + "<MachineObjectParameterDescription name=\"sampleTray\" mandatory=\"true\" baseType=\"ITray\"><Options><Option name=\"none\"><Reference></Reference></Option><Option name=\"ITray\"><Reference>pal://localhost/machineObject/capability/ITray</Reference></Option></Options></MachineObjectParameterDescription>"
            + "<IntParameterDescription name=\"sampleIndex\" mandatory=\"true\" defaultValue=\"1\" minValue=\"1\" maxValue=\"54\" />"
            + "<IntParameterDescription name=\"endIndex\" mandatory=\"true\" defaultValue=\"1\" minValue=\"1\" maxValue=\"54\" /></SampleParameters><MethodParameters>"
            + "<MachineObjectParameterDescription name=\"tool\" mandatory=\"true\" baseType=\"ITool\"><Options><Option name=\"none\"><Reference></Reference></Option><Option name=\"ITool\"><Reference>pal://localhost/machineObject/capability/ITool</Reference></Option></Options></MachineObjectParameterDescription>"
            + "<DoubleParameterDescription name=\"waitTime\" defaultValue=\"2\" minValue=\"0\" maxValue=\"60\" unitFamily=\"Time\" displayUnit=\"s\" /></MethodParameters>"
            + "<Script><![CDATA[procedure TermMove(tool : ITool, waitTime : Time, sampleTray : ITray, sampleIndex : Integer)\nbegin\n   ChangeTool(tool = tool)\n   MoveToObject(target = sampleTray, index = sampleIndex)\n   Wait(time = waitTime)\nend\n]]></Script></Cycle>";

        private static IScriptStorageService Storage(TerminalHarness t) => t.Service<IScriptStorageService>();

        private static MachineObjectReference Ref(TerminalHarness t, string name) => t.Service<IMachineDataService>().GetMachineObjectByName(name).Single().GetReference();

        private static T Open<T>(TerminalHarness t, string entry)
        {
            t.Controller.ActivateHomeScreen();
            t.Menu(TerminalResources.MenuItem_LocalScripts, entry);
            return (T)t.Screen;
        }

        // Types the name on the name screen and presses B (New/add).
        private static void Name(TerminalHarness t, string name)
        {
            ((EnterTextScreenModel)t.Screen).Text = name;
            t.Press(Keys.B);
        }

        // Job "<name>Job" of method "<name>" (tool HS1, script scriptName) on Tray1's vials 1 to endIndex (where the script has one), stored through the services (the
        // robot's scheduler keeps one storage in the process: each test has its own names).
        private static void StoreJob(TerminalHarness t, string name, int endIndex, string scriptName = "TermMove", string script = Script)
        {
            Storage(t).ImportScriptXml(scriptName, script);
            Storage(t).CreateMethod(scriptName, name);
            var method = Storage(t).GetMethod(name + "." + scriptName);
            method.SetValue("tool", Ref(t, "HS1"));
            Storage(t).SaveMethod(method);
            Storage(t).CreateJob(name + "." + scriptName, name + "Job");
            var job = Storage(t).GetJob(name + "Job." + name);
            var values = job.SampleParameters.ToDictionary(p => p.Name, p => p.Name == "sampleTray" ? Ref(t, "Tray1") : p.Name == "endIndex" ? endIndex : p.Value);
            Storage(t).SaveJob(new JobDescription(name + "Job", name, job.SampleParameterDescriptions.Select(d => d.CreateParameterFromObject(values[d.Name])), job.SampleParameterDescriptions));
        }

        private static void StartJob(TerminalHarness t, string job)
        {
            Open<JobListScreenModel>(t, TerminalResources.MenuItem_JobQueue).SelectedJob = job;
            t.Menu(string.Format(TerminalResources.MenuItem_StartJob, job.Split('.')[0]));
        }

        [Fact]
        public void AJobOfThreeSamplesMadeFromAnImportedScriptRunsToTheEndOnTheRobot()
        {
            TerminalHarness.WithStorageDevice(usb =>
            {
                Directory.CreateDirectory(Path.Combine(usb, "Scripts"));
                File.WriteAllText(Path.Combine(usb, "Scripts", "UsbMove.xml"), Script);
                using (var t = new TerminalHarness())
                {
                    Open<ScriptListScreenModel>(t, TerminalResources.MenuItem_Scripts);
                    t.Press(Keys.B);
                    var import = (ImportScriptScreenModel)t.Screen;
                    import.ChangeSelection(import.ScriptInfos.Single(s => s.ScriptName == "UsbMove"));
                    t.AnswerDialogs(Keys.Return);
                    t.Press(Keys.B);
                    Assert.True(t.WaitFor(() => Storage(t).GetAllStoredScriptNames().Contains("UsbMove")));
                    Open<MethodListScreenModel>(t, TerminalResources.MenuItem_Methods);
                    t.Menu(TerminalResources.MenuItem_NewMethod);
                    ((ScriptTypeListScreenModel)t.Screen).SelectedScriptType = "UsbMove";
                    ((ScriptTypeListScreenModel)t.Screen).CreateMethod();
                    Name(t, "Move");
                    t.Press(Keys.Escape);
                    ((MethodListScreenModel)t.Screen).SelectedMethod = "Move.UsbMove";
                    t.Press(Keys.B);
                    ((MethodParameterScreenModel)t.Screen).SaveChangedParameter("tool", Ref(t, "HS1"));
                    t.Press(Keys.B);
                    Open<JobListScreenModel>(t, TerminalResources.MenuItem_JobQueue);
                    t.Menu(TerminalResources.MenuItem_NewJob);
                    ((MethodTypeListScreenModel)t.Screen).SelectedMethodType = "Move.UsbMove";
                    ((MethodTypeListScreenModel)t.Screen).CreateJob();
                    Name(t, "Job1");
                    t.Press(Keys.Escape);
                    ((JobListScreenModel)t.Screen).SelectedJob = "Job1.Move";
                    t.Press(Keys.B);
                    ((JobParameterScreenModel)t.Screen).SaveChangedParameter("sampleTray", Ref(t, "Tray1"));
                    ((JobParameterScreenModel)t.Screen).SaveChangedParameter("endIndex", 3);
                    t.Press(Keys.B);
                    StartJob(t, "Job1.Move");
                    Assert.True(t.WaitFor(() => t.Screen is JobListExecutionScreenModel && !t.Controller.JobExecutor.IsRunning));
                    Assert.Equal(3, t.Controller.JobExecutor.JobLists.Single().SamplesDone);
                    Assert.Equal("ToolControl", t.Service<IMachineDataService>().GetMachineObjectByName("HS1").Single().Parent.ObjectName);
                }
            });
        }

        [Fact]
        public void AJobWithAFloatMethodParameterAndNoEndIndexRunsItsOneSampleAndDeletesNone()
        {
            // A script whose method has a Float parameter and whose job has a sampleIndex but no endIndex (one sample).
            string script = Script.Replace("TermMove", "TermFloat").Replace("</MethodParameters>", "<FloatParameterDescription name=\"factor\" defaultValue=\"1.5\" minValue=\"0\" maxValue=\"10\" /></MethodParameters>")
                .Replace("<IntParameterDescription name=\"endIndex\" mandatory=\"true\" defaultValue=\"1\" minValue=\"1\" maxValue=\"54\" />", "")
                .Replace("waitTime : Time,", "waitTime : Time, factor : Float,");
            using (var t = new TerminalHarness())
            {
                StoreJob(t, "Floating", 1, "TermFloat", script);
                StartJob(t, "FloatingJob.Floating");
                Assert.True(t.WaitFor(() => t.Screen is JobListExecutionScreenModel && !t.Controller.JobExecutor.IsRunning));
                var done = t.Controller.JobExecutor.JobLists.Single();
                Assert.Equal(1, done.SamplesDone);
                Assert.Equal(0, done.SamplesDeleted);
            }
        }

        [Fact]
        public void MethodAndJobNamesStartWithALetterOrUnderscoreAndAreNotTakenTwice()
        {
            Assert.True(new SetMethodNameScreenModel { Text = " _Move2 " }.ValidateChildMachineObjectName());
            Assert.All(new[] { "2Move", "   " }, name => Assert.False(new SetJobNameScreenModel { Text = name }.ValidateChildMachineObjectName()));
            using (var t = new TerminalHarness())
            {
                StoreJob(t, "Named", 1);
                int methods = Storage(t).GetAllStoredMethodNames().Count();
                var shown = new List<string>();
                using (t.RecordDialogs(shown))
                {
                    Open<MethodListScreenModel>(t, TerminalResources.MenuItem_Methods);
                    t.Menu(TerminalResources.MenuItem_NewMethod);
                    ((ScriptTypeListScreenModel)t.Screen).SelectedScriptType = "TermMove";
                    ((ScriptTypeListScreenModel)t.Screen).CreateMethod();
                    Name(t, " ");
                    Assert.True(t.WaitFor(() => shown.Contains(ModelTranslations.FormatMessage(MessagesKeys.MessageFormatOfNameInvalid))));
                    Name(t, "Named");
                    Assert.True(t.WaitFor(() => shown.Contains(TerminalResources.DialogText_MethodExists)));
                    Assert.Equal(methods, Storage(t).GetAllStoredMethodNames().Count());
                }
            }
        }

        [Fact]
        public void StopAbortsTheRunningJobThroughTheSchedulerAndDropsItsOtherSamples()
        {
            using (var t = new TerminalHarness())
            {
                ((SimulatedMachineServices)t.Service<IMachineExecutionService>()).ActivityExecutionSimulationDelayTime = TimeSpan.FromSeconds(1);
                StoreJob(t, "Stopped", 5);
                StartJob(t, "StoppedJob.Stopped");
                // Stop while an activity of a sample runs (on an idle machine it resets the modules instead).
                Assert.True(t.WaitFor(() => t.Controller.JobExecutor.JobLists.Any(j => j.SamplesRunning > 0) && !t.Controller.MachineState.IsMachineIdle));
                t.AnswerDialogs(Keys.Down, Keys.Return);
                t.Press(Keys.F3);
                Assert.True(t.WaitFor(() => !t.Controller.JobExecutor.IsRunning));
                var job = t.Controller.JobExecutor.JobLists.Single();
                Assert.Equal(1, job.SamplesAborted);
                Assert.True(job.SamplesDeleted > 0);
                Assert.Equal(5, job.SamplesDone + job.SamplesAborted + job.SamplesDeleted);
            }
        }

        [Fact]
        public void AJobSentOverTheWireKeepsTheDescriptionsOfItsSampleParameters()
        {
            using (var t = new TerminalHarness())
            {
                StoreJob(t, "Wired", 3);
                var serializer = new XmlSerializer(typeof(JobDescription));
                var text = new StringWriter();
                serializer.Serialize(text, Storage(t).GetJob("WiredJob.Wired"));
                var job = (JobDescription)serializer.Deserialize(new StringReader(text.ToString()));
                Assert.Equal(new[] { "sampleTray", "sampleIndex", "endIndex" }, job.SampleParameterDescriptions.Select(d => d.Name));
                Assert.All(job.SampleParameters, p => Assert.Same(job.SampleParameterDescriptions.Single(d => d.Name == p.Name), p.ParameterDescription));
            }
        }
    }
}
