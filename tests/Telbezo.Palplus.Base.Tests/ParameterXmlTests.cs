/*
 * Writes five parameters of different value types to XML under one Parameters element and reads
 * them back into a new dictionary. A parameter that has just been read is only partly built.
 * CompleteDeserialization finishes it with the description of the written parameter of the same
 * name, so reading depends on the written dictionary. The double, int, string, Vector and
 * MachineObjectReference values must come back equal.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
    public class ParameterXmlTests
    {
        [Fact]
        public void ParametersOfAContainerSurviveAnXmlRoundTrip()
        {
            var reference = MachineObjectReference.FromObject("TrayDescription", "Tray1", System.Guid.NewGuid());
            var parameters = new Dictionary<string, IParameter>();
            // SetParameter keys the dictionary by parameter name, which the read loop later uses
            // to find each description.
            ParameterContainerUtility.SetParameter(parameters, new ParameterFactory<double>().Create("Volume").CreateParameter(0.5));
            ParameterContainerUtility.SetParameter(parameters, new ParameterFactory<int>().Create("Strokes").CreateParameter(3));
            ParameterContainerUtility.SetParameter(parameters, new ParameterFactory<string>().Create("Label").CreateParameter("Vial 1"));
            ParameterContainerUtility.SetParameter(parameters, new ParameterFactory<Vector>().Create("Position").CreateParameter(new Vector(1, 2, 3, "m", "m", "m")));
            ParameterContainerUtility.SetParameter(parameters, new ParameterFactory<MachineObjectReference>().Create("Tray").CreateParameter(reference));

            var text = new StringWriter();
            using (var writer = XmlWriter.Create(text))
            {
                // The root uses the PalPlus API namespace. Its children are written by
                // ParameterXmlSerializerApi and read back by ParameterXmlSerializer.
                writer.WriteStartElement("Parameters", XmlSerialization.PalPlusApiNamespaceURI);
                foreach (IParameter parameter in ParameterContainerUtility.GetParameters(parameters))
                {
                    new ParameterXmlSerializerApi().WriteXml(writer, parameter);
                }
                writer.WriteEndElement();
            }

            var read = new Dictionary<string, IParameter>();
            using (var reader = XmlReader.Create(new StringReader(text.ToString())))
            {
                // MoveToContent skips the XML declaration, and ReadStartElement steps inside
                // Parameters, so the loop starts at the first parameter element.
                reader.MoveToContent();
                reader.ReadStartElement();
                // ReadXml has to move past each element. The loop stops at the closing Parameters
                // tag, which is not an element node.
                while (reader.NodeType == XmlNodeType.Element)
                {
                    // The indexer on parameters throws KeyNotFoundException for a name that was
                    // never written.
                    IParameter parameter = new ParameterXmlSerializer().ReadXml(reader);
                    ((IPartialSerialized)parameter).CompleteDeserialization(new object[] { parameters[parameter.Name].ParameterDescription });
                    ParameterContainerUtility.SetParameter(read, parameter);
                }
            }

            Assert.Equal(0.5, ((Parameter<double>)read["Volume"]).Value);
            Assert.Equal(3, ((Parameter<int>)read["Strokes"]).Value);
            Assert.Equal("Vial 1", ((Parameter<string>)read["Label"]).Value);
            Assert.Equal(new Vector(1, 2, 3, "m", "m", "m"), ((Parameter<Vector>)read["Position"]).Value);
            Assert.Equal(reference, ((Parameter<MachineObjectReference>)read["Tray"]).Value);
        }
    }
}
