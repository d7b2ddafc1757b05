/*
 * Describes a custom tray slot definition: the slot type it refers to, its default offset and
 * rotation relative to its parent, and two flags. Each getter fetches one key from the inherited
 * DynamicModule values via TryGetValue and returns null when that fails. Unlike TraySlotCustom,
 * this class implements no slot interface.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "TraySlotCustomDefDescription")]
    public class TraySlotCustomDef : DynamicModule
    {
        /// <summary>
        /// Internal, so only the driver assembly constructs it.
        /// </summary>
        internal TraySlotCustomDef() { }

        public static string TypeName
        {
            get { return "TraySlotCustomDefDescription"; }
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
                    typeof (TraySlotCustomDef).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0]
                        as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// A missing key yields null rather than false.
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

        public IModuleReference SlotType
        {
            get
            {
                IModuleReference res;
                if (TryGetValue("SlotType", out res))
                    return res;

                return null;
            }
        }

        /// <summary>
        /// Offset and rotation are separate keys, both read as EuclideanVector; nothing here
        /// combines them.
        /// </summary>
        public EuclideanVector DefaultOffsetFromParent
        {
            get
            {
                EuclideanVector res;
                if (TryGetValue("DefaultOffsetFromParent", out res))
                    return res;

                return null;
            }
        }

        public EuclideanVector DefaultRotationFromParent
        {
            get
            {
                EuclideanVector res;
                if (TryGetValue("DefaultRotationFromParent", out res))
                    return res;

                return null;
            }
        }
    }
}
