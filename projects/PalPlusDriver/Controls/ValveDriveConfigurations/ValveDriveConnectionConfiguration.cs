/*
 * Describes one valve drive connection as a serializable record.
 */
namespace Telbezo.Palplus.Integration.Driver.Controls.ValveDriveConfigurations
{
    using System.Runtime.Serialization;

    [DataContract]
    public class ValveDriveConnectionConfiguration
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string StartParentObject { get; set; }
        /// <summary>
        /// The start and the target each pair a parent object string with an integer child value.
        /// </summary>
        [DataMember]
        public int StartChildObject { get; set; }
        [DataMember]
        public string TargetParentObject { get; set; }
        [DataMember]
        public int TargetChildObject { get; set; }
        [DataMember]
        public string Type { get; set; }
    }
}
