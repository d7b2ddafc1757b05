namespace Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice
{
    /// <summary>
    /// The status of the running sequence: its times, the current and the next sample.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class SequenceStatusDataType
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CurrentSample")]
        public SampleStateDataType CurrentSample { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NextSample")]
        public SampleStateDataType NextSample { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime startTime { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime endTime { get; set; }
    }
}
