/*
 * Describes one resource by id, resource type and position count, and can be written to and read
 * from XML through IXmlSerializable.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System.Xml.Serialization;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.SampleLibrary.TimingInformation;

    public interface IResourceDescription : IXmlSerializable
    {
        string ResourceId { get; }

        ResourceType ResourceType { get; }

        int PositionCount { get; }
    }
}
