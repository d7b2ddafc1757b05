/*
 * Parses a Cycle XML document and builds a SampleBuilder from it. The script definition gets its
 * name, version, description, processing flags, optional return value and either a plain or an
 * encrypted script source, and the method and sample definitions receive their parameter
 * descriptions. Load drives the import and calls the private readers. ReadParameterDescription
 * picks the value type from the element name, and Read<T> fills a ScriptParameterFactory of that
 * type. Display names come from a resource table chosen by culture and fall back to the parameter
 * name. Missing required attributes and unknown descriptions throw XmlException; a missing or
 * differently named root throws PalInvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinition
{
    /// <summary>
    ///     Imports a script definition ("Cycle") document into a <see cref="SampleBuilder"/>.
    /// </summary>
    /// <remarks>
    ///     The document has the root element <c>Cycle</c> (attributes name, scriptVersion and
    ///     entryPoint) with the children ReturnValue (an optional parameter description), Metadata
    ///     (Parameter elements Overlappable, WaitForCdsBeforeStart and
    ///     WaitForChromatographBeforeStart with a boolean value), Description, SampleParameters and
    ///     MethodParameters (parameter descriptions), Script or EncryptedScript, and optionally
    ///     Resources (ResourceSet elements per culture with Text elements by key). A parameter
    ///     description is an element named after its type (IntParameterDescription,
    ///     DoubleParameterDescription, BooleanParameterDescription, StringParameterDescription,
    ///     MachineObjectParameterDescription) with the attributes name, mandatory, defaultValue,
    ///     minValue, maxValue (values in SI units), displayUnit, unitFamily and baseType, and Option
    ///     elements (attribute name; the value as text, or a Reference element with the object's
    ///     address). Elements are matched by their local names.
    /// </remarks>
    internal static class ScriptDefinitionImporter
    {
        public static ScriptDefinitionImportResult Load(string definitionDocument, bool includeResources)
        {
            // Rejected before parsing, so callers get an ArgumentException rather than a parse
            // error from XDocument.Parse.
            if (string.IsNullOrEmpty(definitionDocument))
            {
                throw new ArgumentException("is null or empty", "definitionDocument");
            }

            var document = XDocument.Parse(definitionDocument);
            var cycle = document.Root;
            // Only the local name is compared, so a Cycle root in any XML namespace is accepted.
            if (cycle == null || cycle.Name.LocalName != "Cycle")
            {
                throw new PalInvalidOperationException("Cycle element is missing.");
            }

            var name = RequiredAttribute(cycle, "name");
            var entryPoint = RequiredAttribute(cycle, "entryPoint");

            // Without resources the table is empty, so every display name falls back to the
            // parameter name.
            var resources = includeResources ? LoadResources(Child(cycle, "Resources")) : new Dictionary<string, string>();
            Func<string, string> displayName = parameterName =>
            {
                string text;
                // The key is the cycle name without spaces, an underscore and the parameter name.
                // For the cycle "My Cycle" and the parameter Volume, the key looked up is
                // "MyCycle_Volume".
                return resources.TryGetValue(name.Replace(" ", string.Empty) + "_" + parameterName, out text) ? text : parameterName;
            };

            var builder = new SampleBuilder();
            // The cast expects the builder's script definition to be the concrete
            // ScriptDefinition, whose setters are used below.
            var scriptDefinition = (ScriptDefinition)builder.ScriptDefinition;
            scriptDefinition.DisplayName = name;
            scriptDefinition.ScriptVersion = RequiredAttribute(cycle, "scriptVersion");
            var description = Child(cycle, "Description");
            scriptDefinition.Description = description == null ? string.Empty : description.Value;
            scriptDefinition.ProcessingInstruction = ReadProcessingInstruction(Child(cycle, "Metadata"));

            var returnValue = Child(cycle, "ReturnValue");
            // Only the first child of ReturnValue is read, and it is not filtered by name. An
            // empty ReturnValue leaves the return value unset.
            if (returnValue != null && returnValue.Elements().Any())
            {
                scriptDefinition.ReturnValue = ReadParameterDescription(returnValue.Elements().First(), displayName);
            }

            var script = Child(cycle, "Script");
            var encryptedScript = Child(cycle, "EncryptedScript");
            // When both elements are present the plain Script wins; EncryptedScript is read only
            // in its absence.
            if (script != null)
            {
                scriptDefinition.ScriptSource = new PlainTextScriptSource(script.Value, entryPoint);
                // The hash is computed over the UTF-8 bytes of the script text together with an
                // empty dictionary. The encrypted branch sets no plain text hash.
                scriptDefinition.PlainTextHash = HashValueCalculation.ComputeHash(new Dictionary<string, object>(), Encoding.UTF8.GetBytes(script.Value));
            }
            else if (encryptedScript != null)
            {
                // Missing numeric attributes read as 0 and missing byte attributes as null (see
                // ReadUInt and ReadBytes). The element's own text is the Base64 payload, so
                // invalid Base64 there throws a FormatException.
                scriptDefinition.ScriptSource = new EncryptedScriptSource(
                    ReadUInt(encryptedScript, "keyId"),
                    (int)ReadUInt(encryptedScript, "encryptionKeyType"),
                    ReadUInt(encryptedScript, "encryptionKeyVersion"),
                    ReadUInt(encryptedScript, "signatureKeyVersion"),
                    Convert.FromBase64String(encryptedScript.Value),
                    ReadBytes(encryptedScript, "dataSignature"),
                    ReadBytes(encryptedScript, "encryptedHash"),
                    ReadBytes(encryptedScript, "encryptedHashSignature"),
                    ReadBytes(encryptedScript, "encryptedSessionKey"),
                    ReadBytes(encryptedScript, "sessionKeySignature"),
                    entryPoint);
            }
            else
            {
                throw new XmlException("Expected Script or EncryptedScript element is missing.");
            }

            // Method parameters are propagated before sample parameters. The combined
            // ParameterDescriptions below keep this order: method descriptions first, then sample
            // descriptions.
            builder.MethodDefinition.MethodName = name;
            foreach (var element in ParameterElements(Child(cycle, "MethodParameters")))
            {
                builder.MethodDefinition.PropagateParameterDefinition(ReadParameterDescription(element, displayName));
            }
            foreach (var element in ParameterElements(Child(cycle, "SampleParameters")))
            {
                builder.SampleDefinition.PropagateParameterDefinition(ReadParameterDescription(element, displayName));
            }
            scriptDefinition.ParameterDescriptions = builder.MethodDefinition.ParameterDescriptions.Concat(builder.SampleDefinition.ParameterDescriptions).ToArray();

            return new ScriptDefinitionImportResult(builder, resources, document);
        }

        private static JobProcessingInstruction ReadProcessingInstruction(XElement metadata)
        {
            var result = JobProcessingInstruction.None;
            if (metadata == null)
            {
                return result;
            }

            foreach (var parameter in metadata.Elements().Where(element => element.Name.LocalName == "Parameter"))
            {
                var value = (string)parameter.Attribute("value");
                // A missing, empty or false value sets no flag. "1" counts as true, and text that
                // is not an XML boolean makes XmlConvert throw.
                if (string.IsNullOrEmpty(value) || !XmlConvert.ToBoolean(value))
                {
                    continue;
                }

                // Unknown names are ignored. Flags are OR-ed, so several true parameters combine
                // into one instruction.
                switch ((string)parameter.Attribute("name"))
                {
                    case "Overlappable":
                        result |= JobProcessingInstruction.Overlappable;
                        break;
                    case "WaitForCdsBeforeStart":
                        result |= JobProcessingInstruction.HasToWaitForCdsBeforeStart;
                        break;
                    case "WaitForChromatographBeforeStart":
                        result |= JobProcessingInstruction.HasToWaitForChromatographBeforeStart;
                        break;
                }
            }

            return result;
        }

        private static IScriptParameterDescription ReadParameterDescription(XElement element, Func<string, string> displayName)
        {
            var kind = element.Name.LocalName;
            // Stripping the suffix lets IntParameterDescription and a bare Int element map to the
            // same kind. This matters for the return value child, which is not filtered by suffix.
            if (kind.EndsWith("ParameterDescription", StringComparison.Ordinal))
            {
                kind = kind.Substring(0, kind.Length - "ParameterDescription".Length);
            }

            switch (kind)
            {
                case "Int":
                case "Integer":
                    return Read<int>(element, displayName, text => XmlConvert.ToInt32(text));
                case "Double":
                case "Float":
                    return Read<double>(element, displayName, text => XmlConvert.ToDouble(text));
                case "Bool":
                case "Boolean":
                    return Read<bool>(element, displayName, text => XmlConvert.ToBoolean(text));
                case "String":
                    return Read<string>(element, displayName, text => text);
                case "MachineObject":
                case "MachineObjectReference":
                case "Reference":
                case "Object":
                    // Empty text gives a null reference. Any other text is taken as a relative or
                    // absolute address, and text that is not a valid URI throws in the Uri
                    // constructor.
                    return Read<MachineObjectReference>(element, displayName, text => string.IsNullOrEmpty(text) ? null : MachineObjectReference.FromAddress(new Uri(text, UriKind.RelativeOrAbsolute)));
                default:
                    throw new XmlException("Unknown parameter description: " + element.Name.LocalName);
            }
        }

        private static ScriptParameterDescription<T> Read<T>(XElement element, Func<string, string> displayName, Func<string, T> parse)
            where T : IComparable<T>, IEquatable<T>
        {
            // The name is required; if it is missing, RequiredAttribute throws an XmlException.
            var name = RequiredAttribute(element, "name");
            // A parameter is Mandatory only when mandatory parses as true. A missing, empty or
            // false mandatory gives Editable.
            var factory = new ScriptParameterFactory<T>
                          {
                              Name = name,
                              DisplayName = displayName(name),
                              BaseType = (string)element.Attribute("baseType"),
                              UnitFamily = (string)element.Attribute("unitFamily") ?? string.Empty,
                              Attributes = IsTrue(element, "mandatory") ? ParameterAttributes.Mandatory : ParameterAttributes.Editable
                          };

            var displayUnit = (string)element.Attribute("displayUnit");
            if (!string.IsNullOrEmpty(displayUnit))
            {
                factory.Unit = UnitPool.GetUnit(displayUnit);
            }

            // A present but empty attribute is still parsed. defaultValue="" therefore throws for
            // Int, Double and Boolean, becomes the empty string for String, and becomes a null
            // reference for MachineObject.
            var defaultValue = (string)element.Attribute("defaultValue");
            if (defaultValue != null)
            {
                factory.DefaultValue = parse(defaultValue);
            }
            var minValue = (string)element.Attribute("minValue");
            if (minValue != null)
            {
                factory.MinValue = parse(minValue);
            }
            var maxValue = (string)element.Attribute("maxValue");
            if (maxValue != null)
            {
                factory.MaxValue = parse(maxValue);
            }

            // Descendants rather than Elements, so Option elements nested at any depth below the
            // description are collected.
            var options = element.Descendants().Where(child => child.Name.LocalName == "Option").ToArray();
            if (options.Length > 0)
            {
                var enumeration = new Enumeration<T>();
                foreach (var option in options)
                {
                    var reference = option.Elements().FirstOrDefault(child => child.Name.LocalName == "Reference");
                    var valueText = reference != null ? reference.Value : option.Value;
                    var optionName = (string)option.Attribute("name");
                    // An Option holding an empty Reference becomes an option named none with a
                    // null value, whatever its name attribute says.
                    if (reference != null && string.IsNullOrEmpty(valueText))
                    {
                        optionName = "none";
                    }
                    // Without a name attribute (and without an empty Reference), the option name
                    // is null.
                    enumeration.AddOption(parse(valueText), optionName);
                }
                factory.Enumeration = enumeration;
            }

            return factory.Create(name);
        }

        private static IDictionary<string, string> LoadResources(XElement resourcesElement)
        {
            var resources = new Dictionary<string, string>();
            if (resourcesElement == null)
            {
                return resources;
            }

            // The texts of one culture are taken: the user interface culture, else its parent, else
            // the invariant culture.
            var culture = AppEnvironment.CurrentUICulture;
            // Culture names are compared exactly and ordinally, so "de-DE" does not match a set
            // marked "de-de".
            Func<string, XElement> selectCulture = cultureName => resourcesElement.Elements()
                .FirstOrDefault(element => element.Name.LocalName == "ResourceSet" && ((string)element.Attribute("culture") ?? string.Empty) == cultureName);
            // For the culture de-CH this tries de-CH, then de, then the invariant set. Only the
            // first matching ResourceSet for a name is used.
            var selected = selectCulture(culture.Name) ?? selectCulture(culture.Parent.Name) ?? selectCulture(CultureInfo.InvariantCulture.Name);
            if (selected != null)
            {
                foreach (var text in selected.Elements().Where(element => element.Name.LocalName == "Text"))
                {
                    var key = (string)text.Attribute("key");
                    if (key != null)
                    {
                        // A repeated key keeps the last text, and Text elements without a key are
                        // skipped.
                        resources[key] = text.Value;
                    }
                }
            }

            return resources;
        }

        private static IEnumerable<XElement> ParameterElements(XElement section)
        {
            return section == null
                ? Enumerable.Empty<XElement>()
                : section.Elements().Where(element => element.Name.LocalName.EndsWith("ParameterDescription", StringComparison.Ordinal));
        }

        private static XElement Child(XElement parent, string localName)
        {
            // Returns the first child with that local name, or null; every caller handles the
            // null.
            return parent.Elements().FirstOrDefault(element => element.Name.LocalName == localName);
        }

        private static string RequiredAttribute(XElement element, string attributeName)
        {
            var value = (string)element.Attribute(attributeName);
            if (value == null)
            {
                throw new XmlException(string.Format(CultureInfo.InvariantCulture, "missing attribute '{0}' of '{1}'", attributeName, element.Name.LocalName));
            }
            return value;
        }

        private static bool IsTrue(XElement element, string attributeName)
        {
            var value = (string)element.Attribute(attributeName);
            // Missing or empty means false. Any other text must be a valid XML boolean or
            // XmlConvert throws.
            return !string.IsNullOrEmpty(value) && XmlConvert.ToBoolean(value);
        }

        private static uint ReadUInt(XElement element, string attributeName)
        {
            var value = (string)element.Attribute(attributeName);
            // A present value must be a valid unsigned 32-bit integer, so "-1" throws an
            // OverflowException.
            return string.IsNullOrEmpty(value) ? 0u : XmlConvert.ToUInt32(value);
        }

        private static byte[] ReadBytes(XElement element, string attributeName)
        {
            var value = (string)element.Attribute(attributeName);
            return string.IsNullOrEmpty(value) ? null : Convert.FromBase64String(value);
        }
    }
}
