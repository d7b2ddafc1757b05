/*
 * Holds a script as a plain string, hashes it as UTF-8 and round-trips it through one XML element
 * whose text is the script and whose entryPoint attribute is the entry point. A null script or
 * entry point is written as an empty string, so after a round trip an unset entry point comes back
 * as an empty string.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// A script given as plain text.
    /// </summary>
    public class PlainTextScriptSource : ScriptSource
    {
        /// <summary>
        /// Element name written by WriteXml; ReadXml does not compare the element it reads against
        /// this name.
        /// </summary>
        internal const string ElementName = "PlainTextScriptSource";

        public PlainTextScriptSource(string data, string entryPoint)
            : base(entryPoint)
        {
            this.Data = data;
        }

        /// <summary>
        /// Leaves Data and the entry point null until ReadXml fills them.
        /// </summary>
        internal PlainTextScriptSource()
            : base(null)
        {
        }

        /// <summary>
        /// The script text.
        /// </summary>
        public string Data { get; protected set; }

        /// <summary>
        /// The UTF-8 bytes of the script text.
        /// </summary>
        public override byte[] GetHashableData()
        {
            // A null script hashes the same as an empty one, so both give a zero-length array.
            return Encoding.UTF8.GetBytes(this.Data ?? string.Empty);
        }

        public override void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Skips a leading declaration, whitespace or comments so that the attribute and
            // content calls act on the element itself.
            reader.MoveToContent();
            // Read before the content, because ReadElementContentAsString moves the reader past
            // the end of the element; a missing attribute yields null.
            this.EntryPoint = reader.GetAttribute("entryPoint");
            this.Data = reader.ReadElementContentAsString();
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            writer.WriteStartElement(ElementName);
            writer.WriteAttributeString("entryPoint", this.EntryPoint ?? string.Empty);
            writer.WriteString(this.Data ?? string.Empty);
            writer.WriteEndElement();
        }
    }
}
