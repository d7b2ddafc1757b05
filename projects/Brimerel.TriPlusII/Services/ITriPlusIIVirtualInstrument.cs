/*
 * Defines the WCF contract through which clients drive an autosampler virtual instrument, along
 * with two enums used in its results. Every method declared here carries OperationContract.
 * Together they cover method download and validation, offline runs and injections, vial and tray
 * queries, configuration passed as byte arrays or XML strings, connection and lock checks, and
 * client monitor registration. Many calls also return values through ref or out parameters. The
 * five events at the end have no OperationContract, so they are not service operations.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Net;
using Brimerel.GCMS.Services;
using Brimerel.TriPlusII.DataObjects;
using Telbezo.Palplus.Integration.Driver.Modules;
using Brimerel.TriPlusII.Definitions;
using Telbezo.Palplus.Integration.Driver;

namespace Brimerel.TriPlusII.Services
{
    /// <summary>
    /// Only three distinct values exist, 0 to 2. Success, NotAvailable, Fail and
    /// WrongAutosamplerEdition are aliases, so Fail and NotAvailable are the same value and cannot
    /// be told apart.
    /// </summary>
    public enum CheckAvailabilityResult
    {
        Available,
        Not_Available,
        Not_Autosampler_BrimerelEdition,
        Success = Available,
        NotAvailable = Not_Available,
        Fail = Not_Available,
        WrongAutosamplerEdition = Not_Autosampler_BrimerelEdition
    }

    public enum VirInstStatus2
    {
        NotConnected,
        Initializing,
        ReadyToDownload,
        /// <summary>
        /// The explicit 17 restarts the count. With Running at 255 and SampleRunDone at 3, numeric
        /// order differs from declaration order: 0, 1, 2, 17, 255, 3. Compare members by equality,
        /// not with &lt; or &gt;.
        /// </summary>
        WaitInputReady = 17,
        Running = 255,
        /// <summary>
        /// The sample run is over (also reported after an error).
        /// </summary>
        SampleRunDone = 3,
        /// <summary>
        /// Active, DownloadDone and RunningWaitHasEnded reuse the values 1, 2 and 255. They cannot
        /// be told apart at run time, and ToString may print either name of a shared value.
        /// </summary>
        Active = Initializing,
        DownloadDone = ReadyToDownload,
        RunningWaitHasEnded = Running,
    }

    [ServiceContract(Namespace = "Brimerel.TriPlusII.Services")]
    public interface ITriPlusIIVirtualInstrument : IVirtualInstrument
    {
        [OperationContract]
        void Reset();

        /// <summary>
        /// Get AS PrepAhead input signal count when XOS set Prep ahead signal
        /// If XOS did not set prep ahead signal return is zero
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        int GetPrepPrepAheadInputSignalCount();

        /// <summary>
        /// XOS ordered to set Prep ahead input signal
        /// </summary>
        /// <param name="on"></param>
        [OperationContract]
        void SetPrepPrepAheadInputSignal(bool on);

        [OperationContract]
        void SetConfigurationPacketsAsXml(string userControlDataPacketAsXml);

        [OperationContract]
        string RefreshMethodEditorConfigurationAsXml(string methodName, string methodEditorConfigurationAsXml);

        [OperationContract]
        string GetOfflineClientConfigurationAsXml();

        //Online
        [OperationContract]
        bool DownloadMethod(string methodName, IDictionary<string, DataValue> methodParameters, string methodScript);

        [OperationContract]
        void AddMethodScript(string methodName, string methodScript);

        //Offline
        [OperationContract]
        string ValidateMethod2(string methodName, IDictionary<string, DataValue> methodParameters, string methodScript);

        [OperationContract]
        void ImportMethods(string exportedMethods);

        //Sequence
        [OperationContract]
        string ValidateMethodForRun(string methodName, IDictionary<string, DataValue> methodParameters, string methodScript);

        /// <summary>
        /// Manual Command with ID.
        /// </summary> 
        [OperationContract]
        bool DoCommand(int ID, MessageData parameters);
        
        /// <summary>
        /// AS On / Off Command.
        /// </summary>
        [OperationContract]
        bool SendOnOffCommand(int OnOff, int agitatorStatus, int syringStatus, int ActuatorStatus);

        [OperationContract]
        uint ValidateVial(string strVial, string strTrayName, bool bAcquisition);

        /// <summary>
        /// The next vial comes back through strNextVial, separately from the uint return value. As
        /// a ref argument it must be assigned before the call.
        /// </summary>
        [OperationContract]
        uint GetNextVial(ref string strNextVial, string strCurrentVial, string strTrayName);

        //Read Method from Sampler
        [OperationContract]
        IDictionary<string, TriPlusIIParameterDefinition> ReadMethodScript(string methodName, string cycleDefinitionSource, ref string cycleName, ref string methodDescription);

        /// <summary>
        /// Takes the same inputs as ReadMethodScript but returns raw bytes instead of parameter
        /// definitions. cycleName and methodDescription are ref, so the service can send values
        /// back.
        /// </summary>
        [OperationContract]
        byte[] ReadMethodEditorData(string methodName, string cycleDefinitionSource, ref string cycleName, ref string methodDescription);

        [OperationContract]
        string GetModules();

        /// <summary>
        /// Text for the caller comes back in information. Because Fail equals Not_Available, the
        /// result has only three possible values.
        /// </summary>
        [OperationContract]
        CheckAvailabilityResult CheckAvailability(string strAddress, int port, string gcName, bool checkAutosamplerEditionCheck, out string information);

        [OperationContract]
        bool IsSameModelConnected(string strAddress, int port, string gcName);

        [OperationContract]
        bool IsConnected();

        [OperationContract]
        bool IsLogicalConnected();

        /// <summary>
        /// The bool return and the ref lockError flag are two separate results.
        /// </summary>
        [OperationContract]
        bool Inject(ref bool lockError);

        [OperationContract]
        bool IsStatusMonitorConnected();

        [OperationContract]
        void SetStatusMonitorConnected(bool value);

        [OperationContract]
        bool IsVirtualTerminalConnected();

        [OperationContract]
        bool SetVirtualTerminalConnected(bool value);

        [OperationContract]
        bool LockOperation();

        [OperationContract]
        bool UnlockOperation();

        [OperationContract]
        bool CheckLockOperation();

        [OperationContract]
        byte[] GetClientConfiguration();

        [OperationContract]
        byte[] GetSchedulerControlCollectorDataPackage();
        
        [OperationContract]
        byte[] GetSyringeConfiguration();
        
        [OperationContract]
        void SetSyringeConfiguration(byte[] value, string userName);

        /// <summary>
        /// Module configuration has two forms: a byte array here, and an XML string through
        /// GetModuleConfiguration2 and SetModuleConfiguration2.
        /// </summary>
        [OperationContract]
        byte[] GetModuleConfiguration();
        
        [OperationContract]
        void SetModuleConfiguration(byte[] value);

        [OperationContract]
        string GetModuleConfiguration2();

        [OperationContract]
        void SetModuleConfiguration2(string xmlString);

        [OperationContract]
        IEnumerable<string> GetMethodNames();

        [OperationContract]
        bool StartOfflineRun(string methodName, IDictionary<string, DataValue> methodParameters, IDictionary<string, DataValue> sampleParameters, string methodScript, string[] vials, bool isGetResult, int repetition);

        /// <summary>
        /// Error text and results come back through ref parameters, so the caller passes assigned
        /// variables and reads them after the call.
        /// </summary>
        [OperationContract]
        bool RunFinish(ref string errMsg, ref SampleResultInfo[] retrieveResults);

        [OperationContract]
        bool IsBarcodeAvailable();

        [OperationContract]
        bool IsBarcodeDisable();

        [OperationContract]
        bool IsOverlappedMethod(string methodName);

        [OperationContract]
        bool IsRunningXcaliburSequence();

        [OperationContract]
        bool IsHasSampleIndexParameter(string scriptName, string methodScript);

        [OperationContract]
        bool StartReadBarcode(string scriptName);

        [OperationContract]
        bool GetBarcode2(int vial, ref SampleResultInfo barcode);

        /// <summary>
        /// The vial strings come back through the ref list rather than as a return value.
        /// </summary>
        [OperationContract]
        bool GetVialStrings(int firstVial, int lastVial, ref List<string> vialList);

        [OperationContract]
        void SetConfiguration(TriPlusIIConfigurationData value);

        [OperationContract]
        string GetRouterServiceAddress(List<IPAddress> ipAddressList);

        [OperationContract]
        string IsReadyForDirectCommand();

        [OperationContract]
        TriPlusIIStatusData GetInstStatus();

        [OperationContract]
        VirInstStatus2 GetStatus2();

        [OperationContract]
        IEnumerable<string> GetTrayContainerNames();

        [OperationContract]
        IEnumerable<ITray> GetTraysForContainerName(string trayContainerName);

        [OperationContract]
        IModule GetAgitatorModule();

        /// <summary>
        /// Both bounds come back through the ref arguments, since the method returns nothing.
        /// </summary>
        [OperationContract]
        void GetMinMaxVial(ref int min, ref int max);

        /// <summary>
        /// eMonitorType aliases share numbers; ClientRefreshUIRequired and Offline_Command are both
        /// 0, so the service receives the same type for either name.
        /// </summary>
        [OperationContract]
        void AddClientMonitor(string name, eMonitorType type);

        [OperationContract]
        void RemoveClientMonitor(string name, eMonitorType type);

        [OperationContract]
        void SetClientAlive(string name);

        [OperationContract]
        double GetInjectionVolume();

        /// <summary>
        /// As with Inject, the bool return and the ref lockError are reported separately.
        /// </summary>
        [OperationContract]
        bool RunInjection(byte[] methodDataInfo, bool isReadBarCode, double volume, string namedPosition, int position, ref bool lockError);

        [OperationContract]
        double ExtractInjectionVolumeFromMethod(byte[] methodDataInfo);

        event DataEventHandler SampleInjected;

        /// <summary>
        /// This event uses SampleEventHandler, while the other four events use DataEventHandler.
        /// </summary>
        event SampleEventHandler SampleMethodScriptDone;

        event DataEventHandler SyringeExchanged;

        event DataEventHandler SampleBarcodeRead;

        event DataEventHandler SamplerStatusMessage;
    }
}
