namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// The SOAP contract of the robot's machine web service (document/literal, XmlSerializer format),
    /// as far as <see cref="PalPlusMachineWebserviceSoapClient"/> calls it.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", ConfigurationName="PalPlusWebservice.PalPlusMachineWebserviceSoap")]
    public partial interface PalPlusMachineWebserviceSoap
    {

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SuspendSystemFeatures", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SuspendSystemFeatures(uint sessionId, SystemFeature systemFeatures);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/SuspendSystemFeatures", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginSuspendSystemFeatures(uint sessionId, SystemFeature systemFeatures, System.AsyncCallback callback, object asyncState);

        void EndSuspendSystemFeatures(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ResumeSystemFeatures", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void ResumeSystemFeatures(uint sessionId, SystemFeature systemFeatures);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/ResumeSystemFeatures", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginResumeSystemFeatures(uint sessionId, SystemFeature systemFeatures, System.AsyncCallback callback, object asyncState);

        void EndResumeSystemFeatures(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ResetAll", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void ResetAll(System.Guid clientId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/ResetAll", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginResetAll(System.Guid clientId, System.AsyncCallback callback, object asyncState);

        void EndResetAll(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/AllowFwWebDownload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        int AllowFwWebDownload();

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/AllowFwWebDownload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginAllowFwWebDownload(System.AsyncCallback callback, object asyncState);

        int EndAllowFwWebDownload(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/DisallowFwWebDownload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void DisallowFwWebDownload();

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/DisallowFwWebDownload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginDisallowFwWebDownload(System.AsyncCallback callback, object asyncState);

        void EndDisallowFwWebDownload(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ExchangeNeedle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool ExchangeNeedle(System.Guid toolId, System.Guid templateId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/ExchangeNeedle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginExchangeNeedle(System.Guid toolId, System.Guid templateId, System.AsyncCallback callback, object asyncState);

        bool EndExchangeNeedle(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetCandidatesForNeedleExchange", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetCandidatesForNeedleExchangeResponse GetCandidatesForNeedleExchange(GetCandidatesForNeedleExchangeRequest request);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetCandidatesForNeedleExchange", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginGetCandidatesForNeedleExchange(GetCandidatesForNeedleExchangeRequest request, System.AsyncCallback callback, object asyncState);

        GetCandidatesForNeedleExchangeResponse EndGetCandidatesForNeedleExchange(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetUnavailableTools", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetUnavailableToolsResponse GetUnavailableTools(GetUnavailableToolsRequest request);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetUnavailableTools", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginGetUnavailableTools(GetUnavailableToolsRequest request, System.AsyncCallback callback, object asyncState);

        GetUnavailableToolsResponse EndGetUnavailableTools(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ModifyProductNumber", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool ModifyProductNumber(System.Guid toolId, string newProductNumber);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/ModifyProductNumber", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginModifyProductNumber(System.Guid toolId, string newProductNumber, System.AsyncCallback callback, object asyncState);

        bool EndModifyProductNumber(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SetSerialNumber", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool SetSerialNumber(System.Guid clientId, string serialNumber);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/SetSerialNumber", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginSetSerialNumber(System.Guid clientId, string serialNumber, System.AsyncCallback callback, object asyncState);

        bool EndSetSerialNumber(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/PushSmartSyringeData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void PushSmartSyringeData(System.Guid toolId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/PushSmartSyringeData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginPushSmartSyringeData(System.Guid toolId, System.AsyncCallback callback, object asyncState);

        void EndPushSmartSyringeData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ReplacePlunger", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool ReplacePlunger(System.Guid toolId);
    }
}
