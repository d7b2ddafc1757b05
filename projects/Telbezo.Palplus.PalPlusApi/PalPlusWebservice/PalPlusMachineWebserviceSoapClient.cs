/*
 * Wraps a SOAP machine web service as a WCF client: every operation is exposed as a blocking call,
 * a Begin/End pair and an event-based Async variant, each forwarding to base.Channel from
 * ClientBase. In the event-based path, an XAsync method packs its arguments into an object array
 * and hands three delegates to ClientBase.InvokeAsync. OnBeginX unpacks that array and calls
 * BeginX, and OnEndX calls EndX and repacks any return value. OnXCompleted then raises the
 * XCompleted event with the result, error, cancellation flag and caller's userState. The
 * per-operation delegate fields are filled lazily on first use and then reused.
 */
namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    internal partial class PalPlusMachineWebserviceSoapClient : System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>, PalPlusMachineWebserviceSoap {
        /// <remarks/>
        public void GetUnavailableToolsAsync(object userState) {
            // The three delegates are created only when their fields are still null, so the first
            // call allocates them and every later call on this client instance reuses the cached
            // instances.
            if ((this.onBeginGetUnavailableToolsDelegate == null)) {
                this.onBeginGetUnavailableToolsDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetUnavailableTools);
            }
            if ((this.onEndGetUnavailableToolsDelegate == null)) {
                this.onEndGetUnavailableToolsDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetUnavailableTools);
            }
            if ((this.onGetUnavailableToolsCompletedDelegate == null)) {
                this.onGetUnavailableToolsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUnavailableToolsCompleted);
            }
            // The operation takes no input, so null is passed instead of an argument array;
            // userState travels through InvokeAsync untouched and comes back in the completed
            // event args so a caller can tell overlapping calls apart.
            base.InvokeAsync(this.onBeginGetUnavailableToolsDelegate, null, this.onEndGetUnavailableToolsDelegate, this.onGetUnavailableToolsCompletedDelegate, userState);
        }

        /// <remarks/>
        public void SuspendSystemFeatures(uint sessionId, SystemFeature systemFeatures) {
            // Blocks the calling thread until the service replies; a communication or SOAP fault
            // surfaces here as an exception from the channel rather than through any event.
            base.Channel.SuspendSystemFeatures(sessionId, systemFeatures);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSuspendSystemFeatures(uint sessionId, SystemFeature systemFeatures, System.AsyncCallback callback, object asyncState) {
            // Starts the call without waiting; the returned IAsyncResult must later be passed to
            // EndSuspendSystemFeatures, which is where the call's outcome or exception is
            // observed.
            return base.Channel.BeginSuspendSystemFeatures(sessionId, systemFeatures, callback, asyncState);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSuspendSystemFeatures(System.IAsyncResult result) {
            // Waits for the call started by BeginSuspendSystemFeatures if it has not finished yet,
            // and rethrows any failure that occurred during it.
            base.Channel.EndSuspendSystemFeatures(result);
        }
        
        private System.IAsyncResult OnBeginSuspendSystemFeatures(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unboxes by position, so the order here must match the array built in
            // SuspendSystemFeaturesAsync: index 0 is the session id and index 1 the feature value;
            // a value boxed as any other type than uint would throw InvalidCastException.
            uint sessionId = ((uint)(inValues[0]));
            SystemFeature systemFeatures = ((SystemFeature)(inValues[1]));
            return this.BeginSuspendSystemFeatures(sessionId, systemFeatures, callback, asyncState);
        }
        
        /// <summary>
        /// Called by InvokeAsync once the Begin call has completed; any exception thrown by
        /// EndSuspendSystemFeatures is captured by InvokeAsync and delivered as the Error of the
        /// completed event instead of reaching the caller.
        /// </summary>
        private object[] OnEndSuspendSystemFeatures(System.IAsyncResult result) {
            this.EndSuspendSystemFeatures(result);
            // The operation returns nothing, so there are no results to hand back and null stands
            // for an empty result set.
            return null;
        }
        
        /// <summary>
        /// Runs as the SendOrPostCallback that InvokeAsync posts, so subscribers are called through
        /// the synchronization context captured when the call started, such as a UI thread.
        /// </summary>
        private void OnSuspendSystemFeaturesCompleted(object state) {
            // With no subscriber the outcome, including any error, is silently discarded.
            if ((this.SuspendSystemFeaturesCompleted != null)) {
                // The state object is the completion record built by InvokeAsync, carrying
                // Results, Error, Cancelled and UserState.
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                // A plain AsyncCompletedEventArgs is enough because this operation has no return
                // value to expose.
                this.SuspendSystemFeaturesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SuspendSystemFeaturesAsync(uint sessionId, SystemFeature systemFeatures) {
            // Convenience overload: passes a null userState, so the completed event cannot
            // distinguish this call from others started the same way.
            this.SuspendSystemFeaturesAsync(sessionId, systemFeatures, null);
        }
        
        /// <remarks/>
        public void SuspendSystemFeaturesAsync(uint sessionId, SystemFeature systemFeatures, object userState) {
            // Lazily builds and caches the begin, end and completion delegates, as in the other
            // Async methods of this client.
            if ((this.onBeginSuspendSystemFeaturesDelegate == null)) {
                this.onBeginSuspendSystemFeaturesDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginSuspendSystemFeatures);
            }
            if ((this.onEndSuspendSystemFeaturesDelegate == null)) {
                this.onEndSuspendSystemFeaturesDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndSuspendSystemFeatures);
            }
            if ((this.onSuspendSystemFeaturesCompletedDelegate == null)) {
                this.onSuspendSystemFeaturesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSuspendSystemFeaturesCompleted);
            }
            // Worked example: SuspendSystemFeaturesAsync(7, f, s) builds the array [7, f];
            // OnBeginSuspendSystemFeatures reads 7 from index 0 and f from index 1, and s comes
            // back as UserState in the completed event.
            base.InvokeAsync(this.onBeginSuspendSystemFeaturesDelegate, new object[] {
                        sessionId,
                        systemFeatures}, this.onEndSuspendSystemFeaturesDelegate, this.onSuspendSystemFeaturesCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public void ResumeSystemFeatures(uint sessionId, SystemFeature systemFeatures) {
            // Blocking call with the same shape as SuspendSystemFeatures: a session id plus a
            // SystemFeature value, forwarded directly to the channel.
            base.Channel.ResumeSystemFeatures(sessionId, systemFeatures);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginResumeSystemFeatures(uint sessionId, SystemFeature systemFeatures, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start; pair with EndResumeSystemFeatures to complete the call and
            // observe failures.
            return base.Channel.BeginResumeSystemFeatures(sessionId, systemFeatures, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndResumeSystemFeatures(System.IAsyncResult result) {
            // Blocks until the pending call finishes and rethrows any error raised during it.
            base.Channel.EndResumeSystemFeatures(result);
        }
        
        private System.IAsyncResult OnBeginResumeSystemFeatures(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Reads arguments in the order ResumeSystemFeaturesAsync stored them: session id at
            // index 0, features at index 1.
            uint sessionId = ((uint)(inValues[0]));
            SystemFeature systemFeatures = ((SystemFeature)(inValues[1]));
            return this.BeginResumeSystemFeatures(sessionId, systemFeatures, callback, asyncState);
        }
        
        /// <summary>
        /// Void operation, so after completing the call only null is returned as the result set.
        /// </summary>
        private object[] OnEndResumeSystemFeatures(System.IAsyncResult result) {
            this.EndResumeSystemFeatures(result);
            return null;
        }
        
        private void OnResumeSystemFeaturesCompleted(object state) {
            // Nothing is raised unless a handler is attached to ResumeSystemFeaturesCompleted.
            if ((this.ResumeSystemFeaturesCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                // Passes through error, cancellation and user state only, because there is no
                // return value.
                this.ResumeSystemFeaturesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ResumeSystemFeaturesAsync(uint sessionId, SystemFeature systemFeatures) {
            // Forwards with a null userState.
            this.ResumeSystemFeaturesAsync(sessionId, systemFeatures, null);
        }
        
        /// <remarks/>
        public void ResumeSystemFeaturesAsync(uint sessionId, SystemFeature systemFeatures, object userState) {
            // First call creates and caches the delegates; later calls reuse them.
            if ((this.onBeginResumeSystemFeaturesDelegate == null)) {
                this.onBeginResumeSystemFeaturesDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginResumeSystemFeatures);
            }
            if ((this.onEndResumeSystemFeaturesDelegate == null)) {
                this.onEndResumeSystemFeaturesDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndResumeSystemFeatures);
            }
            if ((this.onResumeSystemFeaturesCompletedDelegate == null)) {
                this.onResumeSystemFeaturesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnResumeSystemFeaturesCompleted);
            }
            // Argument order in this array is the contract OnBeginResumeSystemFeatures depends on;
            // reordering one side without the other breaks the unboxing casts.
            base.InvokeAsync(this.onBeginResumeSystemFeaturesDelegate, new object[] {
                        sessionId,
                        systemFeatures}, this.onEndResumeSystemFeaturesDelegate, this.onResumeSystemFeaturesCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public void ResetAll(System.Guid clientId) {
            // Blocking call keyed by a client Guid; any service or transport failure is thrown to
            // the caller.
            base.Channel.ResetAll(clientId);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginResetAll(System.Guid clientId, System.AsyncCallback callback, object asyncState) {
            // Starts ResetAll asynchronously; complete it with EndResetAll.
            return base.Channel.BeginResetAll(clientId, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndResetAll(System.IAsyncResult result) {
            // Completes the call begun by BeginResetAll, rethrowing any failure.
            base.Channel.EndResetAll(result);
        }
        
        private System.IAsyncResult OnBeginResetAll(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Single argument at index 0, unboxed back to Guid; the array built in ResetAllAsync
            // holds exactly this one element.
            System.Guid clientId = ((System.Guid)(inValues[0]));
            return this.BeginResetAll(clientId, callback, asyncState);
        }
        
        private object[] OnEndResetAll(System.IAsyncResult result) {
            // No return value, so null is the result set passed to the completion record.
            this.EndResetAll(result);
            return null;
        }
        
        private void OnResetAllCompleted(object state) {
            // Skips raising when nobody listens to ResetAllCompleted.
            if ((this.ResetAllCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.ResetAllCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ResetAllAsync(System.Guid clientId) {
            // Shorthand that supplies null as userState.
            this.ResetAllAsync(clientId, null);
        }
        
        /// <remarks/>
        public void ResetAllAsync(System.Guid clientId, object userState) {
            // Same lazy delegate caching as the other event-based methods.
            if ((this.onBeginResetAllDelegate == null)) {
                this.onBeginResetAllDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginResetAll);
            }
            if ((this.onEndResetAllDelegate == null)) {
                this.onEndResetAllDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndResetAll);
            }
            if ((this.onResetAllCompletedDelegate == null)) {
                this.onResetAllCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnResetAllCompleted);
            }
            // A one-element array carrying only the client id.
            base.InvokeAsync(this.onBeginResetAllDelegate, new object[] {
                        clientId}, this.onEndResetAllDelegate, this.onResetAllCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public int AllowFwWebDownload() {
            // Returns the int produced by the service call unchanged; this client adds no
            // interpretation of the value.
            return base.Channel.AllowFwWebDownload();
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAllowFwWebDownload(System.AsyncCallback callback, object asyncState) {
            // Takes no service arguments, only the callback and state for the asynchronous
            // pattern.
            return base.Channel.BeginAllowFwWebDownload(callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndAllowFwWebDownload(System.IAsyncResult result) {
            // Returns the int result of the finished call, or rethrows its failure.
            return base.Channel.EndAllowFwWebDownload(result);
        }
        
        private System.IAsyncResult OnBeginAllowFwWebDownload(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // inValues is ignored because AllowFwWebDownloadAsync passes null for it.
            return this.BeginAllowFwWebDownload(callback, asyncState);
        }
        
        private object[] OnEndAllowFwWebDownload(System.IAsyncResult result) {
            // The int result is boxed into a one-element array; this array becomes e.Results in
            // the completion record, so the result sits at index 0.
            int retVal = this.EndAllowFwWebDownload(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Unlike the void operations, this one needs a derived event-args type so subscribers can
        /// read the returned value.
        /// </summary>
        private void OnAllowFwWebDownloadCompleted(object state) {
            if ((this.AllowFwWebDownloadCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                // e.Results, the array from OnEndAllowFwWebDownload, is handed to
                // AllowFwWebDownloadCompletedEventArgs together with error, cancellation and user
                // state.
                this.AllowFwWebDownloadCompleted(this, new AllowFwWebDownloadCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AllowFwWebDownloadAsync() {
            // Forwards with a null userState.
            this.AllowFwWebDownloadAsync(null);
        }
        
        /// <remarks/>
        public void AllowFwWebDownloadAsync(object userState) {
            // Delegates are created once per client instance and reused on later calls.
            if ((this.onBeginAllowFwWebDownloadDelegate == null)) {
                this.onBeginAllowFwWebDownloadDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginAllowFwWebDownload);
            }
            if ((this.onEndAllowFwWebDownloadDelegate == null)) {
                this.onEndAllowFwWebDownloadDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndAllowFwWebDownload);
            }
            if ((this.onAllowFwWebDownloadCompletedDelegate == null)) {
                this.onAllowFwWebDownloadCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAllowFwWebDownloadCompleted);
            }
            // null for the argument array, as the operation has no inputs.
            base.InvokeAsync(this.onBeginAllowFwWebDownloadDelegate, null, this.onEndAllowFwWebDownloadDelegate, this.onAllowFwWebDownloadCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public void DisallowFwWebDownload() {
            // Parameterless blocking call; failures are thrown directly.
            base.Channel.DisallowFwWebDownload();
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDisallowFwWebDownload(System.AsyncCallback callback, object asyncState) {
            // Starts DisallowFwWebDownload; complete it with EndDisallowFwWebDownload.
            return base.Channel.BeginDisallowFwWebDownload(callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndDisallowFwWebDownload(System.IAsyncResult result) {
            // Finishes the call and rethrows any error it produced.
            base.Channel.EndDisallowFwWebDownload(result);
        }
        
        private System.IAsyncResult OnBeginDisallowFwWebDownload(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // No inputs to unpack, so inValues goes unused.
            return this.BeginDisallowFwWebDownload(callback, asyncState);
        }
        
        private object[] OnEndDisallowFwWebDownload(System.IAsyncResult result) {
            // Void result, so nothing is packaged for the completed event.
            this.EndDisallowFwWebDownload(result);
            return null;
        }
        
        private void OnDisallowFwWebDownloadCompleted(object state) {
            // Completion is dropped if DisallowFwWebDownloadCompleted has no subscribers.
            if ((this.DisallowFwWebDownloadCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.DisallowFwWebDownloadCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void DisallowFwWebDownloadAsync() {
            // Supplies a null userState.
            this.DisallowFwWebDownloadAsync(null);
        }
        
        /// <remarks/>
        public void DisallowFwWebDownloadAsync(object userState) {
            // Lazy creation and reuse of the three delegates.
            if ((this.onBeginDisallowFwWebDownloadDelegate == null)) {
                this.onBeginDisallowFwWebDownloadDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginDisallowFwWebDownload);
            }
            if ((this.onEndDisallowFwWebDownloadDelegate == null)) {
                this.onEndDisallowFwWebDownloadDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndDisallowFwWebDownload);
            }
            if ((this.onDisallowFwWebDownloadCompletedDelegate == null)) {
                this.onDisallowFwWebDownloadCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDisallowFwWebDownloadCompleted);
            }
            // Passes null inValues because the operation has no arguments.
            base.InvokeAsync(this.onBeginDisallowFwWebDownloadDelegate, null, this.onEndDisallowFwWebDownloadDelegate, this.onDisallowFwWebDownloadCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public bool ExchangeNeedle(System.Guid toolId, System.Guid templateId) {
            // Blocking call taking two Guids and returning the service's bool answer as is.
            return base.Channel.ExchangeNeedle(toolId, templateId);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginExchangeNeedle(System.Guid toolId, System.Guid templateId, System.AsyncCallback callback, object asyncState) {
            // Starts the call; EndExchangeNeedle yields the bool or rethrows.
            return base.Channel.BeginExchangeNeedle(toolId, templateId, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndExchangeNeedle(System.IAsyncResult result) {
            // Blocks until the reply arrives if needed, then returns the bool result.
            return base.Channel.EndExchangeNeedle(result);
        }
        
        private System.IAsyncResult OnBeginExchangeNeedle(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 is the tool id and index 1 the template id; both are unboxed as Guid,
            // matching the order in ExchangeNeedleAsync.
            System.Guid toolId = ((System.Guid)(inValues[0]));
            System.Guid templateId = ((System.Guid)(inValues[1]));
            return this.BeginExchangeNeedle(toolId, templateId, callback, asyncState);
        }
        
        private object[] OnEndExchangeNeedle(System.IAsyncResult result) {
            // The bool result is boxed into a single-element array that becomes e.Results.
            bool retVal = this.EndExchangeNeedle(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Invoked through the captured synchronization context once InvokeAsync has finished the
        /// call.
        /// </summary>
        private void OnExchangeNeedleCompleted(object state) {
            if ((this.ExchangeNeedleCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                // ExchangeNeedleCompletedEventArgs receives the result array so subscribers can
                // read the returned bool.
                this.ExchangeNeedleCompleted(this, new ExchangeNeedleCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ExchangeNeedleAsync(System.Guid toolId, System.Guid templateId) {
            // Forwards with a null userState.
            this.ExchangeNeedleAsync(toolId, templateId, null);
        }
        
        /// <remarks/>
        public void ExchangeNeedleAsync(System.Guid toolId, System.Guid templateId, object userState) {
            // Builds the begin, end and completion delegates on first use only.
            if ((this.onBeginExchangeNeedleDelegate == null)) {
                this.onBeginExchangeNeedleDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginExchangeNeedle);
            }
            if ((this.onEndExchangeNeedleDelegate == null)) {
                this.onEndExchangeNeedleDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndExchangeNeedle);
            }
            if ((this.onExchangeNeedleCompletedDelegate == null)) {
                this.onExchangeNeedleCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExchangeNeedleCompleted);
            }
            // Worked example: ExchangeNeedleAsync(a, b, s) stores [a, b]; OnBeginExchangeNeedle
            // reads a as toolId and b as templateId; OnEndExchangeNeedle returns [true] or
            // [false]; the completed event then carries that array plus s.
            base.InvokeAsync(this.onBeginExchangeNeedleDelegate, new object[] {
                        toolId,
                        templateId}, this.onEndExchangeNeedleDelegate, this.onExchangeNeedleCompletedDelegate, userState);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCandidatesForNeedleExchangeResponse PalPlusMachineWebserviceSoap.GetCandidatesForNeedleExchange(GetCandidatesForNeedleExchangeRequest request) {
            // Explicit interface implementation using wrapped request and response messages;
            // callers reach it only through the interface, while the public overload below takes a
            // plain Guid.
            return base.Channel.GetCandidatesForNeedleExchange(request);
        }
        
        /// <remarks/>
        public ReferenceType[] GetCandidatesForNeedleExchange(System.Guid toolId) {
            // Wraps the Guid in a request message, calls the interface method through a cast of
            // this, and unwraps the array from the response.
            GetCandidatesForNeedleExchangeRequest inValue = new GetCandidatesForNeedleExchangeRequest();
            inValue.toolId = toolId;
            // Casting to the interface is required to reach the explicit implementation, since a
            // direct call would resolve to this public overload.
            GetCandidatesForNeedleExchangeResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).GetCandidatesForNeedleExchange(inValue);
            // Returns whatever array the response carries; this method does no null or empty
            // check, so callers see the service's value directly.
            return retVal.GetCandidatesForNeedleExchangeResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult PalPlusMachineWebserviceSoap.BeginGetCandidatesForNeedleExchange(GetCandidatesForNeedleExchangeRequest request, System.AsyncCallback callback, object asyncState) {
            // Interface-level asynchronous start that takes the wrapped request message.
            return base.Channel.BeginGetCandidatesForNeedleExchange(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCandidatesForNeedleExchange(System.Guid toolId, System.AsyncCallback callback, object asyncState) {
            // Public Begin overload: builds the request from the Guid and goes through the
            // explicit interface member.
            GetCandidatesForNeedleExchangeRequest inValue = new GetCandidatesForNeedleExchangeRequest();
            inValue.toolId = toolId;
            return ((PalPlusMachineWebserviceSoap)(this)).BeginGetCandidatesForNeedleExchange(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCandidatesForNeedleExchangeResponse PalPlusMachineWebserviceSoap.EndGetCandidatesForNeedleExchange(System.IAsyncResult result) {
            // Interface-level end that returns the whole response message.
            return base.Channel.EndGetCandidatesForNeedleExchange(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ReferenceType[] EndGetCandidatesForNeedleExchange(System.IAsyncResult result) {
            // Unwraps the response from the interface-level End, so callers of this overload get
            // just the ReferenceType array.
            GetCandidatesForNeedleExchangeResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).EndGetCandidatesForNeedleExchange(result);
            return retVal.GetCandidatesForNeedleExchangeResult;
        }
        
        private System.IAsyncResult OnBeginGetCandidatesForNeedleExchange(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The tool id is the only argument and sits at index 0.
            System.Guid toolId = ((System.Guid)(inValues[0]));
            return this.BeginGetCandidatesForNeedleExchange(toolId, callback, asyncState);
        }
        
        private object[] OnEndGetCandidatesForNeedleExchange(System.IAsyncResult result) {
            // Calls the unwrapping End overload, so the completion record holds the bare array,
            // not the response message.
            ReferenceType[] retVal = this.EndGetCandidatesForNeedleExchange(result);
            // The ReferenceType array itself becomes the single element of e.Results.
            return new object[] {
                    retVal};
        }
        
        private void OnGetCandidatesForNeedleExchangeCompleted(object state) {
            if ((this.GetCandidatesForNeedleExchangeCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                // Passes the result array to the derived event args so subscribers can read the
                // candidates.
                this.GetCandidatesForNeedleExchangeCompleted(this, new GetCandidatesForNeedleExchangeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetCandidatesForNeedleExchangeAsync(System.Guid toolId) {
            // Supplies a null userState.
            this.GetCandidatesForNeedleExchangeAsync(toolId, null);
        }
        
        /// <remarks/>
        public void GetCandidatesForNeedleExchangeAsync(System.Guid toolId, object userState) {
            // Delegates are created on first call and kept for reuse.
            if ((this.onBeginGetCandidatesForNeedleExchangeDelegate == null)) {
                this.onBeginGetCandidatesForNeedleExchangeDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetCandidatesForNeedleExchange);
            }
            if ((this.onEndGetCandidatesForNeedleExchangeDelegate == null)) {
                this.onEndGetCandidatesForNeedleExchangeDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetCandidatesForNeedleExchange);
            }
            if ((this.onGetCandidatesForNeedleExchangeCompletedDelegate == null)) {
                this.onGetCandidatesForNeedleExchangeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCandidatesForNeedleExchangeCompleted);
            }
            // One-element array holding the tool id, consumed by
            // OnBeginGetCandidatesForNeedleExchange.
            base.InvokeAsync(this.onBeginGetCandidatesForNeedleExchangeDelegate, new object[] {
                        toolId}, this.onEndGetCandidatesForNeedleExchangeDelegate, this.onGetCandidatesForNeedleExchangeCompletedDelegate, userState);
        }

        /// <remarks/>
        public bool ModifyProductNumber(System.Guid toolId, string newProductNumber) {
            // Blocking call sending a tool id and new product number string; returns the service's
            // bool reply.
            return base.Channel.ModifyProductNumber(toolId, newProductNumber);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginModifyProductNumber(System.Guid toolId, string newProductNumber, System.AsyncCallback callback, object asyncState) {
            // Starts the call; finish with EndModifyProductNumber.
            return base.Channel.BeginModifyProductNumber(toolId, newProductNumber, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndModifyProductNumber(System.IAsyncResult result) {
            // Returns the bool result of the completed call or rethrows its failure.
            return base.Channel.EndModifyProductNumber(result);
        }
        
        private System.IAsyncResult OnBeginModifyProductNumber(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 is the tool id, index 1 the product number; the string cast passes null
            // through unchanged when no number was given.
            System.Guid toolId = ((System.Guid)(inValues[0]));
            string newProductNumber = ((string)(inValues[1]));
            return this.BeginModifyProductNumber(toolId, newProductNumber, callback, asyncState);
        }
        
        private object[] OnEndModifyProductNumber(System.IAsyncResult result) {
            // Boxes the bool into the single-element result array.
            bool retVal = this.EndModifyProductNumber(result);
            return new object[] {
                    retVal};
        }
        
        private void OnModifyProductNumberCompleted(object state) {
            // Only raised when ModifyProductNumberCompleted has subscribers.
            if ((this.ModifyProductNumberCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                // Derived args carry the result array so the returned bool is readable by
                // subscribers.
                this.ModifyProductNumberCompleted(this, new ModifyProductNumberCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ModifyProductNumberAsync(System.Guid toolId, string newProductNumber) {
            // Convenience overload with null userState.
            this.ModifyProductNumberAsync(toolId, newProductNumber, null);
        }
        
        /// <remarks/>
        public void ModifyProductNumberAsync(System.Guid toolId, string newProductNumber, object userState) {
            // Lazy one-time creation of the three delegates for this operation.
            if ((this.onBeginModifyProductNumberDelegate == null)) {
                this.onBeginModifyProductNumberDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginModifyProductNumber);
            }
            if ((this.onEndModifyProductNumberDelegate == null)) {
                this.onEndModifyProductNumberDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndModifyProductNumber);
            }
            if ((this.onModifyProductNumberCompletedDelegate == null)) {
                this.onModifyProductNumberCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnModifyProductNumberCompleted);
            }
            // Order here, tool id then product number, must match the reads in
            // OnBeginModifyProductNumber.
            base.InvokeAsync(this.onBeginModifyProductNumberDelegate, new object[] {
                        toolId,
                        newProductNumber}, this.onEndModifyProductNumberDelegate, this.onModifyProductNumberCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public bool SetSerialNumber(System.Guid clientId, string serialNumber) {
            // Blocking call with a client Guid and a serial number string; returns the service's
            // bool.
            return base.Channel.SetSerialNumber(clientId, serialNumber);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetSerialNumber(System.Guid clientId, string serialNumber, System.AsyncCallback callback, object asyncState) {
            // Starts the call; complete with EndSetSerialNumber.
            return base.Channel.BeginSetSerialNumber(clientId, serialNumber, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndSetSerialNumber(System.IAsyncResult result) {
            // Completes the call and returns its bool, rethrowing on failure.
            return base.Channel.EndSetSerialNumber(result);
        }
        
        private System.IAsyncResult OnBeginSetSerialNumber(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Client id at index 0 and serial number at index 1, mirroring the array built in
            // SetSerialNumberAsync.
            System.Guid clientId = ((System.Guid)(inValues[0]));
            string serialNumber = ((string)(inValues[1]));
            return this.BeginSetSerialNumber(clientId, serialNumber, callback, asyncState);
        }
        
        private object[] OnEndSetSerialNumber(System.IAsyncResult result) {
            // The bool result goes back as a one-element array.
            bool retVal = this.EndSetSerialNumber(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetSerialNumberCompleted(object state) {
            // The completion is discarded if nobody subscribes to SetSerialNumberCompleted.
            if ((this.SetSerialNumberCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                // SetSerialNumberCompletedEventArgs is given e.Results so the returned bool
                // reaches subscribers.
                this.SetSerialNumberCompleted(this, new SetSerialNumberCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetSerialNumberAsync(System.Guid clientId, string serialNumber) {
            // Forwards with a null userState.
            this.SetSerialNumberAsync(clientId, serialNumber, null);
        }
        
        /// <remarks/>
        public void SetSerialNumberAsync(System.Guid clientId, string serialNumber, object userState) {
            // Delegates are built once and reused for later SetSerialNumberAsync calls.
            if ((this.onBeginSetSerialNumberDelegate == null)) {
                this.onBeginSetSerialNumberDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginSetSerialNumber);
            }
            if ((this.onEndSetSerialNumberDelegate == null)) {
                this.onEndSetSerialNumberDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndSetSerialNumber);
            }
            if ((this.onSetSerialNumberCompletedDelegate == null)) {
                this.onSetSerialNumberCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetSerialNumberCompleted);
            }
            // Client id first, serial number second; OnBeginSetSerialNumber relies on this order.
            base.InvokeAsync(this.onBeginSetSerialNumberDelegate, new object[] {
                        clientId,
                        serialNumber}, this.onEndSetSerialNumberDelegate, this.onSetSerialNumberCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public void PushSmartSyringeData(System.Guid toolId) {
            // Blocking, void call keyed by a tool id; failures surface as exceptions.
            base.Channel.PushSmartSyringeData(toolId);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPushSmartSyringeData(System.Guid toolId, System.AsyncCallback callback, object asyncState) {
            // Starts the push; complete it with EndPushSmartSyringeData.
            return base.Channel.BeginPushSmartSyringeData(toolId, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPushSmartSyringeData(System.IAsyncResult result) {
            // Finishes the call begun by BeginPushSmartSyringeData and rethrows any failure.
            base.Channel.EndPushSmartSyringeData(result);
        }
        
        private System.IAsyncResult OnBeginPushSmartSyringeData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Tool id is the only argument, at index 0.
            System.Guid toolId = ((System.Guid)(inValues[0]));
            return this.BeginPushSmartSyringeData(toolId, callback, asyncState);
        }
        
        private object[] OnEndPushSmartSyringeData(System.IAsyncResult result) {
            // No return value, so null stands for the result set.
            this.EndPushSmartSyringeData(result);
            return null;
        }
        
        private void OnPushSmartSyringeDataCompleted(object state) {
            // Raises nothing when PushSmartSyringeDataCompleted has no handlers.
            if ((this.PushSmartSyringeDataCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                // Plain args suffice here because the operation returns nothing.
                this.PushSmartSyringeDataCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void PushSmartSyringeDataAsync(System.Guid toolId) {
            // Supplies a null userState.
            this.PushSmartSyringeDataAsync(toolId, null);
        }
        
        /// <remarks/>
        public void PushSmartSyringeDataAsync(System.Guid toolId, object userState) {
            // First call creates and caches the delegates; later calls reuse them.
            if ((this.onBeginPushSmartSyringeDataDelegate == null)) {
                this.onBeginPushSmartSyringeDataDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginPushSmartSyringeData);
            }
            if ((this.onEndPushSmartSyringeDataDelegate == null)) {
                this.onEndPushSmartSyringeDataDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndPushSmartSyringeData);
            }
            if ((this.onPushSmartSyringeDataCompletedDelegate == null)) {
                this.onPushSmartSyringeDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPushSmartSyringeDataCompleted);
            }
            // One-element array with the tool id for OnBeginPushSmartSyringeData.
            base.InvokeAsync(this.onBeginPushSmartSyringeDataDelegate, new object[] {
                        toolId}, this.onEndPushSmartSyringeDataDelegate, this.onPushSmartSyringeDataCompletedDelegate, userState);
        }

        /// <remarks/>
        public bool ReplacePlunger(System.Guid toolId) {
            // Blocking call that returns the service's bool for the given tool id; in this class
            // it is offered only in synchronous form.
            return base.Channel.ReplacePlunger(toolId);
        }
    }
}
