/*
 * Wraps an ISampleBuilder built from a cycle script and presents it as a method definition. The
 * constructor copies script metadata and turns the processing flags into boolean metadata. It
 * converts every script parameter description into a ParameterDefinition and reads optional
 * parameter groups from the script's XML document. Instances come only from the From overloads,
 * which go through CreateDefinitionInternal to set BuiltIn and UsesSampleTarget. Each created
 * ParameterDefinition gets this object as its translation context, so its display texts call back
 * into ResolveText, which searches the imported resources first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Driver.Controls.MethodEditorConfigurations;
using Telbezo.Palplus.Integration.Driver.Scheduled;
using Telbezo.Palplus.PalPlusApi.Serialization;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinition;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    internal class MethodDefinition : Scheduled.IMethodDefinition, ITranslationContext
    {
        /// <summary>
        /// Name of the parameter holding the index of the sample within the sample rack used by the specified gas chromatograph.
        /// </summary>
        public const string SampleParameterSampleIndex = "sampleIndex";
        /// <summary>
        /// Name of the parameter holding the sample rack used by the specified gas chromatograph.
        /// </summary>
        public const string SampleParameterSampleTray = "sampleRack";
        /// <summary>
        /// Name of the parameter holding the gas chromatograph the sample is to be processed with.
        /// </summary>
        public const string MethodParameterGasChromatograph = "gasChromatograph";
        /// <summary>
        /// XML namespace used to find the MethodParameterGroups element in the script document.
        /// </summary>
        private const string DataContractNamespace = "http://instrument.example/pal3/datacontract/v1/";
        private const string CycleNamespace = "http://instrument.example/pal3/integration/v1/";
        /// <summary>
        /// Returned as-is by CreateBuilder, so every caller shares this one builder instance.
        /// </summary>
        private readonly ISampleBuilder builderPrototype;
        /// <summary>
        /// Filled once in the constructor; Metadata exposes this same live collection rather than a
        /// copy.
        /// </summary>
        private readonly ParameterCollection metadata = new ParameterCollection();
        /// <summary>
        /// Keeps script declaration order followed by any parameters added later; lookups take the
        /// first name match, so with duplicate names the earlier entry wins.
        /// </summary>
        private readonly List<IParameterDefinition> methodParameters = new List<IParameterDefinition>();
        private readonly List<IParameterDefinition> sampleParameters = new List<IParameterDefinition>();
        private readonly List<MethodGroup> methodGroups = new List<MethodGroup>();

        /// <summary>
        /// Never null after construction, because a missing dictionary is replaced with an empty
        /// one.
        /// </summary>
        private readonly IDictionary<string, string> resources;

        private MethodDefinition(ISampleBuilder builder, IDictionary<string, string> resources, XDocument document)
        {
            this.resources = resources ?? new Dictionary<string, string>();
            builderPrototype = builder;
            Description = builder.ScriptDefinition.Description;
            ScriptVersion = builder.ScriptDefinition.ScriptVersion;
            PlainTextHash = builder.ScriptDefinition.PlainTextHash;
            EntryPoint = builder.ScriptDefinition.ScriptSource.EntryPoint;
            // Left null when the script declares no return value, which makes HasReturnValue
            // false.
            ReturnType = builder.ScriptDefinition.ReturnValue != null
                           ? builder.ScriptDefinition.ReturnValue.BaseType
                           : null;
            Document = document;

            // CycleScript is set only for plain-text script sources; any other source leaves it
            // null.
            var scriptSource = builder.ScriptDefinition.ScriptSource as PlainTextScriptSource;
            if (scriptSource != null)
            {
                CycleScript = scriptSource.Data;
            }
            CycleName = builder.MethodDefinition.MethodName;

            var jobProcessingFlags = builder.ScriptDefinition.ProcessingInstruction;

            // Each flag is tested by masking, so the stored value is true exactly when that bit is
            // set, whatever other bits are present.
            metadata.SetValue("WaitForCdsBeforeStart", (jobProcessingFlags & JobProcessingInstruction.WaitForCds) == JobProcessingInstruction.WaitForCds);
            metadata.SetValue("WaitForChromatographBeforeStart", (jobProcessingFlags & JobProcessingInstruction.WaitForChromatograph) == JobProcessingInstruction.WaitForChromatograph);
            metadata.SetValue("Overlappable", (jobProcessingFlags & JobProcessingInstruction.NoOverlap) == JobProcessingInstruction.NoOverlap);

            // Sample parameters are converted before method parameters, and each list keeps the
            // script's order.
            foreach (var description in builder.SampleDefinition.ParameterDescriptions)
            {
                sampleParameters.Add(ToParameterDefinition(description));
            }

            foreach (var description in builder.MethodDefinition.ParameterDescriptions)
            {
                methodParameters.Add(ToParameterDefinition(description));
            }

            // Groups are read only when the document has a root and a MethodParameterGroups
            // descendant in the data-contract namespace; only the first such element is used.
            if (document != null && document.Root != null)
            {
                XElement groupsDocument = document.Root.Descendants(XName.Get("MethodParameterGroups", DataContractNamespace)).FirstOrDefault();
                if (groupsDocument != null)
                {
                    using (XmlReader reader = groupsDocument.CreateReader())
                    {
                        // MoveToContent puts the reader on the wrapper element, and Read advances
                        // to its first child node, so the serializer reads the inner content
                        // rather than the wrapper.
                        reader.MoveToContent();
                        reader.Read();
                        var readGroups = new PalPlusDataContractSerializer().ReadXmlObject(reader) as IEnumerable<MethodGroup>;
                        // If the deserialized object is not a sequence of MethodGroup, the groups
                        // list stays empty.
                        if (readGroups != null)
                        {
                            methodGroups.AddRange(readGroups);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Null when the definition was built directly from a builder.
        /// </summary>
        internal XDocument Document { get; private set; }

        /// <summary>
        /// Copies the descriptive fields and picks a value mapper by the description's value type.
        /// It then runs the default, maximum and minimum values and every enum value through that
        /// same mapper, so all of them end up in the same form.
        /// </summary>
        private ParameterDefinition ToParameterDefinition(IScriptParameterDescription description)
        {
            var definition = new ParameterDefinition(this)
            {
                ParameterDescription = description,
                Name = description.Name,
                HasBounds = description.HasBounds,
                HasDefault = description.HasDefault,
                UnitFamily = description.UnitFamily,
                IsMandatory = description.IsMandatory,
                TypeName = description.BaseType,
                Unit = description.Unit
            };

            // Identity mapping, used for every type not handled below.
            Func<object, object> valueObjectMapper = internalObject => internalObject;
            if (description.ValueType == typeof(MachineObjectReference))
            {
                // Machine object references are reduced to their Address, and a null reference
                // stays null; the parameter then reports IModule as its value type.
                valueObjectMapper = reference => reference == null ? null : ((MachineObjectReference)reference).Address;
                definition.ValueType = typeof(IModule);
            }
            else if (description.ValueType == typeof(double))
            {
                // When the description has a unit, the number is converted with Unit.ConvertFromSI
                // and wrapped in a Quantity of that unit. A unitless double is passed on
                // unchanged.
                valueObjectMapper = doubleValue => description.HasUnit ? new Quantity(description.Unit.ConvertFromSI((double)doubleValue), description.Unit) : doubleValue;
                definition.ValueType = typeof(double);
            }
            else
            {
                definition.ValueType = description.ValueType;
            }

            definition.DefaultValue = valueObjectMapper(description.DefaultValue);
            definition.MaxValue = valueObjectMapper(description.MaxValue);
            definition.MinValue = valueObjectMapper(description.MinValue);

            var options = new List<IParameterOption>();
            if (description.EnumValues != null)
            {
                // Builds one option per enum index from its name and mapped value. A null
                // EnumValues leaves the list empty, so the parameter is not an options
                // enumeration.
                for (int i = 0; i < description.EnumValues.Count; ++i)
                {
                    options.Add(new ParameterOption(description.EnumValues.GetEnumOptionName(i),
                                                    valueObjectMapper(description.EnumValues.GetEnumValue(i))));
                }
            }
            definition.ParameterOptions = options;
            return definition;
        }

        /// <summary>
        /// Reads a script definition ("Cycle") document, with its resources and parameter groups.
        /// </summary>
        internal static MethodDefinition From(string cycleDefinitionSource, bool builtIn)
        {
            // The import's JobBuilder is cast directly, so a builder that is not an ISampleBuilder
            // throws InvalidCastException.
            ScriptDefinitionImportResult imported = SampleBuilder.From(cycleDefinitionSource, true);
            return CreateDefinitionInternal((ISampleBuilder)imported.JobBuilder, builtIn, imported.Resources, imported.Document);
        }

        internal static MethodDefinition From(ISampleBuilder builder, bool builtIn)
        {
            // Uses an empty resource dictionary and a null document, so no parameter groups are
            // read.
            return CreateDefinitionInternal(builder, builtIn, new Dictionary<string, string>(), null);
        }

        private static MethodDefinition CreateDefinitionInternal(ISampleBuilder builder, bool builtIn, IDictionary<string, string> resources, XDocument document)
        {
            // Both the sampleRack and sampleIndex parameters must exist; either one alone leaves
            // UsesSampleTarget false.
            bool usesSampleTarget = builder.SampleDefinition.HasParameter(SampleParameterSampleTray)
                                        && builder.SampleDefinition.HasParameter(SampleParameterSampleIndex);

            return new MethodDefinition(builder, resources, document)
            {
                BuiltIn = builtIn,
                UsesSampleTarget = usesSampleTarget
            };
        }

        public ISampleBuilder CreateBuilder()
        {
            return builderPrototype;
        }

        public bool UsesSampleTarget { get; private set; }

        public bool BuiltIn { get; set; }

        public string Description { get; private set; }

        public string ScriptVersion { get; private set; }

        public string PlainTextHash { get; private set; }

        public ParameterCollection Metadata
        {
            get
            {
                return metadata;
            }
        }

        public string EntryPoint { get; private set; }

        public string ReturnType { get; private set; }

        public bool HasReturnValue
        {
            // False for both a null and an empty return type.
            get { return !string.IsNullOrEmpty(ReturnType); }
        }

        public IParameterDefinition GetSampleParameter(string name)
        {
            if (name == null)
            {
                throw new System.ArgumentNullException("name");
            }

            // Matches the name exactly and case-sensitively, and returns null when no parameter
            // matches.
            return sampleParameters.FirstOrDefault(candidate => candidate.Name == name);
        }

        public IParameterDefinition GetMethodParameter(string name)
        {
            if (name == null)
            {
                throw new System.ArgumentNullException("name");
            }

            return methodParameters.FirstOrDefault(candidate => candidate.Name == name);
        }

        public IMethodCategoryGroup GetMethodGroup(string name)
        {
            if (name == null)
            {
                throw new System.ArgumentNullException("name");
            }

            // Same exact match as the parameter lookups, but on GroupName.
            return methodGroups.FirstOrDefault(candidate => candidate.GroupName == name);
        }

        /// <summary>
        /// Builds a new collection on each call, with one entry per method parameter keyed by its
        /// name. The foreach casts every entry to ParameterDefinition.
        /// </summary>
        public ParameterCollection GetDefaultConfiguration()
        {
            var parameters = new ParameterCollection();
            foreach (ParameterDefinition definition in methodParameters)
            {
                parameters.SetPalPlusValueObjectInternal(definition.Name, definition.ValueType == typeof(MachineObjectReference) ? null : definition.DefaultValueObject);
            }
            return parameters;
        }

        /// <summary>
        /// Not checked for duplicates; an added parameter with an existing name is shadowed by the
        /// earlier one in GetMethodParameter.
        /// </summary>
        public void AddMethodParameter(ParameterDefinition parameterDefinition)
        {
            if (parameterDefinition == null)
            {
                throw new System.ArgumentNullException("parameterDefinition");
            }
            methodParameters.Add(parameterDefinition);
        }

        public void AddSampleParameter(ParameterDefinition parameterDefinition)
        {
            if (parameterDefinition == null)
            {
                throw new System.ArgumentNullException("parameterDefinition");
            }
            sampleParameters.Add(parameterDefinition);
        }

        public string CycleScript { get; private set; }

        public string CycleName { get; private set; }

        public IEnumerable<IParameterDefinition> MethodParameters
        {
            get { return methodParameters; }
        }

        public IEnumerable<IParameterDefinition> SampleParameters
        {
            get { return sampleParameters; }
        }

        internal IList<MethodGroup> MethodGroups
        {
            get { return methodGroups; }
        }

        public IEnumerable<IMethodCategoryGroup> MethodParameterCategoryGroups
        {
            // A cast view over the live list, so later changes to MethodGroups show through.
            get { return MethodGroups.Cast<IMethodCategoryGroup>(); }
        }

        string ITranslationContext.ResolveText(string element, string attribute)
        {
            // First looks the text up in the imported resources under CycleName with spaces
            // removed, so "My Cycle" becomes "MyCycle". If that yields null, it retries the lookup
            // by the unchanged CycleName.
            return TextResources.ResolveText(resources, CycleName.Replace(" ", ""), element, attribute) ?? TextResources.ResolveText(CycleName, element, attribute);
        }
    }
}
