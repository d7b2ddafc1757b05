namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    
    /// <summary>
    /// The part of the generated client that holds its constructors, the delegates and events of the
    /// event-based asynchronous calls, and the GetUnavailableTools operation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class PalPlusMachineWebserviceSoapClient {
        
        private BeginOperationDelegate onBeginSuspendSystemFeaturesDelegate;
        
        private EndOperationDelegate onEndSuspendSystemFeaturesDelegate;
        
        private System.Threading.SendOrPostCallback onSuspendSystemFeaturesCompletedDelegate;
        
        private BeginOperationDelegate onBeginResumeSystemFeaturesDelegate;
        
        private EndOperationDelegate onEndResumeSystemFeaturesDelegate;
        
        private System.Threading.SendOrPostCallback onResumeSystemFeaturesCompletedDelegate;
        
        private BeginOperationDelegate onBeginResetAllDelegate;
        
        private EndOperationDelegate onEndResetAllDelegate;
        
        private System.Threading.SendOrPostCallback onResetAllCompletedDelegate;
        
        private BeginOperationDelegate onBeginAllowFwWebDownloadDelegate;
        
        private EndOperationDelegate onEndAllowFwWebDownloadDelegate;
        
        private System.Threading.SendOrPostCallback onAllowFwWebDownloadCompletedDelegate;
        
        private BeginOperationDelegate onBeginDisallowFwWebDownloadDelegate;
        
        private EndOperationDelegate onEndDisallowFwWebDownloadDelegate;
        
        private System.Threading.SendOrPostCallback onDisallowFwWebDownloadCompletedDelegate;
        
        private BeginOperationDelegate onBeginExchangeNeedleDelegate;
        
        private EndOperationDelegate onEndExchangeNeedleDelegate;
        
        private System.Threading.SendOrPostCallback onExchangeNeedleCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCandidatesForNeedleExchangeDelegate;
        
        private EndOperationDelegate onEndGetCandidatesForNeedleExchangeDelegate;
        
        private System.Threading.SendOrPostCallback onGetCandidatesForNeedleExchangeCompletedDelegate;
        
        private BeginOperationDelegate onBeginModifyProductNumberDelegate;
        
        private EndOperationDelegate onEndModifyProductNumberDelegate;
        
        private System.Threading.SendOrPostCallback onModifyProductNumberCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetSerialNumberDelegate;
        
        private EndOperationDelegate onEndSetSerialNumberDelegate;
        
        private System.Threading.SendOrPostCallback onSetSerialNumberCompletedDelegate;
        
        private BeginOperationDelegate onBeginPushSmartSyringeDataDelegate;
        
        private EndOperationDelegate onEndPushSmartSyringeDataDelegate;
        
        private System.Threading.SendOrPostCallback onPushSmartSyringeDataCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetUnavailableToolsDelegate;
        
        private EndOperationDelegate onEndGetUnavailableToolsDelegate;
        
        private System.Threading.SendOrPostCallback onGetUnavailableToolsCompletedDelegate;
        
        public PalPlusMachineWebserviceSoapClient() {
        }
        
        public PalPlusMachineWebserviceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PalPlusMachineWebserviceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PalPlusMachineWebserviceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PalPlusMachineWebserviceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SuspendSystemFeaturesCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ResumeSystemFeaturesCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ResetAllCompleted;
        
        public event System.EventHandler<AllowFwWebDownloadCompletedEventArgs> AllowFwWebDownloadCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DisallowFwWebDownloadCompleted;
        
        public event System.EventHandler<ExchangeNeedleCompletedEventArgs> ExchangeNeedleCompleted;
        
        public event System.EventHandler<GetCandidatesForNeedleExchangeCompletedEventArgs> GetCandidatesForNeedleExchangeCompleted;
        
        public event System.EventHandler<ModifyProductNumberCompletedEventArgs> ModifyProductNumberCompleted;
        
        public event System.EventHandler<SetSerialNumberCompletedEventArgs> SetSerialNumberCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PushSmartSyringeDataCompleted;
        
        public event System.EventHandler<GetUnavailableToolsCompletedEventArgs> GetUnavailableToolsCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUnavailableToolsResponse PalPlusMachineWebserviceSoap.GetUnavailableTools(GetUnavailableToolsRequest request) {
            return base.Channel.GetUnavailableTools(request);
        }
        
        public ReferenceType[] GetUnavailableTools() {
            GetUnavailableToolsRequest inValue = new GetUnavailableToolsRequest();
            GetUnavailableToolsResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).GetUnavailableTools(inValue);
            return retVal.GetUnavailableToolsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult PalPlusMachineWebserviceSoap.BeginGetUnavailableTools(GetUnavailableToolsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUnavailableTools(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUnavailableTools(System.AsyncCallback callback, object asyncState) {
            GetUnavailableToolsRequest inValue = new GetUnavailableToolsRequest();
            return ((PalPlusMachineWebserviceSoap)(this)).BeginGetUnavailableTools(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUnavailableToolsResponse PalPlusMachineWebserviceSoap.EndGetUnavailableTools(System.IAsyncResult result) {
            return base.Channel.EndGetUnavailableTools(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ReferenceType[] EndGetUnavailableTools(System.IAsyncResult result) {
            GetUnavailableToolsResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).EndGetUnavailableTools(result);
            return retVal.GetUnavailableToolsResult;
        }
        
        private System.IAsyncResult OnBeginGetUnavailableTools(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetUnavailableTools(callback, asyncState);
        }
        
        private object[] OnEndGetUnavailableTools(System.IAsyncResult result) {
            ReferenceType[] retVal = this.EndGetUnavailableTools(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUnavailableToolsCompleted(object state) {
            if ((this.GetUnavailableToolsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetUnavailableToolsCompleted(this, new GetUnavailableToolsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetUnavailableToolsAsync() {
            this.GetUnavailableToolsAsync(null);
        }
    }
}
