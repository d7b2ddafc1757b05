#pragma warning disable 1591

using System.Collections.Generic;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Base interface for enumerations
    /// </summary>
    public interface IEnumeration
    {
        /// <summary>
        /// the enum values
        /// </summary>
        System.Collections.Generic.IEnumerable<object> EnumValues { get; }
        /// <summary>
        /// the names of the enum value
        /// </summary>
        System.Collections.Generic.IEnumerable<string> EnumNames { get; }
        /// <summary>
        /// Is over all values allowed
        /// </summary>
        bool IsNoneAllowed { get; set; }

        /// <summary>
        /// Index is a position in this enumeration, in step with EnumNames and IndexOf.
        /// </summary>
        object GetEnumValue(int index);
        /// <summary>
        /// Name shown for the option at the given position.
        /// </summary>
        string GetEnumOptionName(int index);
        /// <summary>
        /// Reverse of GetEnumOptionName: maps an option name back to its value.
        /// </summary>
        object GetValueByOptionName(string enumOptionName);
        int Count { get; }
        /// <summary>
        /// Position of a value, usable with GetEnumValue and GetEnumOptionName.
        /// </summary>
        int IndexOf(object value);
    }
}
