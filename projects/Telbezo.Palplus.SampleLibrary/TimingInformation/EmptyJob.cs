namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
	using System.Xml.Serialization;
	using System.Xml.Schema;

	/// <summary>
    /// An instance of this class hosts an empty job.
    /// </summary>
    public class EmptyJob : Job
    {
		/// <summary>
		/// Adds nothing to the base job; it stands for a job with no own content.
		/// </summary>
		public EmptyJob():base()
		{

		}
    }
}
