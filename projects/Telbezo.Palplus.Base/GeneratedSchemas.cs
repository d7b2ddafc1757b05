using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Stands in for the schema files of <see cref="XmlSerialization"/> when they are not available.
    /// </summary>
    /// <remarks>
    /// An <see cref="IXmlSerializable"/> type with <see cref="XmlSchemaProviderAttribute"/> adds the
    /// schema of its namespace in its provider method and returns the name of its schema type; the
    /// <see cref="XmlSerializer"/> requires that type to be declared in that schema. When a provider
    /// method asks for a schema, its type name is found by calling the method once more (it then
    /// gets empty schemas), and the generated schema of each namespace declares every name found so
    /// far as an open type (any content, any attributes).
    /// </remarks>
    internal static class GeneratedSchemas
    {
        private static readonly object syncRoot = new object();
        private static readonly Dictionary<string, SortedSet<string>> typeNames = new Dictionary<string, SortedSet<string>>();
        private static readonly Dictionary<string, XmlSchema> schemas = new Dictionary<string, XmlSchema>();
        private static readonly Dictionary<MethodBase, XmlQualifiedName> providers = new Dictionary<MethodBase, XmlQualifiedName>();

        /// <summary>
        /// Set while a provider method is called to learn its type name.
        /// </summary>
        [ThreadStatic]
        private static bool collecting;

        /// <summary>
        /// Gets the generated schema of the namespace, declaring the type name of the calling
        /// provider method.
        /// </summary>
        public static XmlSchema Get(string targetNamespace)
        {
            if (collecting)
            {
                return CreateSchema(targetNamespace, Enumerable.Empty<string>());
            }
            var name = GetCallingProviderTypeName();
            lock (syncRoot)
            {
                if (name != null && !string.IsNullOrEmpty(name.Name))
                {
                    SortedSet<string> names;
                    if (!typeNames.TryGetValue(name.Namespace, out names))
                    {
                        names = new SortedSet<string>(StringComparer.Ordinal);
                        typeNames.Add(name.Namespace, names);
                    }
                    if (names.Add(name.Name))
                    {
                        schemas.Remove(name.Namespace);
                    }
                }
                XmlSchema schema;
                if (!schemas.TryGetValue(targetNamespace, out schema))
                {
                    SortedSet<string> names;
                    typeNames.TryGetValue(targetNamespace, out names);
                    schema = CreateSchema(targetNamespace, names ?? Enumerable.Empty<string>());
                    schemas.Add(targetNamespace, schema);
                }
                return schema;
            }
        }

        /// <summary>
        /// Finds the innermost schema provider method on the stack and returns the type name it
        /// returns; null without one.
        /// </summary>
        private static XmlQualifiedName GetCallingProviderTypeName()
        {
            foreach (var frame in new StackTrace(false).GetFrames() ?? new StackFrame[0])
            {
                var method = frame.GetMethod() as MethodInfo;
                if (method == null || !IsProviderMethod(method))
                {
                    continue;
                }
                lock (syncRoot)
                {
                    XmlQualifiedName known;
                    if (providers.TryGetValue(method, out known))
                    {
                        return known;
                    }
                }
                XmlQualifiedName name = null;
                collecting = true;
                try
                {
                    name = method.Invoke(null, new object[] { new XmlSchemaSet() }) as XmlQualifiedName;
                }
                catch (Exception)
                {
                    name = null;
                }
                finally
                {
                    collecting = false;
                }
                lock (syncRoot)
                {
                    providers[method] = name;
                }
                return name;
            }
            return null;
        }

        private static bool IsProviderMethod(MethodInfo method)
        {
            if (!method.IsStatic || method.ReturnType != typeof(XmlQualifiedName) || method.DeclaringType == null)
            {
                return false;
            }
            var parameters = method.GetParameters();
            if (parameters.Length != 1 || parameters[0].ParameterType != typeof(XmlSchemaSet))
            {
                return false;
            }
            var provider = (XmlSchemaProviderAttribute)Attribute.GetCustomAttribute(method.DeclaringType, typeof(XmlSchemaProviderAttribute), false);
            return provider != null && provider.MethodName == method.Name;
        }

        /// <summary>
        /// Creates a schema of the namespace that declares the names as open complex types.
        /// </summary>
        private static XmlSchema CreateSchema(string targetNamespace, IEnumerable<string> names)
        {
            var schema = new XmlSchema
            {
                TargetNamespace = targetNamespace,
                ElementFormDefault = XmlSchemaForm.Qualified
            };
            foreach (var typeName in names)
            {
                var sequence = new XmlSchemaSequence();
                sequence.Items.Add(new XmlSchemaAny
                {
                    MinOccurs = 0,
                    MaxOccursString = "unbounded",
                    ProcessContents = XmlSchemaContentProcessing.Lax
                });
                schema.Items.Add(new XmlSchemaComplexType
                {
                    Name = typeName,
                    IsMixed = true,
                    Particle = sequence,
                    AnyAttribute = new XmlSchemaAnyAttribute { ProcessContents = XmlSchemaContentProcessing.Lax }
                });
            }
            return schema;
        }
    }
}
