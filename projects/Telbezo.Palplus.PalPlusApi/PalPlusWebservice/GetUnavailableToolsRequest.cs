namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// Request message of GetUnavailableTools; it has no parameters.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUnavailableTools", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    public partial class GetUnavailableToolsRequest
    {

        public GetUnavailableToolsRequest()
        {
        }
    }
}
