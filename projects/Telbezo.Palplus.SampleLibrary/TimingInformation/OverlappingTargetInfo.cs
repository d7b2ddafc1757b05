/*
 * Internal value pair of a resource name and its carrying capacity.
 */
namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    internal struct OverlappingTargetInfo
    {
        public string ResourceName;
        public int CarryingCapacity;
    }
}
