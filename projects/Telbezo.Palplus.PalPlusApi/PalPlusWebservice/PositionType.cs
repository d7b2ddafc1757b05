using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// A position (vector with units) on the wire, in the XML form of <see cref="Vector"/>.
    /// </summary>
    [XmlRoot("Position", Namespace = WireXml.Namespace)]
    public class PositionType : IXmlSerializable
    {
        private XElement element;

        /// <summary>
        /// Creates the wire form of a position.
        /// </summary>
        public static PositionType FromVector(Vector vector)
        {
            return new PositionType { element = WireXml.Build("Position", writer => Vector.ToXml(writer, vector, WireXml.Namespace)) };
        }

        /// <summary>
        /// Creates the wire forms of positions; null for null.
        /// </summary>
        public static PositionType[] FromVectors(System.Collections.Generic.IEnumerable<Vector> vectors)
        {
            return vectors == null ? null : vectors.Select(FromVector).ToArray();
        }

        /// <summary>
        /// Creates the position of this wire form.
        /// </summary>
        public Vector ToVector()
        {
            return DataObjectXml.ReadVector(element.Elements().First());
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            element = WireXml.Read(reader);
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            WireXml.WriteContent(writer, element);
        }
    }
}
