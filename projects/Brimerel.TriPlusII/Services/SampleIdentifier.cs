using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Brimerel.TriPlusII.Services
{
    /// <summary>
    /// SampleIdentifier
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot("SampleIdentifier")]
    public class SampleIdentifier
    {
        /// <summary>
        /// NamedPosition
        /// </summary>
        [DataMember]
        public string NamedPosition { get; set; }

        /// <summary>
        /// MethodName
        /// </summary>
        [DataMember]
        public string MethodName { get; set; }
    }
}
