/*
 * Carries the result of an activity across the wire as an XML element and turns it back into a
 * result. FromResult builds the element from a result, and the serializer writes it through
 * WriteXml. On the receiving side ReadXml loads the element and ToResult rebuilds the result from
 * it. The element is the only state, and ToResult reads the layout that FromResult writes: a name
 * attribute, an optional Error child and one Output child per parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// The result of an activity on the wire: the name of the activity, its runtime error if it failed,
    /// and its output parameters, each with its description.
    /// </summary>
    [XmlRoot("ActivityResult", Namespace = WireXml.Namespace)]
    public class ActivityResultType : IXmlSerializable
    {
        /// <summary>
        /// Both serializers are shared by all instances and are used in both directions.
        /// </summary>
        private static readonly ParameterXmlSerializer parameterSerializer = new ParameterXmlSerializer();
        private static readonly XmlSerializer errorSerializer = new XmlSerializer(typeof(ErrorType), new XmlRootAttribute("Error") { Namespace = WireXml.Namespace });

        /// <summary>
        /// Set by FromResult or by ReadXml; an instance the serializer creates has it null until
        /// ReadXml runs, so ToResult and WriteXml must come after one of these.
        /// </summary>
        private XElement element;

        /// <summary>
        /// Creates the wire form of the result of an activity; null for null.
        /// </summary>
        public static ActivityResultType FromResult(IActivityResultData result)
        {
            if (result == null)
            {
                return null;
            }
            // Only ActivityResultData carries a runtime error, so for any other implementation the
            // Error element is left out.
            var resultData = result as ActivityResultData;
            var element = WireXml.Build("ActivityResult", writer =>
            {
                // Uses the activity name from the description when there is one, otherwise the
                // result's own name; ToResult passes this attribute to getDescription.
                writer.WriteAttributeString("name", result.ActivityDescription != null ? result.ActivityDescription.ActivityName : result.Name);
                if (resultData != null && resultData.RuntimeError != null)
                {
                    errorSerializer.Serialize(writer, ErrorType.FromException(resultData.RuntimeError));
                }
                // Parameters without a description are skipped, because ToResult needs the
                // description to rebuild each output.
                foreach (var parameter in result.Parameters.Where(p => p.ParameterDescription != null))
                {
                    // Each Output holds the parameter description first and the serialized
                    // parameter second; ToResult relies on this order when it reads parts[0] and
                    // parts[1].
                    writer.WriteStartElement("Output", WireXml.Namespace);
                    DataObjectXml.WriteParameterDescription(writer, parameter.ParameterDescription);
                    parameterSerializer.WriteXml(writer, parameter, DataObjectXml.Namespace);
                    writer.WriteEndElement();
                }
            });
            return new ActivityResultType { element = element };
        }

        /// <summary>
        /// Creates the result of this wire form.
        /// </summary>
        /// <param name="getDescription">Gets the description of an activity by its name (null if not known).</param>
        public ActivityResultData ToResult(Func<string, IActivityDescriptionData> getDescription)
        {
            // getDescription may return null for an unknown name, and that null goes into the
            // result unchanged.
            var description = getDescription((string)element.Attribute("name"));
            var errorElement = element.Element(XName.Get("Error", WireXml.Namespace));
            Telbezo.Palplus.Base.Exceptions.PalActivityRuntimeError runtimeError = null;
            if (errorElement != null)
            {
                using (var reader = WireXml.CreateReader(errorElement))
                {
                    runtimeError = ((ErrorType)errorSerializer.Deserialize(reader)).ToRuntimeError();
                }
            }
            var outputs = new List<IParameter>();
            foreach (var output in element.Elements(XName.Get("Output", WireXml.Namespace)))
            {
                // Assumes the two child elements that FromResult writes; an Output with fewer
                // children makes the indexing below throw.
                var parts = output.Elements().ToList();
                var parameterDescription = DataObjectXml.ReadParameterDescription(parts[0]);
                IParameter parameter;
                using (var reader = DataObjectXml.CreateReader(parts[1]))
                {
                    parameter = parameterSerializer.ReadXml(reader);
                }
                // The output is created by the description from the value that was read, not taken
                // from the deserialized parameter itself.
                outputs.Add(parameterDescription.CreateParameterFromObject(parameter.Value));
            }
            return new ActivityResultData(description, runtimeError, outputs);
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            element = WireXml.Read(reader);
            // Removes whitespace-only text nodes left by indented input, so the stored element
            // holds only elements, attributes and meaningful text.
            element.DescendantNodes().OfType<XText>().Where(t => string.IsNullOrWhiteSpace(t.Value)).ToList().ForEach(t => t.Remove());
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            // Writes the stored element's content, as built by FromResult or loaded by ReadXml.
            WireXml.WriteContent(writer, element);
        }
    }
}
