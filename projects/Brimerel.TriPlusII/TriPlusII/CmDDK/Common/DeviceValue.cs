using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TriPlusII.CmDDK.Common
{
    /// <summary>
    /// A device of a driver configuration with its named text parameters.
    /// </summary>
    [Serializable]
    public class DeviceValue
    {
        /// <summary>
        /// The device's name in the configuration (not the name shown to the user).
        /// </summary>
        [XmlAttribute("name")]
        public string Name = "";

        /// <summary>
        /// The parameters, in the order of the configuration.
        /// </summary>
        [XmlElement("Parameter")]
        public List<DeviceParameterValue> Parameters = new List<DeviceParameterValue>();

        /// <summary>
        /// The value of the parameter of that name; null when there is none.
        /// </summary>
        public string GetParValue(string name)
        {
            DeviceParameterValue parameter = Parameters.Find(it => it.Name == name);
            return parameter == null ? null : parameter.Value;
        }

        /// <summary>
        /// Sets the value of the parameter of that name; the parameter is added when missing.
        /// </summary>
        public void SetParValue(string name, string value)
        {
            DeviceParameterValue parameter = Parameters.Find(it => it.Name == name);
            if (parameter == null)
            {
                Parameters.Add(DeviceParameterValue.New(name, value));
            }
            else
            {
                parameter.Value = value;
            }
        }
    }
}
