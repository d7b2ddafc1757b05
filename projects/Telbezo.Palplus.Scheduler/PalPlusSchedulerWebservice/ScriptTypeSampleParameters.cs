namespace Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice
{
    /// <summary>
    /// The sample parameters of a script.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ScriptTypeSampleParameters
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IntParameter", typeof(IntParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("FloatParameter", typeof(FloatParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("DoubleParameter", typeof(DoubleParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("DoubleUnitParameter", typeof(DoubleUnitParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("BooleanParameter", typeof(BooleanParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("StringParameter", typeof(StringParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("MachineObjectPathParameter", typeof(MachineObjectPathParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("ReferenceParameter", typeof(ReferenceParameterType))]
        public ParameterType[] Items { get; set; }
    }
}
