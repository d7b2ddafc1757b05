namespace Telbezo.Palplus.Integration.Controls.Infrastructure
{
    /// <summary>
    /// The text the overlapping chart shows for a sample instead of "Sample &lt;id&gt;".
    /// </summary>
    public class SampleItemDisplayInfo
    {
        /// <summary>Gets or sets the sample id.</summary>
        public string SampleId { get; set; }

        /// <summary>Gets or sets the text shown for the sample.</summary>
        public string DisplayText { get; set; }
    }
}
