using System.Xml;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Extends the <see cref="ParameterXmlSerializer"/> by a method for writing to the namespace 
    /// http://telbezo.ch/pal3/api/v1/.
    /// </summary>
    public class ParameterXmlSerializerApi : ParameterXmlSerializer
    {
        /// <summary>
        /// Writes the parameter to the namespace http://telbezo.ch/pal3/api/v1/. This namespace is used in client server communictaion.
        /// </summary>
        /// <param name="writer">The xml writer.</param>
        /// <param name="parameter">The parameter instance.</param>
        public void WriteXml(XmlWriter writer, IParameter parameter)
        {
            // Client–server messages use this namespace, so both sides must agree on it.
            WriteXml(writer, parameter, "http://telbezo.ch/pal3/api/v1/");
        }
    }
}
