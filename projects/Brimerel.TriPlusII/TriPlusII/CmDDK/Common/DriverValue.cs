using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TriPlusII.CmDDK.Common
{
    /// <summary>
    /// The driver element of a configuration: the devices of the driver.
    /// </summary>
    [Serializable]
    public class DriverValue
    {
        /// <summary>
        /// The devices, in the order of the configuration.
        /// </summary>
        [XmlElement("Device")]
        public List<DeviceValue> Devices = new List<DeviceValue>();

        /// <summary>
        /// The device of that name; null when there is none.
        /// </summary>
        public DeviceValue GetDevice(string name)
        {
            return Devices.Find(device => device.Name == name);
        }
    }
}
