namespace Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice
{
    /// <summary>
    /// The execution status of the scheduler.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class SampleExecutionStatusDataType
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ActionBlockId", IsNullable=false)]
        public int[] JitteringActionBlocks { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("SampleState", IsNullable=false)]
        public SampleStateDataType[] SampleStates { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isRunning { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime executionStartTime { get; set; }
    }
}
