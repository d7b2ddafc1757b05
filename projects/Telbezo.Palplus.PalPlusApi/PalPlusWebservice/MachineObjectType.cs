using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// A machine object on the wire: the XML of <see cref="MachineObjectData"/>, without its description
    /// (the client knows the descriptions; see <see cref="ToMachineObject"/>).
    /// </summary>
    [XmlRoot("MachineObject", Namespace = WireXml.Namespace)]
    public class MachineObjectType : IXmlSerializable
    {
        private XElement element;

        /// <summary>
        /// Creates the wire form of a machine object; null for null.
        /// </summary>
        public static MachineObjectType FromMachineObject(IMachineObjectData machineObject)
        {
            if (machineObject == null)
            {
                return null;
            }
            var element = WireXml.Build("MachineObject", machineObject.WriteXml);
            var description = element.Element(XName.Get("Description", XmlSerialization.PalPlusApiNamespaceURI));
            if (description != null)
            {
                description.Remove();
            }
            return new MachineObjectType { element = element };
        }

        /// <summary>
        /// Creates the wire forms of machine objects; null for null.
        /// </summary>
        public static MachineObjectType[] FromMachineObjects(System.Collections.Generic.IEnumerable<IMachineObjectData> machineObjects)
        {
            return machineObjects == null ? null : machineObjects.Select(FromMachineObject).ToArray();
        }

        /// <summary>
        /// Gets the name of the description of the object.
        /// </summary>
        public string DescriptionName
        {
            get { return element != null ? (string)element.Attribute("descriptionName") : null; }
        }

        /// <summary>
        /// Creates the machine object with its description.
        /// </summary>
        /// <param name="getDescription">Gets a description by its name.</param>
        public MachineObjectData ToMachineObject(Func<string, IMachineObjectDescriptionData> getDescription)
        {
            var machineObject = new MachineObjectData();
            using (var reader = WireXml.CreateReader(element))
            {
                machineObject.ReadXml(reader);
            }
            var description = getDescription(machineObject.DescriptionName);
            if (description == null)
            {
                throw new Telbezo.Palplus.Base.Exceptions.PalInvalidResourceException(
                    string.Format("The description '{0}' of the machine object '{1}' is not known.", machineObject.DescriptionName, machineObject.Name));
            }
            ((IPartialSerialized)machineObject).CompleteDeserialization(new object[] { description });
            return machineObject;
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
