using System;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// The outcome of activities started with StartActivities: the result of each activity, or the error
    /// that ended the execution.
    /// </summary>
    [XmlType(Namespace = WireXml.Namespace)]
    public class ActivitiesResultType
    {
        /// <summary>
        /// The id the client gave the execution.
        /// </summary>
        [XmlAttribute("executionId")]
        public Guid ExecutionId { get; set; }

        /// <summary>
        /// The results of the activities, in their order; null if <see cref="Error"/> is set.
        /// </summary>
        [XmlArrayItem("ActivityResult")]
        public ActivityResultType[] Results { get; set; }

        /// <summary>
        /// The error that ended the execution, null if the results are there.
        /// </summary>
        public ErrorType Error { get; set; }
    }
}
