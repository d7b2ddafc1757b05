namespace Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice
{
    /// <summary>
    /// A stored method on the wire: its name, the name and the definition (script XML) of its script, and the
    /// method document with its parameter values.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class MethodDataType
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Script")]
        public string Script { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Method")]
        public string Method { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string scriptName { get; set; }
    }
}
