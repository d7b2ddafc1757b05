using System.Collections.Generic;

namespace Telbezo.Palplus.SampleLibrary.Resources
{
    /// <summary>
    /// Extension methods for sets of resources.
    /// </summary>
    public static class ResourceExtensions
    {
        /// <summary>
        /// Releases all locks and reserved positions of the resources, e.g. before a new batch.
        /// </summary>
        public static void ClearAllocations(this IEnumerable<Resource> resources)
        {
            foreach (var resource in resources)
            {
                // Resources with positions give up one locking block per UnLock.
                for (var i = 0; i < System.Math.Max(1, resource.PositionCount); i++)
                {
                    resource.UnLock();
                }

                var overlappingResource = resource as OverlappingResource;
                if (overlappingResource != null)
                {
                    overlappingResource.ReservedPositions.Clear();
                }
            }
        }
    }
}
