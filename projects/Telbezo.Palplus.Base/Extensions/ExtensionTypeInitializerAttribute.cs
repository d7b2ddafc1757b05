/*
 * Defines a marker attribute for methods, allowed once per method and not inherited, that carries
 * no data and has only a parameterless constructor.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Telbezo.Palplus.Base.Extensions
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    [SuppressMessage("Microsoft.Design", "CA1019:DefineAccessorsForAttributeArguments",
        Justification = "All properties are accessible while using the type safe constructor")]
    public class ExtensionTypeInitializerAttribute : Attribute
    {
        public ExtensionTypeInitializerAttribute()
        {
        }
    }
}
