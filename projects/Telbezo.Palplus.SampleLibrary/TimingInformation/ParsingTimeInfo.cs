namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    /// <summary>
    /// The time the robot needs to parse the script before the first activity; it grows with the
    /// script size.
    /// </summary>
    public class ParsingTimeInfo : SchedulingInstruction
    {
        public ParsingTimeInfo()
            : base("Parsing")
        {
        }

        /// <summary>
        /// Number of characters of the script.
        /// </summary>
        public int ScriptSize { get; set; }
    }
}
