namespace Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice
{
    /// <summary>
    /// The source code of a script (base of plain text and encrypted source code); the entry point is the name of the program to run.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PlainTextSourceCodeType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EncryptedSourceCodeType))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public abstract partial class SourceCodeType
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string entryPoint { get; set; }
    }
}
