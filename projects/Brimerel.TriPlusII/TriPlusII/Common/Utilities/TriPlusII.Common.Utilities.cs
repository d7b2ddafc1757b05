using System.IO;
using System.Xml;

namespace TriPlusII.Common.Utilities
{
    /// <summary>
    /// Helper class for mainipulating xml
    /// </summary>
    public static class XmlUtility
    {
        #region Public Methods

        /// <summary>
        /// Converts an XmlDocument to a string.
        /// </summary>
        /// <param name="xmlDocument"></param>
        /// <returns>String representation of the xml</returns>
        public static string XmlDocument2String(XmlDocument xmlDocument)
        {
            // Save writes through a StringWriter, whose encoding is UTF-16, so any XML declaration
            // in the returned string says UTF-16 whatever encoding the document was loaded with.
            string xml = null;
            using (StringWriter sw = new StringWriter())
            {
                xmlDocument.Save(sw);
                xml = sw.ToString();
            }
            return xml;
        }


        /// <summary>
        /// Converts a string to an XmlDocument
        /// </summary>
        /// <param name="xml"></param>
        /// <returns>XmlDocument representation of the input value</returns>
        public static XmlDocument String2XmlDocument(string xml)
        {
            XmlDocument xmlDoc = null;
            using (StringReader sr = new StringReader(xml))
            {
                XmlDocument doc = new XmlDocument();
                // Clearing the resolver stops Load from fetching external DTDs or entities named
                // in the text, so parsing uses only the given string. Malformed or empty text
                // makes Load throw XmlException.
                doc.XmlResolver = null;
                doc.Load(sr);
                xmlDoc = doc;
            }
            return xmlDoc;
        }

        #endregion

    }
}
