/*
 * Exposes a custom tray slot type with two optional flags, IsImmutable and IsEmbeddedResource,
 * each read from the DynamicModule values through TryGetValue and returned as null when the lookup
 * fails.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "TraySlotTypeCustomDescription")]
    public class TraySlotTypeCustom : DynamicModule, ITraySlotType
    {
        /// <summary>
        /// Internal, so only the driver assembly constructs it.
        /// </summary>
        internal TraySlotTypeCustom() { }

        public static string TypeName
        {
            get { return "TraySlotTypeCustomDescription"; }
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
                    typeof (TraySlotTypeCustom).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0]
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
    }
}
