namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// A plain-text script that is kept in a (temporary) file until it is needed: the scheduler
    /// calls <see cref="ReadTempFile"/> before it generates the sample's script, and from then on
    /// it is an ordinary <see cref="PlainTextScriptSource"/>.
    /// </summary>
    /// <remarks>
    /// In XML it is a <c>TempFileScriptSource</c> element with the attributes entryPoint and
    /// filePath (an absolute file URI); the file is not read for writing or reading the element.
    /// </remarks>
    public class TempFileScriptSource : PlainTextScriptSource
    {
        internal new const string ElementName = "TempFileScriptSource";

        public TempFileScriptSource(Uri filePath, string entryPoint)
            : base(null, entryPoint)
        {
            if (filePath == null)
            {
                throw new ArgumentNullException("filePath");
            }

            this.FilePath = filePath;
        }

        public TempFileScriptSource(string filePath, string entryPoint)
            : this(new Uri(Path.GetFullPath(filePath)), entryPoint)
        {
        }

        internal TempFileScriptSource()
        {
        }

        /// <summary>
        /// The file that holds the script (UTF-8 text).
        /// </summary>
        public Uri FilePath { get; private set; }

        /// <summary>
        /// Reads the script text from the given file (normally <c>FilePath.LocalPath</c>).
        /// </summary>
        public void ReadTempFile(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentException("is null or empty", "path");
            }

            this.Data = File.ReadAllText(path, Encoding.UTF8);
        }

        public override void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            reader.MoveToContent();
            this.EntryPoint = reader.GetAttribute("entryPoint");
            var filePath = reader.GetAttribute("filePath");
            if (string.IsNullOrEmpty(filePath))
            {
                throw new XmlException("missing attribute 'filePath'");
            }

            this.FilePath = new Uri(filePath, UriKind.Absolute);
            reader.Skip();
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            writer.WriteStartElement(ElementName);
            writer.WriteAttributeString("entryPoint", this.EntryPoint ?? string.Empty);
            writer.WriteAttributeString("filePath", this.FilePath == null ? string.Empty : this.FilePath.AbsoluteUri);
            writer.WriteEndElement();
        }
    }
}
