/*
 * Exposes a custom tray container type as read-only properties over its DynamicModule values: two
 * flags, a teach-position offset and an obstacle cuboid. Each getter looks up its key with
 * TryGetValue and returns null when the lookup fails.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "TrayContainerTypeCustomDescription")]
    public class TrayContainerTypeCustom : DynamicModule
    {
        /// <summary>
        /// Internal, so only the driver assembly constructs it.
        /// </summary>
        internal TrayContainerTypeCustom() { }

        public static string TypeName
        {
            get { return "TrayContainerTypeCustomDescription"; }
        }

        /// <summary>
        /// Reflection read of the class attribute; [0] throws if the attribute is removed.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // ReSharper disable once PossibleNullReferenceException
                return
                    typeof (TrayContainerTypeCustom).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0]
                        as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// bool? keeps a missing flag distinct from a stored false.
        /// </summary>
        public bool? IsImmutable
        {
            get
            {
                bool res;
                if (TryGetValue("IsImmutable", out res))
                    return res;

                return null;
            }
        }

        public bool? IsEmbeddedResource
        {
            get
            {
                bool res;
                if (TryGetValue("IsEmbeddedResource", out res))
                    return res;

                return null;
            }
        }

        /// <summary>
        /// Returns the stored EuclideanVector object, or null when the key is absent; Obstacle
        /// below does the same with EuclideanCuboid.
        /// </summary>
        public EuclideanVector OffsetTeachPosition1
        {
            get
            {
                EuclideanVector res;
                if (TryGetValue("OffsetTeachPosition1", out res))
                    return res;

                return null;
            }
        }

        public EuclideanCuboid Obstacle
        {
            get
            {
                EuclideanCuboid res;
                if (TryGetValue("Obstacle", out res))
                    return res;

                return null;
            }
        }
    }
}
