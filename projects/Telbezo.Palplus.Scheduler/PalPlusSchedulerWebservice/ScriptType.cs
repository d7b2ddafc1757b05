namespace Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice
{
    /// <summary>
    /// A sample to run on the robot: its script source, method and parameters.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ScriptType
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PlainTextSourceCode", typeof(PlainTextSourceCodeType))]
        [System.Xml.Serialization.XmlElementAttribute("EncryptedSourceCode", typeof(EncryptedSourceCodeType))]
        public SourceCodeType ScriptSource { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SampleParameters")]
        public ScriptTypeSampleParameters SampleParameters { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MethodParameters")]
        public ScriptTypeMethodParameters MethodParameters { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string scriptName { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string displayName { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string scriptType { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string methodName { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string methodVersion { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string methodHash { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string returnValueTypeName { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hasToWaitForChromatographBeforeStart { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hasToWaitForCdsBeforeStart { get; set; }
    }
}
