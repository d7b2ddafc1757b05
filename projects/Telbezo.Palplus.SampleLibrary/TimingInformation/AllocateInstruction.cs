namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// The built-in Allocate: takes a position of an overlapping resource (e.g. an incubator).
    /// </summary>
    public class AllocateInstruction : SchedulingInstruction
    {
        public AllocateInstruction()
            : base("Allocate")
        {
        }

        /// <summary>
        /// The overlapping resource.
        /// </summary>
        public IMachineObjectData Resource { get; set; }

        /// <summary>
        /// The allocated position, which the matching Release names.
        /// </summary>
        public int ReturnValue { get; set; }
    }
}
