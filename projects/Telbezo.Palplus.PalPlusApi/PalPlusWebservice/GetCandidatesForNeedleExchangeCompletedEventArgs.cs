namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// Result of GetCandidatesForNeedleExchangeAsync.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class GetCandidatesForNeedleExchangeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {

        private object[] results;

        public GetCandidatesForNeedleExchangeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>
        /// The return value of the operation; throws the error of the call if it failed or was cancelled.
        /// </summary>
        public ReferenceType[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((ReferenceType[])(this.results[0]));
            }
        }
    }
}
