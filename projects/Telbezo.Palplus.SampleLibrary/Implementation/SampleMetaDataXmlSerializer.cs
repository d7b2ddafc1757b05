/*
 * Writes and reads the SampleMetaData XML element, which carries the scheduler declarations; each
 * declaration is handled by SchedulerDeclarationXmlSerializer. Reading builds a new SampleMetaData
 * and leaves the reader past the SampleMetaData element.
 */
namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System.Collections.Generic;
    using System.Xml;
    using Xml;

    public class SampleMetaDataXmlSerializer
    {
        public static void WriteXml(XmlWriter xmlWriter, ISampleMetaData sampleMetaData)
        {
            const string nameSpace = "http://pal3.example/api/v1/";

            xmlWriter.WriteStartElement("SampleMetaData", nameSpace);

            xmlWriter.WriteStartElement("SchedulerDeclarations", nameSpace);
            foreach (var schedulerDeclaration in sampleMetaData.SchedulerDeclarations)
            {
                SchedulerDeclarationXmlSerializer.WriteXml(xmlWriter, schedulerDeclaration);
            }
            xmlWriter.WriteEndElement();// SchedulerDeclarations

            xmlWriter.WriteEndElement();// SampleMetaData
        }

        public static ISampleMetaData ReadXml(XmlReader reader)
        {
            if (!reader.IsStartElement("SampleMetaData"))
            {
                throw new XmlException("Missing element 'SampleMetaData'. Current element: " + reader.Name);
            }

            // This must be read before ReadStartElement. An empty SampleMetaData element is
            // consumed whole and has no end tag, so the ReadEndElement below is skipped for it.
            var isEmptyElement = reader.IsEmptyElement;
            reader.ReadStartElement();

            var result = new SampleMetaData();

            // SchedulerDeclarations
            if (reader.IsStartElement("SchedulerDeclarations") && !reader.IsEmptyElement)
            {
                result.SchedulerDeclarations = ReadSchedulerDeclarations(reader);
            }
            else if (reader.IsStartElement("SchedulerDeclarations"))
            {
                // An empty SchedulerDeclarations element is consumed here, and the result keeps an
                // empty declaration list.
                reader.ReadStartElement();
            }
            if (!isEmptyElement)
            {
                reader.ReadEndElement();
            }
            return result;
        }

        private static IEnumerable<ISchedulerDeclaration> ReadSchedulerDeclarations(XmlReader reader)
        {
            var result = new List<ISchedulerDeclaration>();
            // The subtree reader limits reading to the SchedulerDeclarations element. Once it is
            // closed, the outer reader rests on that element's end tag, which ReadEndElement then
            // consumes.
            using (var subReader = reader.ReadSubtree())
            {
                subReader.MoveToContent();
                // Moves from the SchedulerDeclarations start tag onto its first child, where each
                // declaration read begins.
                subReader.Read();
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    var schedulerDeclaration = SchedulerDeclarationXmlSerializer.ReadXml(subReader);
                    result.Add(schedulerDeclaration);
                }
                subReader.Close();
            }
            reader.ReadEndElement();
            return result;
        }

    }
}
