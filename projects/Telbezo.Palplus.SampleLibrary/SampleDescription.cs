namespace Telbezo.Palplus.SampleLibrary
{
    using Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinition;

    /// <summary>
    /// Describes a sample to create: its script, method and sample definitions; Create builds the
    /// sample (see <see cref="SampleBuilder"/>).
    /// </summary>
    public class SampleDescription : SampleBuilder
    {
    }
}
