/*
 * Timing view of an action block. Its id, type, resource type, resource index and state are
 * read-only. Its resource id, start time and duration can be set by callers.
 */
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.SampleLibrary
{
    public interface IActionBlockTimingInformation
    {
        int Id { get; }

        ActionBlockType Type { get; }

        ResourceType AssignedResourceType { get; }
        
        string AssignedResourceId { get; set; }

        int AssignedResourceIndex { get; }

        int StartTime { get; set; }
        
        int Duration { get; set; }

        ActionBlockState State { get; }
    }
}
