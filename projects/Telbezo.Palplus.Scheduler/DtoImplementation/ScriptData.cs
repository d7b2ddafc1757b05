/*
 * Holds the description of one script (its names, kind, the method it belongs to with version and
 * hash, sample and method parameter lists, return value type, start-wait flags and its source) and
 * converts it to and from XML through IXmlSerializable. The public constructor fills the fields
 * from its arguments. The internal parameterless one leaves them at their defaults so ReadXml can
 * populate them. WriteXml emits the scalar values as attributes and then writes SampleParameters,
 * MethodParameters and the script source as child elements in that order, and ReadXml walks the
 * same order. GenerateSchema supplies the schema type for the XmlSchemaProvider attribute.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Extensions;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Scheduler.DtoImplementation;

#endregion

namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    /// <summary>
    /// The root element is ScriptType in the API namespace, and GenerateSchema returns a type of
    /// the same name and namespace, so the element and its schema type line up.
    /// </summary>
    [System.Xml.Serialization.XmlRoot("ScriptType", Namespace = XmlSerialization.ApiNamespace)]
    [System.Xml.Serialization.XmlSchemaProvider("GenerateSchema")]
    public class ScriptData : System.Xml.Serialization.IXmlSerializable
    {
        #region Private Fields

        private string scriptName;
        private string displayName;

        private ScriptKind scriptKind;
        private readonly bool isLocalScript;

        private string methodName;
        private string methodVersion;
        private string methodHash;

        /// <summary>
        /// Both parameter lists are readonly and only grow: the constructor and ReadXml append to
        /// them, and the properties hand out these same lists typed as IEnumerable.
        /// </summary>
        private readonly List<Telbezo.Palplus.SampleLibrary.IScriptParameter>
            sampleParameters = new List<Telbezo.Palplus.SampleLibrary.IScriptParameter>();

        private readonly List<Telbezo.Palplus.SampleLibrary.IScriptParameter>
            methodParameters = new List<Telbezo.Palplus.SampleLibrary.IScriptParameter>();

        private ScriptReturnValueType returnValueType;
        private bool containsOnlyMethod;
        private bool containsOnlyMethodHash;
        private bool hasToWaitForChromatographBeforeStart;
        private bool hasToWaitForCdsBeforeStart;

        #endregion

        #region Constructors

        /// <summary>
        /// Each parameter collection is enumerated once into its internal list. List.AddRange
        /// throws ArgumentNullException if either collection is null.
        /// </summary>
        public ScriptData(string scriptName, string displayName, ScriptKind scriptKind, string script,
            string scriptEntryPoint, string methodName, string methodVersion, string methodHash,
            System.Collections.Generic.IEnumerable<Telbezo.Palplus.SampleLibrary.IScriptParameter> sampleParametersCollection,
            System.Collections.Generic.IEnumerable<Telbezo.Palplus.SampleLibrary.IScriptParameter> methodParametersCollection,
            bool containsOnlyMethod, bool containsOnlyMethodHash, bool hasToWaitForChromatographBeforeStart, bool hasToWaitForCdsBeforeStart, ScriptReturnValueType returnValueType)
        {
            this.scriptName = scriptName;
            this.displayName = displayName;
            this.scriptKind = scriptKind;

            this.methodName = methodName;
            this.methodVersion = methodVersion;
            this.methodHash = methodHash;
            this.containsOnlyMethod = containsOnlyMethod;
            this.containsOnlyMethodHash = containsOnlyMethodHash;
            this.hasToWaitForChromatographBeforeStart = hasToWaitForChromatographBeforeStart;
            this.hasToWaitForCdsBeforeStart = hasToWaitForCdsBeforeStart;
            this.returnValueType = returnValueType;
            // The script text and its entry point are kept together as one PlainTextScriptSource
            // rather than as separate fields.
            this.ScriptSource = new Telbezo.Palplus.SampleLibrary.PlainTextScriptSource(script, scriptEntryPoint);

            sampleParameters.AddRange(sampleParametersCollection);
            methodParameters.AddRange(methodParametersCollection);
        }

        /// <summary>
        /// Leaves every field at its default, with empty parameter lists and a null ScriptSource,
        /// for ReadXml to fill.
        /// </summary>
        internal ScriptData()
        {
        }

        #endregion

        #region Public Properties

        public string ScriptName
        {
            get { return this.scriptName; }
        }

        public string DisplayName
        {
            get { return this.displayName; }
        }

        public ScriptKind ScriptKind
        {
            get { return this.scriptKind; }
        }

        public bool IsLocalScript
        {
            get { return this.isLocalScript; }
        }

        /// <summary>
        /// Unlike the name, kind and parameter properties, the method identity and the flags can be
        /// changed after construction, and WriteXml writes whatever values they hold at that
        /// moment.
        /// </summary>
        public string MethodName
        {
            get { return methodName; }
            set { methodName = value; }
        }

        public string MethodVersion
        {
            get { return methodVersion; }
            set { methodVersion = value; }
        }

        public string MethodHash
        {
            get { return methodHash; }
            set { methodHash = value; }
        }

        public bool ContainsOnlyMethod
        {
            get { return containsOnlyMethod; }
            set { containsOnlyMethod = value; }
        }

        public bool ContainsOnlyMethodHash
        {
            get { return containsOnlyMethodHash; }
            set { containsOnlyMethodHash = value; }
        }

        public bool HasToWaitForChromatographBeforeStart
        {
            get { return hasToWaitForChromatographBeforeStart; }
            set { hasToWaitForChromatographBeforeStart = value; }
        }

        public bool HasToWaitForCdsBeforeStart
        {
            get { return hasToWaitForCdsBeforeStart; }
            set { hasToWaitForCdsBeforeStart = value; }
        }


        /// <summary>
        /// Returns the backing list itself, so callers see parameters that ReadXml adds later.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Telbezo.Palplus.SampleLibrary.IScriptParameter> SampleParameters
        {
            get { return this.sampleParameters; }
        }

        public System.Collections.Generic.IEnumerable<Telbezo.Palplus.SampleLibrary.IScriptParameter> MethodParameters
        {
            get { return this.methodParameters; }
        }

        public ScriptReturnValueType ReturnValueType
        {
            get { return this.returnValueType; }
        }


        public IScriptSource ScriptSource { get; private set; }


        #endregion

        #region IXmlSerializable Implementation

        /// <summary>
        /// Adds the API schema, and adds the base schema only when the set holds no schema for the
        /// base namespace yet, so a set shared by several types does not receive it twice.
        /// </summary>
        public static System.Xml.XmlQualifiedName GenerateSchema(System.Xml.Schema.XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);
            if (schemaSet.Schemas(XmlSerialization.PalPlusBaseNamespace).Count == 0)
            {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }
            return new System.Xml.XmlQualifiedName("ScriptType", XmlSerialization.ApiNamespace);
        }

        // Xml Serialization
        // Use the GenerateSchema method to create with XmlSerializable classes.
        // http://msdn2.microsoft.com/en-us/library/system.xml.serialization.xmlschemaproviderattribute.aspx
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        void System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader reader)
        {
            if (reader == null)
            {
                throw new System.ArgumentNullException("reader");
            }

            // scriptName
            if (!reader.MoveToAttribute("scriptName"))
            {
                throw new System.Xml.XmlException("Missing scriptName attribute.");
            }
            // Attributes are looked up by name, so their order in the element does not matter.
            // Every attribute except methodVersion is required, and a missing one raises
            // XmlException.
            this.scriptName = reader.ReadContentAsString();

            // displayName
            if (!reader.MoveToAttribute("displayName"))
            {
                throw new System.Xml.XmlException("Missing displayName attribute");
            }
            this.displayName = reader.ReadContentAsString();

            // scriptType
            if (!reader.MoveToAttribute("scriptType"))
            {
                throw new System.Xml.XmlException("Missing scriptType attribute");
            }

            // The value must match an enum name exactly under ordinal, case-sensitive comparison:
            // "Method" becomes ScriptKind.Method, while "method" or any name other than Sample,
            // Method and Cycle throws XmlException. WriteXml writes ScriptKind.ToString(), so
            // these three names round-trip.
            string scriptTypeIdentifier = reader.ReadContentAsString();

            if (String.CompareOrdinal(scriptTypeIdentifier, ScriptKind.Sample.ToString()) == 0)
            {
                this.scriptKind = ScriptKind.Sample;
            }
            else if (String.CompareOrdinal(scriptTypeIdentifier, ScriptKind.Method.ToString()) == 0)
            {
                this.scriptKind = ScriptKind.Method;
            }
            else if (String.CompareOrdinal(scriptTypeIdentifier, ScriptKind.Cycle.ToString()) == 0)
            {
                this.scriptKind = ScriptKind.Cycle;
            }
            else
            {
                throw new System.Xml.XmlException(
                    string.Format(CultureInfo.InvariantCulture, "Illegal value for scriptType: {0}", scriptTypeIdentifier));
            }

            // methodName
            if (!reader.MoveToAttribute("methodName"))
            {
                throw new System.Xml.XmlException("Missing methodName attribute");
            }
            this.methodName = reader.ReadContentAsString();

            // methodVersion
            if (reader.MoveToAttribute("methodVersion"))
            {
                // methodVersion is optional here. When it is absent, the field keeps its prior
                // value, which is null after the internal constructor.
                this.methodVersion = reader.ReadContentAsString();
            }

            // methodHash
            if (!reader.MoveToAttribute("methodHash"))
            {
                throw new System.Xml.XmlException("Missing methodHash attribute");
            }
            // WriteXml also emits a methodVersion attribute; it is read above when present.
            this.methodHash = reader.ReadContentAsString();

            // returnValueTypeName
            if (!reader.MoveToAttribute("returnValueTypeName"))
            {
                throw new System.Xml.XmlException("Missing returnValueTypeName attribute");
            }
            var returnValueTypeName = reader.ReadContentAsString();
            // For a type without a return value, WriteXml writes an empty string here, so Create
            // receives either the type's script text or an empty string.
            this.returnValueType = ScriptReturnValueType.Create(returnValueTypeName);

            // containsOnlyMethod
            if (!reader.MoveToAttribute("containsOnlyMethod"))
            {
                throw new System.Xml.XmlException("Missing containsOnlyMethod attribute");
            }
            // ReadContentAsBoolean accepts xs:boolean text such as true, false, 1 or 0.
            // WriteValue(bool) writes true or false.
            this.containsOnlyMethod = reader.ReadContentAsBoolean();

            // containsOnlyMethodHash
            if (!reader.MoveToAttribute("containsOnlyMethodHash"))
            {
                throw new System.Xml.XmlException("Missing containsOnlyMethodHash attribute");
            }
            this.containsOnlyMethodHash = reader.ReadContentAsBoolean();

            // hasToWaitForChromatographBeforeStart
            if (!reader.MoveToAttribute("hasToWaitForChromatographBeforeStart"))
            {
                throw new System.Xml.XmlException("Missing hasToWaitForChromatographBeforeStart attribute");
            }
            this.hasToWaitForChromatographBeforeStart = reader.ReadContentAsBoolean();
            
            // hasToWaitForCdsBeforeStart
            if (!reader.MoveToAttribute("hasToWaitForCdsBeforeStart"))
            {
                throw new System.Xml.XmlException("Missing hasToWaitForCdsBeforeStart attribute");
            }
            this.hasToWaitForCdsBeforeStart = reader.ReadContentAsBoolean();

            // Returns from the last attribute to the ScriptType element itself so its emptiness
            // and children can be examined. An empty element leaves both lists empty and
            // ScriptSource unset.
            reader.MoveToElement();
            if (!reader.IsEmptyElement)
            {
                if (reader.ReadToDescendant("SampleParameters", XmlSerialization.ApiNamespace))
                {
                    if (!reader.IsEmptyElement)
                    {
                        // Steps onto the first parameter. The loop stops only at the
                        // SampleParameters end tag, so each ScriptParameterXmlSerializer.ReadXml
                        // call has to leave the reader past the parameter it read.
                        reader.Read();
                        while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
                        {
 
                            IScriptParameter i = ScriptParameterXmlSerializer.ReadXml(reader);
                            this.sampleParameters.Add(i);
                        }
                    }
                }

                // Moves past the SampleParameters end tag, or past the empty element, to the node
                // expected to be MethodParameters.
                reader.Read();
                if (reader.NodeType == System.Xml.XmlNodeType.Element
                    && reader.LocalName == "MethodParameters"
                    && !reader.IsEmptyElement)
                {
                    // Same pattern as for sample parameters, ending at the MethodParameters end
                    // tag.
                    reader.Read();
                    while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
                    {

                        IScriptParameter i = ScriptParameterXmlSerializer.ReadXml(reader);
                        this.methodParameters.Add(i);
                    }
                }

                // Moves past MethodParameters to the node ScriptSource.FromXml starts from, which
                // matches WriteXml writing the source last.
                reader.Read();
                this.ScriptSource = Telbezo.Palplus.SampleLibrary.ScriptSource.FromXml(reader);
            }

            // Consumes the ScriptType end tag, or the empty element itself, so the caller
            // continues with the following node.
            reader.Read();
        }

        void System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter writer)
        {
            // All attributes are written before any child element, as XmlWriter requires. Both
            // parameter elements are written even when they are empty, which is the layout ReadXml
            // walks.
            writer.WriteStartAttribute("scriptName");
            writer.WriteValue(this.ScriptName);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("displayName");
            writer.WriteValue(this.DisplayName);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("scriptType");
            writer.WriteValue(this.ScriptKind.ToString());
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("methodName");
            writer.WriteValue(this.MethodName);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("methodVersion");
            writer.WriteValue(this.MethodVersion);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("methodHash");
            writer.WriteValue(this.MethodHash);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("returnValueTypeName");
            // A return value type without a return value is written as an empty string instead of
            // its script text.
            writer.WriteValue(this.ReturnValueType.HasReturnValue()
                ? this.ReturnValueType.GetScriptText()
                : string.Empty
                );
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("containsOnlyMethod");
            writer.WriteValue(this.ContainsOnlyMethod);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("containsOnlyMethodHash");
            writer.WriteValue(this.ContainsOnlyMethodHash);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("hasToWaitForChromatographBeforeStart");
            writer.WriteValue(this.HasToWaitForChromatographBeforeStart);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("hasToWaitForCdsBeforeStart");
            writer.WriteValue(this.HasToWaitForCdsBeforeStart);
            writer.WriteEndAttribute();

            writer.WriteStartElement("SampleParameters", XmlSerialization.ApiNamespace);
            foreach (IScriptParameter p in this.sampleParameters)
            {
                ScriptParameterXmlSerializer.WriteXml(writer, p);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("MethodParameters", XmlSerialization.ApiNamespace);
            foreach (IScriptParameter p in this.methodParameters)
            {
                ScriptParameterXmlSerializer.WriteXml(writer, p);
            }
            writer.WriteEndElement();

            // A null ScriptSource, as after the internal constructor or after reading an empty
            // element, produces no source element.
            if (this.ScriptSource != null)
            {
                ((System.Xml.Serialization.IXmlSerializable)this.ScriptSource).WriteXml(writer);
            }
        }

        #endregion
    }
}
