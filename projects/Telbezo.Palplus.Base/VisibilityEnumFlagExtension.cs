using System;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Flag tests for enums: visibility components and a flag test that works for every enum type.
    /// </summary>
    public static class VisibilityEnumFlagExtension
    {
        /// <summary>
        /// Tells whether the visibility level includes the component.
        /// </summary>
        public static bool HasComponent(this VisibilityLevels visibility, VisibilityComponents component)
        {
            return ((VisibilityComponents)visibility & component) == component;
        }

        /// <summary>
        /// Tells whether all bits of <paramref name="flag"/> are set in <paramref name="value"/>.
        /// Both must be of the same enum type.
        /// </summary>
        public static bool HasFlag(Enum value, Enum flag)
        {
            if (value == null) throw new ArgumentNullException("value");
            if (flag == null) throw new ArgumentNullException("flag");
            if (value.GetType() != flag.GetType())
            {
                throw new ArgumentException("The flag must be of the type " + value.GetType().Name, "flag");
            }
            ulong bits = ToUInt64(flag);
            return (ToUInt64(value) & bits) == bits;
        }

        private static ulong ToUInt64(Enum value)
        {
            // Unsigned 64-bit enums may exceed long; all other underlying types fit into long.
            if (Type.GetTypeCode(Enum.GetUnderlyingType(value.GetType())) == TypeCode.UInt64)
            {
                return Convert.ToUInt64(value);
            }
            return unchecked((ulong)Convert.ToInt64(value));
        }
    }
}
