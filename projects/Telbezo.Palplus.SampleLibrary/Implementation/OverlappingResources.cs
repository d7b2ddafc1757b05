namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Telbezo.Palplus.SampleLibrary.Resources;

    /// <summary>
    /// The overlapping resources (incubators, ...) available to a sample, looked up by the id of
    /// their machine object.
    /// </summary>
    internal sealed class OverlappingResources
    {
        private readonly IList<IOverlappingResource> resources;

        public OverlappingResources(IEnumerable<IOverlappingResource> resources)
        {
            if (resources == null)
            {
                throw new ArgumentNullException("resources");
            }

            this.resources = resources.ToList();
        }

        /// <summary>
        /// Takes a free position of the resource for the scope; false when none is free or the
        /// resource is unknown.
        /// </summary>
        public bool TryAllocate(Guid objectId, string scope, out int position)
        {
            position = -1;
            var resource = this.Find(objectId);
            return resource != null && resource.TryAllocate(scope, out position);
        }

        /// <summary>
        /// Frees the position of the resource.
        /// </summary>
        public void Release(Guid objectId, int position)
        {
            var resource = this.Find(objectId);
            if (resource != null)
            {
                resource.Release(position);
            }
        }

        /// <summary>
        /// Frees every position that the scope holds in any of the resources.
        /// </summary>
        public void ReleaseAll(string scope)
        {
            foreach (var resource in this.resources)
            {
                resource.ReleaseAll(scope);
            }
        }

        private IOverlappingResource Find(Guid objectId)
        {
            return this.resources.FirstOrDefault(resource => resource.ObjectId == objectId);
        }
    }
}
