using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Telbezo.Palplus.Scheduler.JobExecution
{
    /// <summary>
    /// Job description is a description of a single method with all configurable data.
    /// </summary>
    public class JobDescription : IXmlSerializable
    {
        private List<IParameter> sampleParameters = new List<IParameter>();
        // order must be retained -> Use List instead of Dictionary
        private readonly List<IParameterDescription> sampleParameterDescriptions = new List<IParameterDescription>();
        
        /// <summary>
        /// Needed by IXmlSerializable, which builds the object empty and then fills it through
        /// ReadXml.
        /// </summary>
        public JobDescription()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="JobDescription"/> class.
        /// </summary>
        /// <param name="jobName">Name of the job</param>
        /// <param name="methodName">Name of the method</param>
        /// <param name="sampleParameters">Sample parameters.</param>
        /// <param name="sampleParameterDescriptions">Sample parameter descriptions.</param>
        public JobDescription(
            string jobName,
            string methodName,
            IEnumerable<IParameter> sampleParameters,
            IEnumerable<IParameterDescription> sampleParameterDescriptions)
        {
            // precondition checks
            if (string.IsNullOrEmpty(jobName))
            {
                throw new ArgumentException("jobName");
            }

            if (string.IsNullOrEmpty(methodName))
            {
                throw new ArgumentException("methodName");
            }

            if (sampleParameters == null)
            {
                throw new ArgumentNullException("sampleParameters");
            }

            if (sampleParameterDescriptions == null)
            {
                throw new ArgumentNullException("sampleParameterDescriptions");
            }

            // The inputs are copied into new lists, so later changes to the caller's collections
            // do not affect this description.
            this.sampleParameterDescriptions = sampleParameterDescriptions.ToList();
            this.JobName = jobName;
            this.MethodName = methodName;
            this.sampleParameters = sampleParameters.ToList();
        }

        /// <summary>
        /// Gets the name of the job.
        /// </summary>
        /// <value>
        /// The name of the job.
        /// </value>
        public string JobName
        {
            get; private set;
        }

        /// <summary>
        /// Gets the name of the method to execute
        /// </summary>
        public string MethodName
        {
            get; private set;
        }

        /// <summary>
        /// Gets the sample parameters.
        /// </summary>
        public IEnumerable<IParameter> SampleParameters
        {
            get { return this.sampleParameters; }
        }

        /// <summary>
        /// Gets the sample parameter descriptions.
        /// </summary>
        public IEnumerable<IParameterDescription> SampleParameterDescriptions
        {
            get { return this.sampleParameterDescriptions; }
        }

        /// <summary>
        /// This method is reserved and should not be used.
        /// </summary>
        public XmlSchema GetSchema()
        {
            // Returns null as IXmlSerializable requires; the schema comes from GenerateSchema.
            return null;
        }

        /// <summary>
        /// Reads the xml.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <exception cref="System.ArgumentNullException">If <paramref name="reader"/> is <c>null</c>.</exception>
        /// <exception cref="System.Xml.XmlException">If <paramref name="reader"/> could not find required information.</exception>
        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // After MoveToAttribute the reader is positioned on the attribute, and
            // ReadContentAsString reads its value.
            if (!reader.MoveToAttribute("jobName"))
            {
                throw new XmlException("Missing jobName attribute.");
            }

            JobName = reader.ReadContentAsString();

            if (!reader.MoveToAttribute("methodName"))
            {
                throw new XmlException("Missing methodName attribute.");
            }

            MethodName = reader.ReadContentAsString();

            // The element test has to be made on the element, so MoveToElement is called first.
            // Both lists are optional.
            if (!reader.IsEmptyElement)
            {
                reader.MoveToElement(); // reset state of reader

                // The while loop relies on each ParameterXmlSerializerApi.ReadXml call moving past
                // one whole parameter element, so that the loop ends at </SampleParameters>.
                if (reader.ReadToDescendant("SampleParameters"))
                {
                    if (!reader.IsEmptyElement)
                    {
                        ParameterXmlSerializerApi parameterSerializer = new ParameterXmlSerializerApi();
                        reader.Read();
                        while (reader.NodeType != XmlNodeType.EndElement)
                        {
                            IParameter sampleParameter = parameterSerializer.ReadXml(reader);
                            this.sampleParameters.Add(sampleParameter);
                        }
                    }

                    // Moves past </SampleParameters>, or past the empty element, so that the
                    // descriptions section can be found next.
                    reader.Read();
                }
                reader.MoveToElement(); // reset state of reader
            }

            // read parameter descriptions
            if (!reader.IsEmptyElement)
            {
                reader.MoveToElement(); // reset state of reader

                // This read starts from wherever the parameters read stopped. If
                // SampleParameterDescriptions came before SampleParameters, it would not be found,
                // so WriteXml must keep the parameters first. After the parameters the reader
                // already stands on this element (their next sibling), which ReadToDescendant
                // would search in vain.
                if ((reader.NodeType == XmlNodeType.Element && reader.LocalName == "SampleParameterDescriptions") || reader.ReadToDescendant("SampleParameterDescriptions"))
                {
                    if (!reader.IsEmptyElement)
                    {
                        reader.Read();
                        while (reader.NodeType != XmlNodeType.EndElement)
                        {
                            IParameterDescription sampleParameterDescription = ParameterDescriptionXmlSerializer.ReadXml(reader);
                            this.sampleParameterDescriptions.Add(sampleParameterDescription);
                        }
                    }

                    reader.Read(); // skip, either no description or </SampleParameterDescriptions>
                }

                reader.MoveToElement(); // reset state of reader
            }

            // The parameters are read before their descriptions and carry none; each is bound to its
            // description again, as the parameters of a job held in-process are.
            this.sampleParameters = this.sampleParameters.Select(parameter =>
            {
                var description = this.sampleParameterDescriptions.FirstOrDefault(d => StringComparer.InvariantCultureIgnoreCase.Equals(d.Name, parameter.Name));
                return parameter.ParameterDescription == null && description != null ? description.CreateParameterFromObject(parameter.Value) : parameter;
            }).ToList();
        }

        /// <summary>
        /// Writes the xml.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void WriteXml(XmlWriter writer)
        {
            // Attributes must be written before any child element. The reader expects the jobName
            // and methodName attributes to be present.
            writer.WriteStartAttribute("jobName");
            writer.WriteValue(this.JobName);

            writer.WriteStartAttribute("methodName");
            writer.WriteValue(this.MethodName);

            // parameter
            writer.WriteStartElement("SampleParameters", XmlSerialization.PalPlusApiSchemaUri);
            ParameterXmlSerializerApi xmlSerializer = new ParameterXmlSerializerApi();
            foreach (IParameter parameter in sampleParameters)
            {
                xmlSerializer.WriteXml(writer, parameter);
            }
            writer.WriteEndElement();

            // parameter description
            writer.WriteStartElement("SampleParameterDescriptions", XmlSerialization.PalPlusApiSchemaUri);
            foreach (IParameterDescription sampleParameterDescription in sampleParameterDescriptions)
            {
                ParameterDescriptionXmlSerializer.WriteXml(writer, sampleParameterDescription);
            }
            writer.WriteEndElement();
        }

        [PalPlusObjectSchemaGenerator]
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);
            // The base schema is added only once, because adding a duplicate namespace to the set
            // would fail.
            if (schemaSet.Schemas(XmlSerialization.PalPlusApiBaseSchemaUri).Count == 0)
            {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }

            return new XmlQualifiedName("JobDescriptionType", XmlSerialization.PalPlusApiSchemaUri);
        }

        private static readonly Logger logger = LogManager.GetLogger(typeof(JobDescription).FullName);

    }
}
