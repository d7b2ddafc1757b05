namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.Xml;
    using System.Xml.Schema;

    /// <summary>
    /// Base of the script sources: a script (or the encrypted form of it) and its entry point. In
    /// XML a source is one element that names its kind (see <see cref="FromXml"/>).
    /// </summary>
    public abstract class ScriptSource : IScriptSource
    {
        protected ScriptSource(string entryPoint)
        {
            this.EntryPoint = entryPoint;
        }

        /// <summary>
        /// Name of the procedure the script is started with.
        /// </summary>
        public string EntryPoint { get; protected set; }

        public abstract byte[] GetHashableData();

        /// <summary>
        /// Reads a script source element: a <see cref="PlainTextScriptSource"/>, an
        /// <see cref="EncryptedScriptSource"/> or a <see cref="TempFileScriptSource"/>. The reader
        /// is left after the element.
        /// </summary>
        public static IScriptSource FromXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            reader.MoveToContent();
            ScriptSource source;
            switch (reader.LocalName)
            {
                case PlainTextScriptSource.ElementName:
                    source = new PlainTextScriptSource();
                    break;
                case EncryptedScriptSource.ElementName:
                    source = new EncryptedScriptSource();
                    break;
                case TempFileScriptSource.ElementName:
                    source = new TempFileScriptSource();
                    break;
                default:
                    throw new XmlException("Unknown script source element: " + reader.LocalName);
            }

            source.ReadXml(reader);
            return source;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the source from its element; the reader is left after the element.
        /// </summary>
        public abstract void ReadXml(XmlReader reader);

        /// <summary>
        /// Writes the source as one element.
        /// </summary>
        public abstract void WriteXml(XmlWriter writer);

        public virtual void Dispose()
        {
        }
    }
}
