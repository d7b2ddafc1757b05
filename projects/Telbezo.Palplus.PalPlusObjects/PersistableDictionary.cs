namespace Telbezo.Palplus.PalPlusObjects
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// Dictionary that implements IXmlSerializable
    /// </summary>
    /// <typeparam name="TKey">Type of keys</typeparam>
    /// <typeparam name="TValue">Type of values</typeparam>
    public class PersistableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// The reader must be on an items element, or on the element that wraps it. The items
        /// element holds item elements, each with a key and a
        /// value child. A repeated key makes Add throw ArgumentException.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            var wrapped = !reader.IsStartElement("items");
            if (wrapped)
            {
                reader.ReadStartElement();
            }

            if (!reader.IsStartElement("items"))
            {
                throw new XmlException("Element 'items' is missing.");
            }

            var itemsEmpty = reader.IsEmptyElement;
            reader.ReadStartElement("items");

            var keySerializer = new XmlSerializer(typeof(TKey));
            var valueSerializer = new XmlSerializer(typeof(TValue));

            while (!itemsEmpty && reader.MoveToContent() != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");
                reader.ReadStartElement("key");
                var key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement("value");
                var value = (TValue)valueSerializer.Deserialize(reader);
                this.Add(key, value);

                // Close the value and item elements before moving on to the next item.
                reader.ReadEndElement();
                reader.ReadEndElement();
            }

            if (!itemsEmpty)
            {
                reader.ReadEndElement();
            }

            if (wrapped)
            {
                reader.ReadEndElement();
            }
        }

        /// <summary>
        /// Writes the layout ReadXml expects. Each key and value goes through an XmlSerializer for
        /// its declared type.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("items");

            var keySerializer = new XmlSerializer(typeof(TKey));
            var valueSerializer = new XmlSerializer(typeof(TValue));

            foreach (var key in this.Keys)
            {
                writer.WriteStartElement("item");
                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                writer.WriteStartElement("value");
                var value = this[key];
                valueSerializer.Serialize(writer, value);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }
    }
}
