/*
 * Exposes an item position module as typed, read-only properties over the key–value store
 * inherited from DynamicModule. Each getter passes its own key to TryGetValue and returns the
 * value, or null when the lookup fails, so callers must treat every property as optional.
 * ResetTeaching_Enum builds on ResetTeaching by parsing its number into ResetTeachingOptions.
 */
using System;

using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "ItemPositionDescription")]
    public class ItemPosition : DynamicModule, ITeachTarget
    {
        /// <summary>
        /// Internal, so only code inside the driver assembly can construct the module with new.
        /// </summary>
        internal ItemPosition() { }

        /// <summary>
        /// Returns the same literal given to the DriverModelObject attribute above; keep the two in
        /// step, since Metadata reads the attribute while this property does not.
        /// </summary>
        public static string TypeName
        {
            get { return "ItemPositionDescription"; }
        }

        /// <summary>
        /// Reads this type's own DriverModelObject attribute by reflection, with inherit set to
        /// false; indexing [0] throws IndexOutOfRangeException if the attribute is taken off the
        /// class.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // ReSharper disable once PossibleNullReferenceException
                return
                    typeof (ItemPosition).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0]
                        as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Nullable value getters keep a missing key apart from zero: a failed lookup gives null,
        /// while a stored 0 gives 0.
        /// </summary>
        public int? MaxIndex
        {
            get
            {
                int res;
                if (TryGetValue("MaxIndex", out res))
                    return res;

                return null;
            }
        }

        public IModuleReference ItemType
        {
            get
            {
                IModuleReference res;
                if (TryGetValue("ItemType", out res))
                    return res;

                return null;
            }
        }

        public bool? PositiveStripDirection
        {
            get
            {
                bool res;
                if (TryGetValue("PositiveStripDirection", out res))
                    return res;

                return null;
            }
        }

        public double? StripDirectionX
        {
            get
            {
                double res;
                if (TryGetValue("StripDirectionX", out res))
                    return res;

                return null;
            }
        }

        public double? StripDirectionY
        {
            get
            {
                double res;
                if (TryGetValue("StripDirectionY", out res))
                    return res;

                return null;
            }
        }

        public Quantity StripHeight
        {
            get
            {
                Quantity res;
                if (TryGetValue("StripHeight", out res))
                    return res;

                return null;
            }
        }

        public int? PositionCount
        {
            get
            {
                int res;
                if (TryGetValue("PositionCount", out res))
                    return res;

                return null;
            }
        }

        public enum ResetTeachingOptions
        {
            No = 0,

            ItemTypeChanged = 1,
        }

        /// <summary>
        /// Formats ResetTeaching as digits and lets Enum.Parse read them, so 1 becomes "1" and then
        /// ItemTypeChanged. A number with no member, such as 5, still parses, to an unnamed value.
        /// Read only when ResetTeaching has a value, or Enum.Parse throws ArgumentException.
        /// </summary>
        public ResetTeachingOptions ResetTeaching_Enum
        {
            get { return (ResetTeachingOptions) Enum.Parse(typeof (ResetTeachingOptions), ResetTeaching.ToString()); }
        }

        public int? ResetTeaching
        {
            get
            {
                int res;
                if (TryGetValue("ResetTeaching", out res))
                    return res;

                return null;
            }
        }
    }
}
