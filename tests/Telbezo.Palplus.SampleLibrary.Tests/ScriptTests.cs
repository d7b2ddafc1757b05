using System.IO;
using System.Xml;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.Implementation.Xml;
using Xunit;

namespace Telbezo.Palplus.SampleLibrary.Tests
{
    public class ScriptTests
    {
        internal static IServiceFactory Robot;

        internal static ISample Load(string script)
        {
            ScriptFactory.LoadGrammar();
            IServiceFactory robot = Robot = PalPlusMachineServiceFactory.CreateSimulatedOffline();
            string path = Path.Combine(Path.GetDirectoryName(typeof(ScriptTests).Assembly.Location), "PalMachine.small.config");
            using (var provider = new FilePalPlusDataProvider(path))
            {
                robot.GetService<IMachineOfflineService>().ReadConfiguration(provider);
            }
            var access = new MachineLayerAccess(robot.GetService<IMachineDataService>(), robot.GetService<IMachineExecutionService>(), robot.GetService<IMachineStatusService>(), null);
            ISample sample = ScriptFactory.CreateSampleFromScript("S1", script, "Test");
            sample.Context.MachineLayerAccess = access;
            sample.Context.Environment.MachineAccess = access;
            return sample;
        }

        [Fact]
        public void ASampleScriptParsesAndValidates()
        {
            ISample sample = Load("program Test()\nbegin\n   MoveToObject(target = pal.Tray1, index = 1)\n   Wait(time = 2 s)\nend\n");
            Assert.True(sample.Script.Parse(sample.Context), sample.Context.ErrorLogger.LastErrorReason);
            Assert.True(sample.Script.Validate(sample.Context), sample.Context.ErrorLogger.LastErrorReason);
        }

        [Fact]
        public void ADirectiveBoundToAParameterIsWrittenWithoutAValueAndReadsBackWithItsDefault()
        {
            // As SchedulerDeclarations.Create makes it for a directive bound to a storage location.
            var declaration = new SchedulerDeclaration<bool?>(SchedulerDeclarations.ConditionalWash, null) { ParameterName = "Test.wash" };
            var text = new StringWriter();
            using (XmlWriter writer = XmlWriter.Create(text))
            {
                writer.WriteStartElement("SchedulerDeclaration");
                declaration.WriteXml(writer);
                writer.WriteEndElement();
            }
            using (XmlReader reader = XmlReader.Create(new StringReader(text.ToString())))
            {
                Assert.Equal(false, SchedulerDeclarationXmlSerializer.ReadXml(reader).Value);
            }
        }

        [Fact]
        public void AWrongActivityIsReportedWithItsPosition()
        {
            ISample sample = Load("program Test()\nbegin\n   Wait(time = 2 s)\n   Wiat(time = 2 s)\nend\n");
            Assert.True(sample.Script.Parse(sample.Context));
            Assert.False(sample.Script.Validate(sample.Context));
            Assert.Contains("Line 4", sample.Context.ErrorLogger.LastErrorReason);
            Assert.Contains("Wiat", sample.Context.ErrorLogger.LastErrorReason);
        }

        [Fact]
        public void ASyntaxErrorIsReportedWithItsPosition()
        {
            ISample sample = Load("program Test()\nbegin\n   Wait(time = 2 s duration = 1 s)\nend\n");
            Assert.False(sample.Script.Parse(sample.Context));
            Assert.Contains("Line 3", sample.Context.ErrorLogger.LastErrorReason);
        }

        [Fact]
        public void AVariableAsAnUnnamedArgumentIsReportedWithItsPosition()
        {
            ISample sample = Load("program Test()\nvar\n   t : Time;\nbegin\n   t = 2 s\n   Wait(t)\nend\n");
            Assert.True(sample.Script.Parse(sample.Context), sample.Context.ErrorLogger.LastErrorReason);
            Assert.False(sample.Script.Validate(sample.Context));
            Assert.Contains("Line 6", sample.Context.ErrorLogger.LastErrorReason);
        }

        [Fact]
        public void ANameOutsideASetWithoutNamesIsReportedWithItsPosition()
        {
            ISample sample = Load("program Test()\nprocedure P(v : Integer { 1, 2 })\nbegin\n   if v == <B> then\n      Wait(time = 1 s)\n   end\nend\nbegin\n   P(v = <B>)\nend\n");
            Assert.True(sample.Script.Parse(sample.Context), sample.Context.ErrorLogger.LastErrorReason);
            Assert.False(sample.Script.Validate(sample.Context));
            Assert.Contains("Line 9", sample.Context.ErrorLogger.LastErrorReason);
        }
    }
}
