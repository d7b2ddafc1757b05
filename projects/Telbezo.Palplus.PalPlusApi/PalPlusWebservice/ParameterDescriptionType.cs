using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// The description of a parameter on the wire (the ParameterDescription element of the data objects).
    /// </summary>
    [XmlRoot("ParameterDescription", Namespace = WireXml.Namespace)]
    public class ParameterDescriptionType : IXmlSerializable
    {
        private XElement element;

        /// <summary>
        /// Creates the wire form of a parameter description; null for null.
        /// </summary>
        public static ParameterDescriptionType FromDescription(IParameterDescription description)
        {
            return description == null ? null : new ParameterDescriptionType
            {
                element = WireXml.Build("ParameterDescription", writer => DataObjectXml.WriteParameterDescription(writer, description))
            };
        }

        /// <summary>
        /// Creates the parameter description of this wire form.
        /// </summary>
        public IParameterDescription ToDescription()
        {
            return DataObjectXml.ReadParameterDescription(element.Elements().First());
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            element = WireXml.Read(reader);
            element.DescendantNodes().OfType<XText>().Where(t => string.IsNullOrWhiteSpace(t.Value)).ToList().ForEach(t => t.Remove());
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            WireXml.WriteContent(writer, element);
        }
    }
}
