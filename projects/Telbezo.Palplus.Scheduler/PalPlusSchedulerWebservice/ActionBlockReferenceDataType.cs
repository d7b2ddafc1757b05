namespace Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice
{
    /// <summary>
    /// A reference of a sample's timing to one of the action blocks of the schedule.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ActionBlockReferenceDataType
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int id { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int referenceId { get; set; }
    }
}
