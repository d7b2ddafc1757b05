namespace Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice
{
    /// <summary>
    /// A double parameter value without unit.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class DoubleParameterType : ParameterType
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double value { get; set; }
    }
}
