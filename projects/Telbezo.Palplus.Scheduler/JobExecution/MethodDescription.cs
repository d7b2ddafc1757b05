/*
 * Keeps one stored method: a name, the ScriptDescription it runs, and a case-insensitive map from
 * method parameter name to current parameter, seeded with the script's defaults. The typed getters
 * and setters delegate to ParameterContainerUtility with the script as description container. The
 * setters first check that the name is a method parameter of the script, so unknown names raise
 * PalResourceNotAvailableException. ToXml writes the name, script name, version and every
 * parameter. FromXmlStream builds a fresh method from a given script and then overwrites only
 * those stored values the script still describes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Scheduler.Implementation;

namespace Telbezo.Palplus.Scheduler.JobExecution
{
    /// <summary>
    /// A stored method: a script with values for its method parameters. The descriptions of the parameters are
    /// those of the script.
    /// </summary>
    public class MethodDescription : IParameterContainer
    {
        private const string MethodElement = "Method";
        private const string ParametersElement = "MethodParameters";

        /// <summary>
        /// Keys are compared ignoring case, so "Speed" and "speed" address the same entry;
        /// GetMethodParameterDescription and FromXmlStream match names with the same comparer to
        /// stay consistent with these keys.
        /// </summary>
        private readonly Dictionary<string, IParameter> parameters = new Dictionary<string, IParameter>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Initializes a new method of the script; its parameters have the default values of the script.
        /// </summary>
        /// <param name="scriptDescription">The script of the method.</param>
        /// <param name="methodName">The name of the method.</param>
        public MethodDescription(ScriptDescription scriptDescription, string methodName)
        {
            if (scriptDescription == null)
            {
                throw new ArgumentNullException("scriptDescription");
            }

            if (string.IsNullOrEmpty(methodName))
            {
                throw new ArgumentException("methodName");
            }

            ScriptDescription = scriptDescription;
            Name = methodName;
            // Every method parameter starts out with its description's default value, so a method
            // read from XML without a stored value for it still holds a complete parameter set.
            foreach (var description in scriptDescription.MethodParameterDescriptions)
            {
                parameters[description.Name] = description.CreateParameterFromObject(description.DefaultValue);
            }
        }

        /// <summary>
        /// Gets or sets the name of the method.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets the script of the method.
        /// </summary>
        public ScriptDescription ScriptDescription { get; private set; }

        /// <summary>
        /// Gets the categories in which the method editor shows the parameters (those of the script).
        /// </summary>
        public IEnumerable<MethodParameterCategoryGroup> MethodCategoryGroups
        {
            get { return ScriptDescription.MethodCategoryGroups; }
        }

        #region IParameterContainer

        public IParameterDescriptionContainer DescriptionContainer
        {
            get { return ScriptDescription; }
        }

        /// <summary>
        /// Gets the method parameters in the order of the script.
        /// </summary>
        public IEnumerable<IParameter> Parameters
        {
            // A new list is returned on each call, so callers may keep enumerating it while
            // parameters of this method are being replaced.
            get { return parameters.Values.ToList(); }
        }

        public IParameter GetParameter(string parameterName)
        {
            return ParameterContainerUtility.GetParameter(parameters, parameterName);
        }

        /// <summary>
        /// Sets the value of a method parameter from a parameter of the same name.
        /// </summary>
        public void SetParameter(IParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            // Throws PalResourceNotAvailableException if the script has no method parameter of
            // that name, and ArgumentException for an empty name.
            var description = GetMethodParameterDescription(parameter.Name);
            // Only the value of the given parameter is taken: a new parameter is built from the
            // script's description, so the stored parameter always carries the script's
            // description, whatever description the given one had.
            parameters[description.Name] = description.CreateParameterFromObject(parameter.Value);
        }

        public Parameter<T> GetParameter<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
        {
            return ParameterContainerUtility.GetParameter<T>(parameters, parameterName);
        }

        public bool TryGetValue<T>(string parameterName, out T value) where T : IComparable<T>, IEquatable<T>
        {
            return ParameterContainerUtility.TryGetValue(ScriptDescription, parameters, parameterName, out value);
        }

        public T GetValue<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
        {
            return ParameterContainerUtility.GetValue<T>(ScriptDescription, parameters, parameterName);
        }

        public object GetValue(string parameterName)
        {
            return ParameterContainerUtility.GetValue(ScriptDescription, parameters, parameterName);
        }

        public Quantity GetQuantity(string parameterName)
        {
            return ParameterContainerUtility.GetQuantity(ScriptDescription, parameters, parameterName);
        }

        public bool TryGetQuantity(string parameterName, out Quantity quantity)
        {
            return ParameterContainerUtility.TryGetQuantity(ScriptDescription, parameters, parameterName, out quantity);
        }

        public void SetValue(string parameterName, object value)
        {
            // Called only for its checks, which throw for an empty name or one that is not a
            // method parameter of the script before the utility writes to the map.
            GetMethodParameterDescription(parameterName);
            ParameterContainerUtility.SetValue(ScriptDescription, parameters, parameterName, value);
        }

        public void SetQuantity(string parameterName, Quantity value)
        {
            GetMethodParameterDescription(parameterName);
            ParameterContainerUtility.SetQuantity(ScriptDescription, parameters, parameterName, value);
        }

        public void SetValue<T>(string parameterName, T value) where T : IComparable<T>, IEquatable<T>
        {
            GetMethodParameterDescription(parameterName);
            ParameterContainerUtility.SetValue(ScriptDescription, parameters, parameterName, value);
        }

        #endregion

        /// <summary>
        /// Writes the method document (name, script and the values of the method parameters) to the stream.
        /// </summary>
        public static void ToXml(Stream stream, MethodDescription methodDescription)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            if (methodDescription == null)
            {
                throw new ArgumentNullException("methodDescription");
            }

            // CloseOutput false leaves the caller's stream open after the writer is disposed, and
            // UTF8Encoding(false) writes UTF-8 without a byte order mark.
            var settings = new XmlWriterSettings { Indent = true, CloseOutput = false, Encoding = new System.Text.UTF8Encoding(false) };
            using (var writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement(MethodElement, XmlSerialization.PalPlusApiSchemaUri);
                writer.WriteAttributeString("name", methodDescription.Name);
                writer.WriteAttributeString("scriptName", methodDescription.ScriptDescription.Name);
                // A script without a version is written with an empty scriptVersion attribute
                // instead of leaving the attribute out.
                writer.WriteAttributeString("scriptVersion", methodDescription.ScriptDescription.ScriptVersion ?? string.Empty);
                writer.WriteStartElement(ParametersElement, XmlSerialization.PalPlusApiSchemaUri);
                var serializer = new ParameterXmlSerializerApi();
                // Parameters are written in the map's enumeration order, each as one child element
                // of MethodParameters.
                foreach (var parameter in methodDescription.Parameters)
                {
                    serializer.WriteXml(writer, parameter);
                }

                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Reads a method document; its script is the stored script of the given name.
        /// </summary>
        public static MethodDescription FromXmlStream(Stream stream, string scriptName)
        {
            if (string.IsNullOrEmpty(scriptName))
            {
                throw new ArgumentException("scriptName");
            }

            // The script is fetched by name from StorageServer.Instance; the scriptName and
            // scriptVersion attributes inside the document are never read.
            return FromXmlStream(stream, StorageServer.Instance.GetScript(scriptName));
        }

        /// <summary>
        /// Reads a method document of the given script. Values of parameters the script does not describe (any
        /// longer) are left out; parameters without a stored value keep the script's default.
        /// </summary>
        internal static MethodDescription FromXmlStream(Stream stream, ScriptDescription scriptDescription)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            // DTDs are prohibited and no resolver is set, so the document cannot pull in external
            // entities.
            var readerSettings = new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true, DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (var reader = XmlReader.Create(stream, readerSettings))
            {
                reader.MoveToContent();
                // Only the local name is compared; the namespace of the root element is not
                // checked.
                if (reader.LocalName != MethodElement)
                {
                    throw new PalInvalidOperationException("Method element is missing.");
                }

                if (!reader.MoveToAttribute("name"))
                {
                    throw new XmlException("missing attribute 'name'");
                }

                var method = new MethodDescription(scriptDescription, reader.ReadContentAsString());
                // MoveToElement returns from the name attribute to the Method element, which
                // IsEmptyElement and ReadToDescendant below need.
                reader.MoveToElement();
                // An empty Method element, a missing MethodParameters element or an empty one all
                // leave every parameter at the script's default.
                if (!reader.IsEmptyElement && reader.ReadToDescendant(ParametersElement) && !reader.IsEmptyElement)
                {
                    var serializer = new ParameterXmlSerializerApi();
                    // Read steps onto the first child. The loop relies on serializer.ReadXml
                    // leaving the reader after each parameter element, and ends at the
                    // MethodParameters end tag, where NodeType is EndElement.
                    reader.Read();
                    while (reader.NodeType == XmlNodeType.Element)
                    {
                        var parameter = serializer.ReadXml(reader);
                        // A stored value whose name the script does not describe is read and then
                        // dropped, so SetParameter does not throw here for a renamed or removed
                        // parameter.
                        if (scriptDescription.MethodParameterDescriptions.Any(d => StringComparer.InvariantCultureIgnoreCase.Equals(d.Name, parameter.Name)))
                        {
                            method.SetParameter(parameter);
                        }
                    }
                }

                return method;
            }
        }

        private IParameterDescription GetMethodParameterDescription(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException("Invalid parameter name specified.");
            }

            // Names are matched ignoring case, as in the parameters map.
            var description = ScriptDescription.MethodParameterDescriptions.FirstOrDefault(d => StringComparer.InvariantCultureIgnoreCase.Equals(d.Name, parameterName));
            if (description == null)
            {
                throw new PalResourceNotAvailableException(parameterName);
            }

            return description;
        }
    }
}
