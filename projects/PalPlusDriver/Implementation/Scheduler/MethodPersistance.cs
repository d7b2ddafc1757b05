using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    /// <summary>
    /// A method as saved to and loaded from a "PAL3Method" document: its name, its parameter
    /// values and, for a method that is not built in, its script (the Cycle document).
    /// </summary>
    [DataContract(Name = "MethodPersistance")]
    internal class MethodPersistance
    {
        /// <summary>
        /// The Cycle element as stored in the method document.
        /// </summary>
        [DataMember(Name = "Script", Order = 2, EmitDefaultValue = false)]
        private XElement script;

        internal MethodPersistance(string methodName)
        {
            MethodName = methodName;
            MethodValues = new Dictionary<string, object>();
        }

        [DataMember(Name = "MethodName", Order = 0)]
        public string MethodName { get; set; }

        /// <summary>
        /// The parameter values in the form of ParameterCollection.ToPalPlusDictionaryValues.
        /// </summary>
        [DataMember(Name = "MethodValues", Order = 1)]
        public Dictionary<string, object> MethodValues { get; set; }

        /// <summary>
        /// Set it to the method's Cycle document. Read back it is a document whose root holds the
        /// Cycle element (no root and no Cycle when the method was saved without its script).
        /// </summary>
        public XDocument ScriptDocument
        {
            get { return script == null ? new XDocument() : new XDocument(new XElement("ScriptDocument", new XElement(script))); }
            set { script = value == null || value.Root == null ? null : new XElement(value.Root); }
        }
    }
}
