// TEMPORARY (scheduler helper): stand-ins until samplelib adds these to 010; delete afterwards.
namespace Telbezo.Palplus.SampleLibrary
{
    public class SampleDescription : Implementation.ScriptDefinition.SampleBuilder { }
}
namespace Telbezo.Palplus.SampleLibrary.DtoImplementation
{
    public class ExecutionLogData
    {
        public static IExecutionLogData ReadFromXmlDocument(System.Xml.XmlReader reader) { return null; }
        public static ExecutionLogData CreateSimulationLog(SampleState s, string log, object rv, bool fake) { return null; }
        public void WriteAsXmlDocument(System.Xml.XmlWriter w) { }
    }
}
