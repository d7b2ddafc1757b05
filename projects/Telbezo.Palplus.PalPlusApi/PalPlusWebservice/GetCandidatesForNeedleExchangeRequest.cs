namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// Request message of GetCandidatesForNeedleExchange: the tool whose needle is exchanged.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCandidatesForNeedleExchange", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    public partial class GetCandidatesForNeedleExchangeRequest
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public System.Guid toolId;

        public GetCandidatesForNeedleExchangeRequest()
        {
        }

        public GetCandidatesForNeedleExchangeRequest(System.Guid toolId)
        {
            this.toolId = toolId;
        }
    }
}
