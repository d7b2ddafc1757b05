/*
 * Declares a parameterless callback delegate and the three-valued AbortOrigin enum.
 */
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    public delegate void OnSampleWaitsForActivityConfirmation();

    public enum AbortOrigin { Error, User, Terminal }
}
