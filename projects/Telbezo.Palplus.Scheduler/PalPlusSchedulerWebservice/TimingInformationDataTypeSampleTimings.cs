namespace Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice
{
    /// <summary>
    /// The action blocks of a schedule and the samples that refer to them.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class TimingInformationDataTypeSampleTimings
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ActionBlock", IsNullable=false)]
        public ActionBlockTimingInformationDataType[] ActionBlocks { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SampleTimingInformation")]
        public SampleTimingInformationDataType[] SampleTimingInformation { get; set; }
    }
}
