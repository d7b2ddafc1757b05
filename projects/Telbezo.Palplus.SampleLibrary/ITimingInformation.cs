/*
 * XML-serializable timing data made of the allocated resource descriptions and the per-sample
 * timings.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    using Telbezo.Palplus.SampleLibrary.TimingInformation;
    using System.Collections;

    public interface ITimingInformation : IXmlSerializable
    {
        IEnumerable<IResourceDescription> AllocatedResources { get; }

        IEnumerable<ISampleTimingInformation> SampleTimings { get; }
    }
}
