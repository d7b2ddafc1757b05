namespace Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice
{
    /// <summary>
    /// A machine object reference parameter value; no reference stands for a null value.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ReferenceParameterType : ParameterType
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Reference")]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType Reference { get; set; }
    }
}
