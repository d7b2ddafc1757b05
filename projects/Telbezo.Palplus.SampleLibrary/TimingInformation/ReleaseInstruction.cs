namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// The built-in Release: frees a position of an overlapping resource taken by Allocate.
    /// </summary>
    public class ReleaseInstruction : SchedulingInstruction
    {
        public ReleaseInstruction()
            : base("Release")
        {
        }

        public IMachineObjectData Resource { get; set; }

        public int Position { get; set; }
    }
}
