/*
 * Declares an assembly-level attribute, usable several times per assembly and not inherited, that
 * pairs a provider name with a provider Type. The constructor rejects a null or empty name with
 * ArgumentException and a null type with ArgumentNullException before storing either value.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Telbezo.Palplus.Base.Extensions
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    [SuppressMessage("Microsoft.Design", "CA1019:DefineAccessorsForAttributeArguments", Justification = "All properties are accessible while using the type safe constructor")]
    public sealed class ExtensionProviderAttribute : Attribute
    {
        public ExtensionProviderAttribute(string name, Type type)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("name attribute invalid");
            }
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            Name = name;
            ProviderType = type;
        }

        public string Name { get; set; }

        public Type ProviderType { get; set; }
    }
}
