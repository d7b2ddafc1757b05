namespace Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice
{
    /// <summary>
    /// A schedule: the allocated resources and the timings of its samples.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class TimingInformationDataType
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Resource", IsNullable=false)]
        public ResourceDataType[] AllocatedResources { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SampleTimings")]
        public TimingInformationDataTypeSampleTimings SampleTimings { get; set; }
    }
}
