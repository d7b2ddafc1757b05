/*
 * Converts an obstacle between InaccessibleSpaceData and its XML form, keeping that form as one
 * XElement. FromObstacle builds the element through WireXml.Build, and ReadXml fills it from a
 * message; ToObstacle and WriteXml then read that same element, so one of the first two must run
 * before either of them.
 */
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// A space the robot must not enter, on the wire: the owning object and the cuboid.
    /// </summary>
    [XmlRoot("Obstacle", Namespace = WireXml.Namespace)]
    public class ObstacleType : IXmlSerializable
    {
        private XElement element;

        /// <summary>
        /// Creates the wire form of an obstacle.
        /// </summary>
        public static ObstacleType FromObstacle(InaccessibleSpaceData obstacle)
        {
            return new ObstacleType
            {
                element = WireXml.Build("Obstacle", writer =>
                {
                    // A missing owner writes no Reference child, and ToObstacle turns that absence
                    // back into a null owner.
                    if (obstacle.Owner != null)
                    {
                        DataObjectXml.WriteReference(writer, obstacle.Owner);
                    }
                    Cuboid.ToXml(writer, obstacle.Cuboid, WireXml.Namespace);
                })
            };
        }

        /// <summary>
        /// Creates the obstacle of this wire form.
        /// </summary>
        public InaccessibleSpaceData ToObstacle()
        {
            var owner = element.Elements().FirstOrDefault(e => e.Name.LocalName == "Reference");
            Cuboid cuboid;
            // Only direct children are searched, by local name alone; First throws
            // InvalidOperationException when the element has no Cuboid child.
            using (var reader = DataObjectXml.CreateReader(element.Elements().First(e => e.Name.LocalName == "Cuboid")))
            {
                cuboid = Cuboid.FromXml(reader);
            }
            return new InaccessibleSpaceData(owner != null ? DataObjectXml.ReadReference(owner) : null, cuboid);
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            element = WireXml.Read(reader);
            // Whitespace-only text, such as indentation, is removed at every depth; ToList takes a
            // snapshot first because removing nodes while the live DescendantNodes sequence is
            // being walked would disturb that walk.
            element.DescendantNodes().OfType<XText>().Where(t => string.IsNullOrWhiteSpace(t.Value)).ToList().ForEach(t => t.Remove());
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            WireXml.WriteContent(writer, element);
        }
    }
}
