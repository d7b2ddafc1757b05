namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// Response message of GetUnavailableTools: the tools of the configuration that are not available.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUnavailableToolsResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    public partial class GetUnavailableToolsResponse
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Reference", Namespace="http://telbezo.ch/pal3/base/v1/", IsNullable=false)]
        public ReferenceType[] GetUnavailableToolsResult;

        public GetUnavailableToolsResponse()
        {
        }

        public GetUnavailableToolsResponse(ReferenceType[] GetUnavailableToolsResult)
        {
            this.GetUnavailableToolsResult = GetUnavailableToolsResult;
        }
    }
}
