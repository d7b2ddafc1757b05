/*
 * Holds an object id and a resource key, together with the assembly that holds it when the
 * resource is embedded.
 */
using System;
using System.Reflection;

namespace Telbezo.Palplus.Base
{
    public class ResourceReference
    {
        public ResourceReference(Guid objectId, Assembly assembly, string resourceKey)
        {
            Assembly = assembly;
            ObjectId = objectId;
            ResourceKey = resourceKey;
        }

        public Guid ObjectId { get; }

        public bool IsEmbeddedResource()
        {
            // Depends only on whether an assembly was supplied.
            return Assembly != null;
        }

        public string ResourceKey { get; }

        public Assembly Assembly { get; }
    }
}
