namespace Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice
{
    /// <summary>
    /// The source code of a script as plain text (empty when the robot has the script of the same method hash already).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class PlainTextSourceCodeType : SourceCodeType
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Data")]
        public string Data { get; set; }
    }
}
