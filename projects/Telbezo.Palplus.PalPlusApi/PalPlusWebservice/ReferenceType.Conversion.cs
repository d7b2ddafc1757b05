using System;
using System.Xml.Linq;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// Conversion between the wire form of a reference and <see cref="MachineObjectReference"/>.
    /// </summary>
    public partial class ReferenceType
    {
        /// <summary>
        /// Creates the wire form of a reference; null for null.
        /// </summary>
        public static ReferenceType FromReference(MachineObjectReference reference)
        {
            if (reference == null)
            {
                return null;
            }
            var element = WireXml.Build("Reference", writer => reference.WriteXml(writer));
            return new ReferenceType
            {
                descriptionName = (string)element.Attribute("descriptionName"),
                objectId = (string)element.Attribute("objectId"),
                name = (string)element.Attribute("name"),
            };
        }

        /// <summary>
        /// Creates the wire form of references; null for null.
        /// </summary>
        public static ReferenceType[] FromReferences(System.Collections.Generic.IEnumerable<MachineObjectReference> references)
        {
            return references == null ? null : System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(references, FromReference));
        }

        /// <summary>
        /// Creates the reference this wire form stands for.
        /// </summary>
        public MachineObjectReference ToReference()
        {
            var element = new XElement(XName.Get("Reference", WireXml.Namespace),
                new XAttribute("descriptionName", descriptionName ?? string.Empty));
            if (!string.IsNullOrEmpty(objectId))
            {
                element.Add(new XAttribute("objectId", objectId));
            }
            if (!string.IsNullOrEmpty(name))
            {
                element.Add(new XAttribute("name", name));
            }
            using (var reader = WireXml.CreateReader(element))
            {
                return MachineObjectReference.FromXml(reader);
            }
        }

        /// <summary>
        /// Creates the references of wire forms; null for null.
        /// </summary>
        public static MachineObjectReference[] ToReferences(ReferenceType[] references)
        {
            return references == null ? null : Array.ConvertAll(references, r => r == null ? null : r.ToReference());
        }
    }
}
