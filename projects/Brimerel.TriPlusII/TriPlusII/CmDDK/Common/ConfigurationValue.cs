using System;
using System.Xml.Serialization;
using Brimerel.TriPlusII.DataObjects;

namespace TriPlusII.CmDDK.Common
{
    /// <summary>
    /// The configuration of the data-system driver as the data system stores it:
    /// &lt;Configuration&gt;&lt;Driver&gt;&lt;Device name="..."&gt;&lt;Parameter name="..."&gt;value&lt;/Parameter&gt;...
    /// Both the configuration plug-in and the driver read and write it.
    /// </summary>
    [Serializable]
    [XmlRoot("Configuration")]
    public class ConfigurationValue : ValueObjectBase
    {
        /// <summary>
        /// The driver and its devices.
        /// </summary>
        [XmlElement("Driver")]
        public DriverValue Driver = new DriverValue();
    }
}
