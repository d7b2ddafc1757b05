namespace Telbezo.Palplus.SampleLibrary
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Values are explicit so that serialized states keep their meaning if members are reordered.
    /// </summary>
    [DataContract]
    public enum SampleState
    {
        /// <summary>
        /// The default value of the enum.
        /// </summary>
        NotAssigned = 0,
        Created = 1,
        Queued = 2,
        Parsed = 3,
        Running = 4,
        Done = 5,
        Refused = 6,
        Deleted = 7,
        Aborted = 8,
        Error = 9
    }

}
