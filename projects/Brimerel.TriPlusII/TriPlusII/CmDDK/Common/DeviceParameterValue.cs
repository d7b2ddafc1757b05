using System;
using System.Xml.Serialization;

namespace TriPlusII.CmDDK.Common
{
    /// <summary>
    /// A named text parameter of a device; the value is the element's text.
    /// </summary>
    [Serializable]
    public class DeviceParameterValue
    {
        [XmlAttribute("name")]
        public string Name = "";

        [XmlText]
        public string Value = "";

        /// <summary>
        /// A parameter with that name and value.
        /// </summary>
        public static DeviceParameterValue New(string name, string value)
        {
            return new DeviceParameterValue { Name = name, Value = value };
        }
    }
}
