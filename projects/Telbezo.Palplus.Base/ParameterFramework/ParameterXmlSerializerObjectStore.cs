using System.Xml;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Extends the <see cref="ParameterXmlSerializer"/> by a method for writing to the namespace 
    /// http://telbezo.ch/pal3/objectstore/v1/.
    /// </summary>
    public class ParameterXmlSerializerObjectStore : ParameterXmlSerializer
    {
        /// <summary>
        /// Writes the parameter to the namespace http://telbezo.ch/pal3/objectstore/v1/. This namespace is used for storing modules and 
        /// machine configurations.
        /// </summary>
        /// <param name="writer">The xml writer.</param>
        /// <param name="parameter">The parameter instance.</param>
        public void WriteXml(XmlWriter writer, IParameter parameter)
        {
            // Stored modules and machine configurations use this namespace; documents written here
            // must be read with the same element names.
            WriteXml(writer, parameter, "http://telbezo.ch/pal3/objectstore/v1/");
        }
    }
}
