namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// The built-in SetBusy: the injector (analyzer) is busy for the given time, e.g. with the run
    /// of the injected sample.
    /// </summary>
    public class SetBusyInstruction : SchedulingInstruction
    {
        public SetBusyInstruction()
            : base("SetBusy")
        {
            this.SampleListDurationParamName = string.Empty;
        }

        public IMachineObjectData Injector { get; set; }

        /// <summary>
        /// The busy time in seconds; int.MinValue when not known.
        /// </summary>
        public int Duration { get; set; }

        /// <summary>
        /// The sample-list parameter that gives the busy time, or empty.
        /// </summary>
        public string SampleListDurationParamName { get; set; }
    }
}
