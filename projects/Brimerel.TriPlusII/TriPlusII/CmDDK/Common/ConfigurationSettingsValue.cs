using System;
using System.Xml.Serialization;
using Brimerel.TriPlusII.DataObjects;

namespace TriPlusII.CmDDK.Common
{
    /// <summary>
    /// Settings stored with the driver configuration: the driver's instance id and the vial
    /// range that the connected instrument reported.
    /// </summary>
    [Serializable]
    [XmlRoot("ConfigurationSettings")]
    public class ConfigurationSettingsValue : ValueObjectBase
    {
        /// <summary>
        /// The vial range used while no instrument has reported its own.
        /// </summary>
        public const int MinVial_Default = 1;
        public const int MaxVial_Default = 2304;

        /// <summary>
        /// The instance id of the driver (tags its log lines, offsets its service ports).
        /// </summary>
        public int InstID = 0;

        /// <summary>
        /// The first vial position.
        /// </summary>
        public int MinVial = MinVial_Default;

        /// <summary>
        /// The last vial position.
        /// </summary>
        public int MaxVial = MaxVial_Default;

        /// <summary>
        /// Back to the default vial range; the instance id stays.
        /// </summary>
        public void Reset()
        {
            MinVial = MinVial_Default;
            MaxVial = MaxVial_Default;
        }
    }
}
