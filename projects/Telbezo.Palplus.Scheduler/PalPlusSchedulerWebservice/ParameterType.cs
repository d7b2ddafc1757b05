namespace Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice
{
    /// <summary>
    /// A parameter value of a script on the wire (base of the typed parameters); the name is the parameter's name.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntParameterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FloatParameterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DoubleParameterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DoubleUnitParameterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BooleanParameterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StringParameterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MachineObjectPathParameterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReferenceParameterType))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public abstract partial class ParameterType
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }
}
