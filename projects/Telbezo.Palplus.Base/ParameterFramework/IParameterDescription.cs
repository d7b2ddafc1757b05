#pragma warning disable 1591

using System;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Base interface to parameter description
    /// </summary>
    public interface IParameterDescription
    {
        /// <summary>
        /// The type of the parameter value
        /// </summary>
        Type ValueType { get; }
        /// <summary>
        /// Minimum value
        /// </summary>
        object MinValue { get; }

        /// <summary>
        /// Access level needed to change this parameter; see HasPermission.
        /// </summary>
        AccessLevels AccessLevel { get; }
        /// <summary>
        /// Settable, so visibility can change after the description is built.
        /// </summary>
        VisibilityLevels Visibility { get; set; }

        /// <summary>
        /// Maximum value
        /// </summary>
        object MaxValue { get; }
        /// <summary>
        /// Default Value
        /// </summary>
        object DefaultValue { get; }
        /// <summary>
        /// Do we have a Default value
        /// </summary>
        bool HasDefault { get; set; }

        /// <summary>
        /// Tells whether the given user role may access this parameter, judged against AccessLevel.
        /// </summary>
        bool HasPermission(AccessLevels userRole);
        /// <summary>
        /// Units increment for counter parameters
        /// </summary>
        object IncrementValue { get; }
        /// <summary>
        /// Has the parameter a bounded range
        /// </summary>
        bool HasBounds { get; }
        /// <summary>
        /// Parameter name
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Display name of the parameter
        /// </summary>
        string DisplayName { get; }
        /// <summary>
        /// Enumeration interface
        /// </summary>
        IEnumeration EnumValues { get; }
        /// <summary>
        /// Attributes of the parameter
        /// </summary>
        ParameterAttributes Attributes { get; set; }

        /// <summary>
        /// Has the parameter the Mandatory attribute
        /// </summary>
        bool IsMandatory { get; }
        /// <summary>
        /// Has the parameter the ReadOnly attribute
        /// </summary> 
        bool IsReadOnly { get; }
        /// <summary>
        /// Has the parameter the ClientAccessible attribute
        /// </summary>
        bool IsClientAccessible { get; }
        /// <summary>
        /// Has the parameter the Persistent attribute
        /// </summary>
        bool IsPersistent { get;  }
        /// <summary>
        /// Is the parameter  initialized automaticly
        /// </summary>
        bool IsSelfInitialized { get; }
        /// <summary>
        /// Has the parameter the HardwareBased attribute
        /// </summary>
        bool IsHardwareBased { get; }
        /// <summary>
        /// Has the parameter the Documented attribute
        /// </summary>
        bool IsDocumented { get; }
        /// <summary>
        /// Has the parameter the RelativePrecision attribute
        /// </summary>
        bool IsRelativePrecision { get; }

        /// <summary>
        /// Is the parameter dataloggable
        /// </summary>
        bool IsDataLoggable { get; }
        /// <summary>
        /// Is the parameter versionable
        /// </summary>
        bool IsVersionable { get; }
        /// <summary>
        /// Is the parameter obsolete
        /// </summary>
        bool IsObsolete { get; }
        /// <summary>
        /// is this an enumeration parameter (if true you can cast this object to an Enumeration type)
        /// </summary>
        bool IsEnumeration { get; }
        /// <summary>
        /// Get the unit of this parameter if defined
        /// </summary>
        Unit Unit { get; }
        /// <summary>
        /// true if the parameter has a unit
        /// </summary>
        bool HasUnit { get; }


        /// <summary>
        /// Direction of the parameter
        /// </summary>
        ParameterDirection Direction { get; }

        /// <summary>
        /// Name of what MinValue, MaxValue or DefaultValue depends on, when HasPropertyDependency
        /// returns true for that property.
        /// </summary>
        string GetPropertyDependency(ParameterProperty parameterProperty);
        bool HasPropertyDependency(ParameterProperty parameterProperty);

        /// <summary>
        /// Builds a parameter of this description's value type from an untyped value.
        /// </summary>
        IParameter CreateParameterFromObject(object value);

        /// <summary>
        /// Untyped form of CheckValue on the typed description: checks a value against this
        /// parameter's rules.
        /// </summary>
        void CheckValueObject(object value);

        /// <summary>
        /// Settable ordering key for parameter lists.
        /// </summary>
        int Sort { get; set; }
        /// <summary>
        /// untyped version of the 
        /// </summary>
        object InternalData { get; }
    }
}
