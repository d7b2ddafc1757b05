namespace Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice
{
    /// <summary>
    /// Request message of ExecuteSamplesForTesting (action ExecuteSamplesStepwise): one sample run for testing,
    /// optionally stepwise and without cleanup and reset.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ExecuteSamplesStepwise", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    public partial class ExecuteSamplesStepwise
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public string clientId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=1)]
        public ScriptType sampleScriptData;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=2)]
        public bool executeStepwise;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=3)]
        public bool suppressAnyCleanupAndReset;

        public ExecuteSamplesStepwise()
        {
        }

        public ExecuteSamplesStepwise(string clientId, ScriptType sampleScriptData, bool executeStepwise, bool suppressAnyCleanupAndReset)
        {
            this.clientId = clientId;
            this.sampleScriptData = sampleScriptData;
            this.executeStepwise = executeStepwise;
            this.suppressAnyCleanupAndReset = suppressAnyCleanupAndReset;
        }
    }
}
