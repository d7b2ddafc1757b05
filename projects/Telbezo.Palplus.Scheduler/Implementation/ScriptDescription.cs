/*
 * Turns a Cycle XML document into a model of a runnable script: its name, version and entry point,
 * scheduling flags, description, return-value, sample and method parameter descriptions, localized
 * texts, parameter groups, and either plain script text or encrypted script data. FromXml and
 * FromXDocument build the instance and call DeserializeExport, which walks the document with a
 * forward-only reader in a fixed element order. It copies the parameter sections aside and
 * converts them only after the localized resources are loaded, because ReadParameterDescription
 * looks up display names in those resources. Each description is rewritten into an enriched XML
 * fragment and handed to ParameterDescriptionXmlSerializer. After loading, callers look up
 * descriptions through the container members, and GetScriptSource picks a plain or encrypted
 * source.
 */
namespace Telbezo.Palplus.Scheduler.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Units;
    using Telbezo.Palplus.Scheduler.JobExecution;
    using Telbezo.Palplus.SampleLibrary;
    using Telbezo.Palplus.PalPlusApi.Serialization;

    /// <summary>
    /// All state is filled during one FromXml or FromXDocument call; the instance is then queried
    /// by parameter name and through the resource lookups.
    /// </summary>
    public class ScriptDescription : IParameterDescriptionContainer
    {
        /// <summary>
        /// Cycle, Resources, ResourceSet and Text are looked up by XName in this namespace, while
        /// the reader walk in DeserializeExport compares only the reader's qualified Name and never
        /// checks namespaces.
        /// </summary>
        private const string IntegrationNamespace = XmlSerialization.PalPlusIntegrationNamespaceURI;
        /// <summary>
        /// MethodParameterGroups is looked up in this namespace rather than the integration one, so
        /// that section is found only if it uses this namespace.
        /// </summary>
        private const string DataContractNamespace = XmlSerialization.PalPlusDataContractNamespaceURI;

        /// <summary>
        /// Initializes a new instance of <see cref="ScriptDescription"/>.
        /// </summary>
        internal ScriptDescription()
        {
        }

        /// <summary>
        /// Creates a new instance based on the content of an specified XML string.
        /// </summary>
        /// <param name="xmlText">A XML string</param>
        /// <returns>A <see cref="ScriptDescription"/> instance.</returns>
        /// <exception cref="ArgumentNullException">If <paramref name="xmlText"/> is null or empty.</exception>
        public static ScriptDescription FromXml(string xmlText)
        {
            // Null and empty text both fail here, before any parsing, with ArgumentNullException.
            if (string.IsNullOrEmpty(xmlText))
            {
                throw new ArgumentNullException("xmlText");
            }

            var result = new ScriptDescription();
            // get implicit Document
            try
            {
                // Parse with default options drops insignificant whitespace, which keeps the
                // single Read calls in DeserializeExport landing on elements rather than on
                // whitespace text.
                result.Document = XDocument.Parse(xmlText);
                result.DeserializeExport(result.Document);
                // Set only after DeserializeExport returns, and every failure throws, so each
                // instance returned by the factories reports true.
                result.IsValid = true;
            }
            catch (XmlException e)
            {
                // Only XmlException, from parsing or from the required-element checks, is
                // converted to PalInvalidOperationException. Other failures, such as a bad Base64
                // value (FormatException) or a duplicate resource key (ArgumentException), reach
                // the caller unchanged.
                logger.ErrorException("Invalid XML. Reason", e);
                throw new PalInvalidOperationException("error while parsing xml text.");
            }

            return result;
        }

        /// <summary>
        /// Creates a ScriptDescription out xdocument.
        /// </summary>
        /// <param name="xDocument">Containing cycle element.</param>
        /// <param name="displayName">displayName</param>
        /// <returns>A <see cref="ScriptDescription"/> instance.</returns>
        /// <exception cref="ArgumentNullException">If <paramref name="xDocument"/> is null or empty.</exception>
        public static ScriptDescription FromXDocument(XDocument xDocument, string displayName)
        {
            if (xDocument == null)
            {
                throw new ArgumentNullException("xDocument");
            }

            // A document without a root element, such as a freshly created XDocument, is reported
            // as an invalid operation rather than as an argument error.
            if (xDocument.Root == null)
            {
                logger.Debug("Invalid XML. Root element is missing.");
                throw new PalInvalidOperationException("error while reading cycle element.");
            }

            // XName equality checks both the local name and the namespace, so a Cycle root in
            // another namespace is rejected.
            if (!xDocument.Root.Name.Equals(XName.Get("Cycle", IntegrationNamespace)))
            {
                throw new PalInvalidOperationException("Cycle element is missing.");
            }

            var result = new ScriptDescription { Document = new XDocument() };

            // get implicit Document
            try
            {
                // Adding an element that already has a parent adds a copy of it, so the caller's
                // document is left unchanged and this instance owns its own tree.
                result.Document.Add(xDocument.Root);

                result.DeserializeExport(result.Document);
                result.IsValid = true;
                // DisplayName is set only on this path; FromXml leaves it null.
                result.DisplayName = displayName;
            }
            catch (XmlException e)
            {
                logger.ErrorException("Invalid XML. Reason", e);
                throw new PalInvalidOperationException("error while reading cycle element.");
            }

            return result;
        }

        /// <summary>
        /// Shared by all instances; both factories use it to log a parse failure before rethrowing.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(ScriptDescription).FullName);

        /// <summary>
        /// Set while ReturnValue is read; it stays null when ReturnValue is a self-closing element.
        /// </summary>
        private IParameterDescription returnValueParameterDescriptions;
        private readonly List<IParameterDescription> methodParameterDescriptions = new List<IParameterDescription>();
        private readonly List<IParameterDescription> sampleParameterDescriptions = new List<IParameterDescription>();

        /// <summary>
        /// Localized texts from the selected ResourceSet, keyed as GetResourceDisplayName and
        /// GetResourceDescription build their keys; filled before the sample and method
        /// descriptions are converted.
        /// </summary>
        private readonly Dictionary<string, string> parameterResourceName = new Dictionary<string, string>();

        /// <summary>
        /// Filled by ReadMethodParameterGroups; stays empty when the section is missing or empty,
        /// or when it does not deserialize to a group sequence.
        /// </summary>
        private List<MethodParameterCategoryGroup> methodParameterGroups = new List<MethodParameterCategoryGroup>();

        /// <summary>
        /// Gets or sets a value indicating whether an error occurred during parsing of xml text.
        /// </summary>
        public bool IsValid { get; private set; }

        /// <summary>
        /// Gets or sets the name of the method description.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the script version.
        /// </summary>
        /// <value>
        /// The script version.
        /// </value>
        public string ScriptVersion { get; set; }

        public string Description { get; set; }

        //// Metadata

        public bool Overlappable { get; set; }

        /// <summary>
        /// Together with Overlappable and WaitForChromatographBeforeStart, this flag is read from
        /// the Parameter entries inside Metadata, in this fixed order.
        /// </summary>
        public bool WaitForCdsBeforeStart { get; set; }

        public bool WaitForChromatographBeforeStart { get; set; }

        /// <summary>
        /// Gets or sets the method parameter descriptions.
        /// </summary>
        /// <value>
        /// The method parameter descriptions.
        /// </value>
        public IEnumerable<IParameterDescription> MethodParameterDescriptions
        {
            // The getter returns the backing list itself, so holders of the result see later
            // changes.
            get { return methodParameterDescriptions; }
            set
            {
                // The setter refills the same list instance instead of replacing it, so the
                // readonly field and any earlier getter result keep showing the current content.
                methodParameterDescriptions.Clear();
                methodParameterDescriptions.AddRange(value);
            }
        }

        /// <summary>
        /// Gets or sets the sample parameter descriptions.
        /// </summary>
        /// <value>
        /// The sample parameter descriptions.
        /// </value>
        public IEnumerable<IParameterDescription> SampleParameterDescriptions
        {
            get { return sampleParameterDescriptions; }
            set
            {
                // Same in-place replacement as MethodParameterDescriptions.
                sampleParameterDescriptions.Clear();
                sampleParameterDescriptions.AddRange(value);
            }
        }

        /// <summary>
        /// Gets or sets the script.
        /// </summary>
        /// <value>
        /// The script.
        /// </value>
        public string Script { get; set; }

        /// <summary>
        /// Gets the document.
        /// </summary>
        public XDocument Document { get; private set; }

        /// <summary>
        /// Gets or sets the entry point.
        /// </summary>
        public string EntryPoint { get; set; }

        /// <summary>
        /// Gets the descriptionname.
        /// </summary>
        public string DescriptionName { get; private set; }

        /// <summary>
        /// Checks if a parameter is described.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>True if a description for the specified parameter
        /// is available, otherwise False.</returns>
        public bool HasParameter(string parameterName)
        {
            // Matching is case-insensitive under invariant rules and covers both method and sample
            // descriptions; for example, "flow" finds a description named "Flow".
            return ParameterDescriptions.ToList()
                .Exists(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0);
        }

        /// <summary>
        /// Gets the number of described parameters.
        /// </summary>
        public int ParameterCount
        {
            get
            {
                // Counts only method parameter descriptions; sample parameters, which HasParameter
                // does find, are not included.
                return MethodParameterDescriptions.Count();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the script is encrypted.
        /// </summary>
        public bool IsEncrypted { get; private  set; }

        public IEnumerable<MethodParameterCategoryGroup> MethodCategoryGroups
        {
            // Exposes the backing list directly.
            get { return methodParameterGroups; }
        }

        #region Encryption


        /// <summary>
        /// The encryption values below are set only by ReadEncryptedScript and keep their defaults,
        /// zero or null, for plain-text scripts.
        /// </summary>
        public uint KeyId { get; private set; }

        public uint SignatureKeyVersion { get; private set; }

        public int EncryptionKeyType { get; private set; }

        public uint EncryptionKeyVersion { get; private set; }

        /// <summary>
        /// Decoded from the Base64 text content of the EncryptedScript element; the other byte
        /// arrays come from Base64 attributes on that element.
        /// </summary>
        public byte[] EncryptedData { get; private set; }

        public byte[] DataSignature { get; private set; }

        public byte[] EncryptedHash { get; private set; }

        public byte[] EncryptedHashSignature { get; private set; }

        public byte[] EncryptedSessionKey { get; private set; }

        public byte[] SessionKeySignature { get; private set; }

        #endregion

        /// <summary>
        /// This method reads the available attributes and sub elements and maps the element
        /// values to the corresponding instance data members.
        /// </summary>
        private void DeserializeExport(XDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            // The reader makes one forward pass. Because element checks compare the qualified
            // Name, the code expects unprefixed element names in a fixed order.
            var reader = document.CreateReader();
            XmlNode methodParamtersNode = null;
            XmlNode sampleParametersNode = null;

            // On a fresh reader MoveToElement has no effect; the Read then moves onto the first
            // node.
            reader.MoveToElement();
            reader.Read();

            // Each search loop of this form stops at the first node with the given name or at any
            // end element, whichever comes first.
            while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "Cycle")
            {
                reader.Read();
            }

            // name, scriptVersion and entryPoint are required attributes of Cycle; if one is
            // missing, the XmlException raised here is turned into PalInvalidOperationException by
            // the factories.
            if (!reader.MoveToAttribute("name"))
            {
                throw new XmlException("missing name element");
            }

            // Name must be set before any parameter description is converted, because
            // GetResourceDisplayName builds its keys from it.
            Name = reader.ReadContentAsString();

            if (!reader.MoveToAttribute("scriptVersion"))
            {
                throw new XmlException("missing scriptVersion element");
            }

            ScriptVersion = reader.ReadContentAsString();

            if (!reader.MoveToAttribute("entryPoint"))
            {
                throw new XmlException("missing entryPoint element");
            }

            EntryPoint = reader.ReadContentAsString();

            //// Read return value
            while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "ReturnValue")
            {
                // Reading from the attribute position moves to the next node, normally the
                // ReturnValue element.
                reader.Read();

                // A non-empty ReturnValue must have a description element as its first child, such
                // as DoubleParameterDescription; a self-closing ReturnValue stops the loop by its
                // name and leaves the return description null.
                if (!reader.IsEmptyElement)
                {
                    reader.Read();
                    if (reader.NodeType != XmlNodeType.Element ||
                        !reader.Name.EndsWith("ParameterDescription"))
                    {
                        throw new XmlException("Expected ParameterDescription element is missing");
                    }

                    // This description is converted before the resources are loaded, so its
                    // displayName falls back to the plain parameter name.
                    returnValueParameterDescriptions = ReadParameterDescription(reader);
                }
            }

            // Moves past the ReturnValue end tag or past the self-closing element.
            reader.Read();

            ////Read Meta data
            while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "Metadata")
            {
                reader.Read();
            }

            // Stops at the first Parameter inside Metadata. The three flags must follow as
            // adjacent, self-closing Parameter elements in this order, because each one is reached
            // by a single Read.
            while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "Parameter")
            {
                reader.Read();
            }

            if (!reader.MoveToAttribute("name") || !reader.ReadContentAsString().Equals("Overlappable"))
            {
                throw new XmlException("Expected name Overlappable is missing.");
            }

            if (!reader.MoveToAttribute("value"))
            {
                throw new XmlException("Expected value for  Overlappable is missing.");
            }

            // ReadContentAsBoolean accepts the xs:boolean forms true, false, 1 and 0.
            Overlappable = reader.ReadContentAsBoolean();
            // From the attribute position, Read moves straight to the next Parameter element,
            // which is why the entries must be adjacent and empty.
            reader.Read();

            if (!reader.MoveToAttribute("name") || !reader.ReadContentAsString().Equals("WaitForCdsBeforeStart"))
            {
                throw new XmlException("Expected  WaitForCdsBeforeStart is missing.");
            }

            if (!reader.MoveToAttribute("value"))
            {
                throw new XmlException("Expected value for  Overlappable is missing.");
            }

            WaitForCdsBeforeStart = reader.ReadContentAsBoolean();
            reader.Read();

            if (!reader.MoveToAttribute("name") || !reader.ReadContentAsString().Equals("WaitForChromatographBeforeStart"))
            {
                throw new XmlException("Expected WaitForChromatographBeforeStart is missing.");
            }

            if (!reader.MoveToAttribute("value"))
            {
                throw new XmlException("Expected value for  Overlappable is missing.");
            }

            WaitForChromatographBeforeStart = reader.ReadContentAsBoolean();

            // The first Read lands on the Metadata end tag and the second moves beyond it.
            reader.Read();
            reader.Read();

            ////Read Description
            while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "Description")
            {
                reader.Read();
            }

            // Returns the text and advances past Description; a self-closing Description yields an
            // empty string.
            Description = reader.ReadElementContentAsString();

            ////Read OptionalParameter
            while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "SampleParameters")
            {
                reader.Read();
            }

            // ReadNode copies the whole SampleParameters subtree into a detached node and leaves
            // the reader after it, so conversion can wait until the resources are loaded. A
            // self-closing element is left for the next search loop to step over.
            if (!reader.IsEmptyElement)
            {
                sampleParametersNode = new XmlDocument().ReadNode(reader);
            }

            while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "MethodParameters")
            {
                reader.Read();
            }

            // check if there is at least one parameter (empty element)
            if (!reader.IsEmptyElement)
            {
                // Copied aside in the same way as SampleParameters; a self-closing
                // MethodParameters means there are no method parameters.
                methodParamtersNode = new XmlDocument().ReadNode(reader);
            }

            // Read Script
            while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "Script" && reader.Name != "EncryptedScript")
            {
                reader.Read();
            }

            // Stopping at an end element means no script element was found first; a self-closing
            // script element has no content to read.
            if (reader.IsEmptyElement || reader.NodeType == XmlNodeType.EndElement)
            {
                throw new XmlException("Expected Script or EncryptedScript element is missing.");
            }

            if (reader.Name == "Script")
            {
                IsEncrypted = false;
                // IsEncrypted decides which source GetScriptSource builds later; the text is read
                // and the reader moves past the element.
                Script = reader.ReadElementContentAsString();
            }
            else if (reader.Name == "EncryptedScript")
            {
                IsEncrypted = true;
                ReadEncryptedScript(reader);
            }
            else
            {
                throw new XmlException("Expected Script or EncryptedScript element is missing.");
            }

            // find resources
            XElement cycleElement = (from cycle in document.Descendants(XName.Get("Cycle", IntegrationNamespace)) select cycle).SingleOrDefault();
            // Resources and method groups are found through LINQ to XML with namespaces,
            // separately from the reader walk. A document with more than one Cycle element makes
            // the SingleOrDefault above throw InvalidOperationException, which the factories do
            // not convert.
            if (cycleElement != null)
            {
                XElement resourcesElement = cycleElement.Element(XName.Get("Resources", IntegrationNamespace));
                if (resourcesElement != null && !resourcesElement.IsEmpty)
                {
                    // Loaded before the sample and method descriptions are converted, so their
                    // displayName attributes can be localized.
                    LoadResources(parameterResourceName, resourcesElement);
                }

                // load method groups if any available
                XElement methodCategoryElement = cycleElement.Element(XName.Get("MethodParameterGroups", DataContractNamespace));
                if (methodCategoryElement != null && !methodCategoryElement.IsEmpty)
                {
                    using (var methodReader = methodCategoryElement.CreateReader())
                    {
                        if (methodReader != null)
                        {
                            // Read places this separate reader on the MethodParameterGroups
                            // element itself, because ReadMethodParameterGroups reads its outer
                            // XML.
                            methodReader.Read();
                            ReadMethodParameterGroups(methodReader);  
                        }
                    }
                }
            }

            // Sample descriptions are converted before method ones, yet ParameterDescriptions
            // still lists the method descriptions first.
            if (sampleParametersNode != null)
            {
                ReadSampleParameterDescriptions(sampleParametersNode);
            }

            if (methodParamtersNode != null)
            {
                ReadMethodParameterDescriptions(methodParamtersNode);
            }

            reader.Close();
        }

        /// <summary>
        /// Picks one ResourceSet by culture and copies its Text entries into resources. Keys
        /// missing from the chosen set do not fall back to a less specific set.
        /// </summary>
        private static void LoadResources(IDictionary<string, string>resources, XElement resourcesRoot)
        {
            //// Translate record to CultureInfo name to find a supported culture.
            //// Search order: CurrentUICulture (de-CH) -> CurrentUICulture without Region (de) -> InvariantCulture
            Func<string, XElement> selectCulture = name => (from element in resourcesRoot.Elements(XName.Get("ResourceSet", IntegrationNamespace))
                                                            where (string)element.Attribute("culture") == name
                                                            select element).FirstOrDefault();

            // Example: with UI culture de-CH, the sets tried are de-CH, then de, then the
            // invariant culture; the first match wins and the other sets are ignored.
            var currentCulture = CultureInfo.CurrentUICulture;
            var selectedCulture = selectCulture(CultureInfo.CurrentUICulture.Name)
                                  ?? selectCulture(currentCulture.Parent.Name)
                                  ?? selectCulture(CultureInfo.InvariantCulture.Name);

            // When no set matches, resources stays empty and both resource lookups return their
            // fallbacks.
            if (selectedCulture != null)
            {
                ////Load resources from selected culture
                foreach (var resource in selectedCulture.Elements(XName.Get("Text", IntegrationNamespace)))
                {
                    // Entries without a key attribute are skipped; the value is the element's
                    // text.
                    string key = (string)resource.Attribute("key");
                    string value = (string)resource;
                    if (key != null && value != null)
                    {
                        // Dictionary.Add throws ArgumentException for a duplicate key within the
                        // set, and the factories do not convert that exception.
                        resources.Add(key, value);
                    }
                }
            }
        }

        /// <summary>
        /// Deserializes the MethodParameterGroups element at the reader into local group types and
        /// appends the result to methodParameterGroups.
        /// </summary>
        private void ReadMethodParameterGroups(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            
            using (var memStream = new MemoryStream())
            {
                // load local types
                var serializer = new PalPlusDataContractSerializer("MethodParameterGroups");
                // Maps the type names recorded in the document onto the local group types, so the
                // serializer can create instances of them.
                serializer.MapContractAliasType("Telbezo.Palplus.Integration.Driver.Controls.MethodEditorConfigurations.MethodGroup", typeof(MethodParameterCategoryGroup));
                serializer.MapContractAliasType("Telbezo.Palplus.Integration.Driver.Controls.MethodEditorConfigurations.MethodGroupItem", typeof(MethodParameterCategoryGroupItem));
    
                // ReadOuterXml returns the current element and its content as text and moves the
                // reader past it; the text is reparsed so it can be written to a stream.
                var doc = XDocument.Parse(reader.ReadOuterXml());

                var writerWriterSettings = new XmlWriterSettings();
                writerWriterSettings.OmitXmlDeclaration = true;
                writerWriterSettings.Indent = true;
                // Disposing the writer flushes it, which must happen before the stream is rewound
                // and read.
                using (var xmlWriter = XmlWriter.Create(memStream, writerWriterSettings))
                {
                    doc.WriteTo(xmlWriter);
                }

                memStream.Position = 0;

                // If the result is not a sequence of MethodParameterCategoryGroup, the as-cast
                // yields null and no groups are added, with no error raised.
                var methodParameterCategories = serializer.Deserialize(memStream) as IEnumerable<MethodParameterCategoryGroup>;
                if (methodParameterCategories != null)
                {
                    methodParameterGroups.AddRange(methodParameterCategories);
                }
            }
        }

        /// <summary>
        /// Expects the reader on the EncryptedScript start element. Each of the nine attributes is
        /// required and is found by name, so their order in the document does not matter.
        /// </summary>
        private void ReadEncryptedScript(XmlReader reader)
        {
            if (!reader.MoveToAttribute("keyId"))
            {
                throw new XmlException("Expected keyId is missing.");
            }

            // keyId and the version attributes must parse as int; each result is then cast to
            // uint.
            KeyId = (uint) reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("signatureKeyVersion"))
            {
                throw new XmlException("Expected signatureKeyVersion is missing.");
            }

            SignatureKeyVersion = (uint)reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("encryptionKeyType"))
            {
                throw new XmlException("Expected encryptionKeyType is missing.");
            }

            EncryptionKeyType = reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("encryptionKeyVersion"))
            {
                throw new XmlException("Expected encryptionKeyVersion is missing.");
            }

            EncryptionKeyVersion = (uint)reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("dataSignature"))
            {
                throw new XmlException("Expected dataSignature is missing.");
            }

            // Base64 decoding throws FormatException on malformed text, which is not an
            // XmlException and so is not converted by the factories.
            DataSignature = Convert.FromBase64String(reader.ReadContentAsString());

            if (!reader.MoveToAttribute("encryptedHash"))
            {
                throw new XmlException("Expected encryptedHash is missing.");
            }

            EncryptedHash = Convert.FromBase64String(reader.ReadContentAsString());

            if (!reader.MoveToAttribute("encryptedHashSignature"))
            {
                throw new XmlException("Expected encryptedHashSignature is missing.");
            }

            EncryptedHashSignature = Convert.FromBase64String(reader.ReadContentAsString());

            if (!reader.MoveToAttribute("encryptedSessionKey"))
            {
                throw new XmlException("Expected encryptedSessionKey is missing.");
            }

            EncryptedSessionKey = Convert.FromBase64String(reader.ReadContentAsString());

            if (!reader.MoveToAttribute("sessionKeySignature"))
            {
                throw new XmlException("Expected sessionKeySignature is missing.");
            }

            SessionKeySignature = Convert.FromBase64String(reader.ReadContentAsString());

            // Returns from the last attribute to the element, so IsEmptyElement and
            // ReadElementContentAsString apply to EncryptedScript itself.
            reader.MoveToElement();

            if (reader.IsEmptyElement)
            {
                throw new XmlException("EncryptedScript element is empty.");
            }

            // Reads the element's text content and moves past the element.
            EncryptedData = Convert.FromBase64String(reader.ReadElementContentAsString());
        }

        /// <summary>
        /// Converts each child of the copied SampleParameters node into a description, in document
        /// order.
        /// </summary>
        private void ReadSampleParameterDescriptions(XmlNode sampleParameterNode)
        {
            var reader = new XmlNodeReader(sampleParameterNode);

            // MoveToContent lands on the SampleParameters element, and Read steps to its first
            // child.
            reader.MoveToContent();
            reader.Read();

            if (reader.NodeType != XmlNodeType.EndElement && reader.Name != "SampleParameters")
            {
                // Each child must be an element whose name ends in ParameterDescription.
                // ReadParameterDescription moves past that child, which is what advances this loop
                // until the closing SampleParameters tag.
                while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "SampleParameters")
                {
                    if (reader.NodeType != XmlNodeType.Element ||
                        !reader.Name.EndsWith("ParameterDescription"))
                    {
                        throw new XmlException("Expected ParameterDescription element is missing");
                    }

                    sampleParameterDescriptions.Add(ReadParameterDescription(reader));
                }
            }
        }

        /// <summary>
        /// Same walk as ReadSampleParameterDescriptions, but it fills the method list.
        /// </summary>
        private void ReadMethodParameterDescriptions(XmlNode methodParameterNode)
        {
            var reader = new XmlNodeReader(methodParameterNode);
            
            reader.MoveToContent();
            reader.Read();


            if (reader.NodeType != XmlNodeType.EndElement && reader.Name != "MethodParameters")
            {
                while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "MethodParameters")
                {
                    if (reader.NodeType != XmlNodeType.Element ||
                        !reader.Name.EndsWith("ParameterDescription"))
                    {
                        throw new XmlException("Expected ParameterDescription element is missing");
                    }

                    methodParameterDescriptions.Add(ReadParameterDescription(reader));
                }
            }
        }

        /// <summary>
        /// Copies the description element at the reader into an in-memory fragment with derived
        /// attributes added, then deserializes that fragment. On return the reader is past the
        /// source element.
        /// </summary>
        private IParameterDescription ReadParameterDescription(XmlReader reader)
        {
            IParameterDescription result = null;

            var settings = new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Auto, Indent = true };
            using (var memStream = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(memStream, settings))
                {
                    // The start tag and all source attributes are copied first; the derived
                    // attributes are appended after them.
                    writer.WriteStartElement(reader.Prefix, reader.Name, reader.NamespaceURI);
                    writer.WriteAttributes(reader, true);

                    // These values are captured before any MoveToAttribute call, because that call
                    // changes what Name, IsEmptyElement and Depth report.
                    string elementName = reader.Name;
                    bool isEmpty = reader.IsEmptyElement;
                    int depth = reader.Depth;
                    string unitString = string.Empty;
                    string unitFamily = string.Empty;

                    if (reader.MoveToAttribute("name"))
                    {
                        var name = reader.ReadContentAsString();
                        if (!string.IsNullOrEmpty(name))
                        {
                            // GetResourceDisplayName returns the name itself when no resource
                            // exists, so displayName is written for every non-empty name, whether
                            // it is localized or not.
                            var displayName = GetResourceDisplayName(name);
                            if (!string.IsNullOrEmpty(displayName))
                            {
                                writer.WriteAttributeString("displayName", displayName);
                            }
                        }
                    }

                    // mandatory="true" becomes an attributes value holding the integer of
                    // ParameterAttributes.Mandatory; false or a missing attribute writes nothing.
                    if (reader.MoveToAttribute("mandatory") && reader.ReadContentAsBoolean())
                    {
                        writer.WriteAttributeString("attributes", Convert.ToString((int)ParameterAttributes.Mandatory));
                    }

                    if (reader.MoveToAttribute("displayUnit"))
                    {
                        unitString = reader.ReadContentAsString();
                    }

                    if (reader.MoveToAttribute("unitFamily"))
                    {
                        unitFamily = reader.ReadContentAsString();
                    }

                    // write unit attributes
                    var precision = "2";

                    // Double descriptions get both the increment and the precision from
                    // DefineParameterAttributes; other types keep precision 2 for their Unit
                    // element.
                    if (elementName.Equals("DoubleParameterDescription"))
                    {
                        string incrementValue;
                        this.DefineParameterAttributes(unitFamily, unitString, out incrementValue, out precision);
                        writer.WriteAttributeString("incrementValue", incrementValue);
                    }
                    else if (elementName.Equals("IntParameterDescription"))
                    {
                        // Integer descriptions always step by 1; other description types get no
                        // incrementValue.
                        writer.WriteAttributeString("incrementValue", "1");
                    }

                    // store unit
                    if (!string.IsNullOrEmpty(unitString))
                    {
                        // The Unit child is written only when displayUnit is present and
                        // non-empty.
                        writer.WriteStartElement("Unit");
                        writer.WriteAttributeString("symbol", unitString);
                        writer.WriteAttributeString("precision", precision);
                        writer.WriteEndElement();
                    }

                    // For a self-closing source, closing the single open start element completes
                    // the fragment.
                    if (isEmpty)
                    {
                        writer.WriteEndElement();
                    }
                    else
                    {
                        // For a non-empty source, the first child is treated as a wrapper, for
                        // example a list of Option elements; it is copied by name and its options
                        // are translated.
                        reader.Read();
                        writer.WriteStartElement(reader.Prefix, reader.Name, reader.NamespaceURI);

                        // An empty wrapper has no end tag for TranslateEnumerations to read past.
                        bool isEmptyWrapper = reader.IsEmptyElement;
                        reader.Read(); // move over elmnt
                        if (!isEmptyWrapper)
                        {
                            this.TranslateEnumerations(reader, writer);
                        }

                        // Closes the wrapper; the outer element stays open and is closed when the
                        // writer is disposed at the end of the using block.
                        writer.WriteEndElement();
                    }

                    reader.MoveToElement();
                    // Skipping up to the source element's depth and then once more moves past the
                    // entire source element, including anything TranslateEnumerations did not
                    // consume (such as text), so the caller's loop sees the next sibling.
                    while (reader.Depth > depth)
                    {
                        reader.Skip();
                    }

                    reader.Skip();
                }

                // Rewound after the writer has been disposed and flushed, so the full fragment is
                // read back.
                memStream.Position = 0;

                // Whitespace is ignored because the writer indented its output.
                var xmlSettings = new XmlReaderSettings { IgnoreWhitespace = true, ConformanceLevel = ConformanceLevel.Auto };

                using (var newReader = XmlReader.Create(memStream, xmlSettings))
                {
                    // Read moves to the first node, so the serializer starts on the fragment.
                    newReader.Read();
                    result = ParameterDescriptionXmlSerializer.ReadXml(newReader);
                }
            }

            return result;
        }

        /// <summary>
        /// Chooses the step increment and display precision for a double parameter from its unit
        /// family. Each increment is the ValueSI of a small quantity in the display unit, formatted
        /// with the invariant culture so the decimal separator is always a point.
        /// </summary>
        private void DefineParameterAttributes(string unitFamily, string unitString, out string incrementValue, out string precision)
        {
            Unit unitParameter = UnitPool.GetUnit(unitString);

            // Precision 1 applies to Temperature, to Speed units other than mm/s, and to the
            // default branch.
            precision = "1";
            Quantity valueSIQuantity;

            switch (unitFamily)
            {
                case "Temperature":

                    // Calculate quantity in SI units
                    //  e.g. Kelvin: 273.15 K Celsius: 0 °C
                    valueSIQuantity = new Quantity(0.1 - unitParameter.Offset, unitParameter);

                    incrementValue = Convert.ToString(valueSIQuantity.ValueSI, CultureInfo.InvariantCulture);
                    break;
                case "Speed":
                    // Contains matches any unit text that holds mm/s; such units step by 1 with no
                    // decimals, while other speed units step by 0.1 with one decimal.
                    if (unitString.Contains("mm/s"))
                    {
                        precision = "0";
                        valueSIQuantity = new Quantity(1, unitParameter);
                    }
                    else
                    {
                        valueSIQuantity = new Quantity(0.1, unitParameter);
                    }

                    // Calculate quantity in SI units
                    //  e.g. 1 cm/s = 0.01 m/s
                    incrementValue = Convert.ToString(valueSIQuantity.ValueSI, CultureInfo.InvariantCulture);
                    break;
                case "Frequency":
                    // Frequency steps by one display unit with no decimals.
                    precision = "0";

                    // Calculate quantity in SI units
                    //  e.g. 1 s-1 = 1 Hz
                    valueSIQuantity = new Quantity(1, unitParameter);
                    incrementValue = Convert.ToString(valueSIQuantity.ValueSI, CultureInfo.InvariantCulture);
                    break;
                case "Flow":
                    precision = "1";

                    // Calculate quantity in SI units
                    //  e.g. 1 mL/s = 0.001 m3/s
                    valueSIQuantity = new Quantity(0.1, unitParameter);
                    incrementValue = Convert.ToString(valueSIQuantity.ValueSI, CultureInfo.InvariantCulture);
                    break;
                // A missing or empty unitFamily leads here: the increment is the fixed text 0.01
                // with two decimals, and no unit conversion is done.
                case "":
                    precision = "2";
                    incrementValue = "0.01";
                    break;
                // Any unlisted family steps by 0.1 display unit, with the default precision of 1.
                default:

                    // Calculate quantity in SI units
                    //  e.g. 1 mL = 1 cm3
                    valueSIQuantity = new Quantity(0.1, unitParameter);

                    incrementValue = Convert.ToString(valueSIQuantity.ValueSI, CultureInfo.InvariantCulture);
                    break;
            }
        }

        /// <summary>
        /// Rewrites each Option under the wrapper: a Reference child becomes a Reference with a
        /// descriptionName, and any other child element becomes a value attribute. Expects the
        /// reader on the first Option and leaves it past the wrapper's end tag.
        /// </summary>
        private void TranslateEnumerations(XmlReader reader, XmlWriter writer)
        {
            // translate enumeration descriptions
            while (reader.NodeType == XmlNodeType.Element && reader.Name == "Option")
            {
                // <Option name="MyEnumValue">
                if (!reader.MoveToAttribute("name"))
                {
                    throw new XmlException("Attribute name is missing.");
                }

                // enumName is kept now because the following Read leaves the attribute.
                string enumName = reader.ReadContentAsString();

                // free up Attribute
                reader.Read();

                // start are at the beginning of an option element
                writer.WriteStartElement("Option");

                // Each Option must hold exactly one child element; that child's name is checked
                // only against Reference and Option.
                if (reader.Name == "Reference")
                {
                    // Reads the address text and moves past Reference.
                    string referredAddress = reader.ReadElementContentAsString();

                    // An empty address writes name="none" and no Reference child, so the option's
                    // own name is dropped.
                    if (string.IsNullOrEmpty(referredAddress))
                    {
                        //// Enum value is not set
                        writer.WriteAttributeString("name", "none");
                    }
                    else
                    {
                        // new Uri throws UriFormatException when the address is not an absolute
                        // URI, and that exception is not turned into an XmlException.
                        var referredDescription = MachineObjectReference.FromAddress(new Uri(referredAddress));

                        // start writing again
                        writer.WriteAttributeString("name", enumName);
                        writer.WriteStartElement("Reference");

                        if (referredDescription == null)
                        {
                            throw new XmlException("reference element is not valid.");
                        }

                        // Capability references are written as Capability: followed by the
                        // capability name; other references use the referred description name.
                        if (referredDescription.IsCapabilityReference)
                        {
                            writer.WriteAttributeString("descriptionName", ("Capability:" + referredDescription.CapabilityName));
                        }
                        else
                        {
                            writer.WriteAttributeString("descriptionName", referredDescription.DescriptionName);
                        }

                        writer.WriteEndElement();
                    }
                }
                else if (reader.NodeType == XmlNodeType.Element && reader.Name != "Option")
                {
                    // Example: an Option named Fast that holds <Value>3</Value> is written as
                    // Option name="Fast" value="3"; the child element's own name is not kept.
                    writer.WriteAttributeString("name", enumName);
                    writer.WriteAttributeString("value", reader.ReadElementContentAsString());
                }
                else
                {
                    throw new XmlException("Element Option is missing.");
                }

                writer.WriteEndElement();

                // Moves past the Option end tag to the next Option or to the wrapper's end tag.
                reader.Read();
            }

            // Steps past the wrapper's end tag, so ReadParameterDescription resumes inside the
            // description element.
            reader.Read();
        }

        /// <summary>
        /// Example: Name "My Cycle" and parameter "Flow" give the key MyCycle_Flow; with no such
        /// resource, the parameter name itself is returned.
        /// </summary>
        public string GetResourceDisplayName(string parameterName)
        {
            string resourceValue;
            string resourceKey = Name.Replace(" ", string.Empty) + "_" + parameterName;

            if (parameterResourceName.TryGetValue(resourceKey, out resourceValue))
            {
                return resourceValue;
            }

            return parameterName;
        }

        /// <summary>
        /// Uses the same key with __Description appended, for example MyCycle_Flow__Description,
        /// and returns an empty string when that key is absent.
        /// </summary>
        public string GetResourceDescription(string parameterName)
        {
            string resourceValue;
            string resourceKey = Name.Replace(" ", string.Empty) + "_" + parameterName + "__Description";

            if (parameterResourceName.TryGetValue(resourceKey, out resourceValue))
            {
                return resourceValue;
            }

            return string.Empty;
        }

        #region IParameterDescriptionContainer implementation

        /// <summary>
        /// Gets all parameter descriptions.
        /// </summary>
        public IEnumerable<IParameterDescription> ParameterDescriptions
        {
            // Method descriptions come first, so when both lists hold the same name, a lookup by
            // name returns the method one. The concatenation is lazy and reflects the lists'
            // current content.
            get { return methodParameterDescriptions.Concat(sampleParameterDescriptions); }
        }

        /// <summary>
        /// Gets the metric return value parameter description.
        /// </summary>
        /// <value>The metric return value parameter description.</value>
        public IParameterDescription ReturnValueParameterDescriptions
        {
            // Null when ReturnValue was a self-closing element.
            get { return this.returnValueParameterDescriptions; }
        }

        /// <summary>
        /// Gets the description of the specified parameter.
        /// </summary>
        /// <param name="parameterName">
        /// Name of the parameter.
        /// </param>
        /// <returns>
        /// Description of the parameter.
        /// </returns>
        public IParameterDescription GetParameterDescription(string parameterName)
        {
            // Throws for a null, empty or unknown name, so the Find below never returns null.
            CheckParameter(parameterName);

            return ParameterDescriptions.ToList()
                .Find(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0);
        }

        /// <summary>
        /// Gets the description of the specified parameter
        /// as a <see cref="IParameterDescription{T}"/>.
        /// </summary>
        /// <typeparam name="T">.NET type of the parameter as specified in parameter description</typeparam>
        /// <param name="parameterName">
        /// Name of the parameter.
        /// </param>
        /// <returns>
        /// Description of the parameter.
        /// </returns>
        public IParameterDescription<T> GetParameterDescription<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
        {
            // The check requires ValueType to equal T exactly; a derived or convertible type fails
            // with PalInvalidResourceException.
            CheckParameter(parameterName, typeof(T));

            // The as-cast yields null if the found description does not implement
            // IParameterDescription<T>, even when its ValueType matches.
            return ParameterDescriptions.ToList()
                .Find(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0)
                as IParameterDescription<T>;
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Shared precondition of the lookups: ArgumentException for a null or empty name, and
        /// PalResourceNotAvailableException when no description matches case-insensitively.
        /// </summary>
        private void CheckParameter(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException("Invalid parameter name specified.");
            }

            if (!HasParameter(parameterName))
            {
                throw new PalResourceNotAvailableException(parameterName);
            }
        }

        private void CheckParameter(string parameterName, Type type)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException("Invalid parameter name specified.");
            }

            if (!HasParameter(parameterName))
            {
                throw new PalResourceNotAvailableException(parameterName);
            }

            // GetParameterDescription repeats the name checks before the type comparison.
            Type targetType = GetParameterDescription(parameterName).ValueType;

            if (targetType != type)
            {
                throw new PalInvalidResourceException(string.Format("Parameter {0} is not of the specified type {1}, but {2}", parameterName, type, targetType));
            }
        }
        #endregion

        /// <summary>
        /// Builds a plain source from Script and EntryPoint, or an encrypted source from the values
        /// read by ReadEncryptedScript.
        /// </summary>
        public IScriptSource GetScriptSource()
        {
            if (IsEncrypted == false)
            {
                return new PlainTextScriptSource(Script, EntryPoint);
            }

            // The arguments are positional, and the key versions share one type as do the byte
            // arrays, so swapped arguments would still compile. The order here is key type,
            // encryption version, then signature version, which differs from the reading order.
            return new EncryptedScriptSource(
                KeyId,
                EncryptionKeyType,
                EncryptionKeyVersion, 
                SignatureKeyVersion,
                EncryptedData,
                DataSignature,
                EncryptedHash,
                EncryptedHashSignature,
                EncryptedSessionKey,
                SessionKeySignature,
                EntryPoint);
        }
    }
}
