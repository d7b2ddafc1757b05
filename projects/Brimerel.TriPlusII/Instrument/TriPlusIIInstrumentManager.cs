/*
 * Connects a chromatography data system to an autosampler through a scheduler driver: Startup
 * builds the driver and its services, Connect opens the remote link and accepts only approved
 * editions, and the method calls load, validate and parameterize scripts. A run is queued in three
 * steps: StartSequence, StartRunWithVials or StartOfflineRun fill SampleDef, StartRun hands every
 * entry to the driver, and the returned job IDs become the keys that all later tracking uses. Job
 * progress arrives on the driver's thread through the job-update handler, which only stores
 * snapshots; GetStatus polling copies them into the tracking dictionaries and advances the state
 * machine. RunFinish, StopRun and the last completed sequence sample release the driver sequence
 * lock and clear the bookkeeping. Callers are expected to run Startup, SetAuditMessageCallback,
 * Connect and Initialize first, then poll GetStatus. Public members serialize on the static
 * m_Lock, while the driver event handlers run without it.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Resources;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.ClientServer;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.DataExchange;
using Telbezo.Palplus.Integration.Driver.Controls.Collectors;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.Scheduled;
using Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;

using Brimerel.TriPlusII.Definitions;
using Brimerel.TriPlusII.Services;
using Brimerel.TriPlusII.Utilities;
using Brimerel.TriPlusII.DataObjects;
using Brimerel.GCMS.Xcalibur;

using Module = Brimerel.TriPlusII.DataObjects.Module;

namespace Brimerel.TriPlusII.Instrument
{
    /// <summary>
    /// Bridges the chromatography data system to the autosampler driver. Most public members
    /// serialize on m_Lock. Run progress is tracked in two places: SampleDef, the queued entries,
    /// and the PalPlusDriverData dictionaries, which are keyed by the job IDs that StartRun
    /// receives.
    /// </summary>
    public class TriPlusIIInstrumentManager
    {
        /// <summary>
        /// This lock is static, so every instance in the process shares it. A call that sleeps
        /// while holding it, such as LockOperation, delays every other instance too. C# locks are
        /// reentrant on the same thread, so the nested locking between these methods does not
        /// deadlock.
        /// </summary>
        private static Object m_Lock = new Object();

        #region Members

        /// <summary>
        /// Wall-clock stamp written next to m_TickCount at every state change. The timed steps in
        /// GetStatus measure their waits from m_TickCount, not from this value.
        /// </summary>
        DateTime m_waitTime;

        /// <summary>
        /// Raised from the driver notification handler, on the driver's thread and outside m_Lock,
        /// with an empty name and the notification's timestamp as payload.
        /// </summary>
        public event DataEventHandler SampleInjected;
        /// <summary>
        /// Raised from the job-update handler when a job reports its sequence terminated, either
        /// without error or with a missing vial that the current reaction mode skips. The arguments
        /// carry the method name and the underscore-format position.
        /// </summary>
        public event SampleEventHandler SampleMethodScriptDone;
        /// <summary>
        /// Raised once for each job update whose retrieved result is a string, with the key
        /// "barcode". A job that reports the same string result on several updates raises it each
        /// time.
        /// </summary>
        public event DataEventHandler SampleBarcodeRead;
        /// <summary>
        /// Forwards every driver status-message change with the key "message", including empty
        /// text, which is not audited.
        /// </summary>
        public event DataEventHandler SamplerStatusMessage;

        ReaderWriterLock rwl = new ReaderWriterLock();
        /// <summary>
        /// Scheduler service: queues jobs, starts and aborts runs, holds the loaded method
        /// definitions and takes the sequence and maintenance locks. Set by InitDriver, cleared by
        /// Shutdown.
        /// </summary>
        IPalPlusSchedulerService m_driverService;
        /// <summary>
        /// Configuration service used for module, vial and tray queries and for user-control
        /// packets. Set by InitDriver and cleared by Shutdown.
        /// </summary>
        IPalPlusConfigurationService m_ConfigurationService;
        /// <summary>
        /// Direct-command service; in this class only Reset uses it.
        /// </summary>
        IPalPlusDirectService m_palPlusDirectService;
        /// <summary>
        /// Remote link to the robot: availability checks, connect, disconnect and auto-reconnect.
        /// Public, and IsConnected and IsAlive both require it to be non-null.
        /// </summary>
        public IRemoteService m_remoteService;
        /// <summary>
        /// The driver that owns all four services; its DriverStatus is read by IsConnected,
        /// IsAlive, StopRun and GetPalPlusDriverData.
        /// </summary>
        IPalPlusDriver m_driver;

        /// <summary>
        /// Status and run bookkeeping handed back to callers. Its SampleInfo holds the queued
        /// SampleDef, the result slots, the done job IDs and the dictionary the job-update handler
        /// writes.
        /// </summary>
        TriPlusIIVirInstData m_TriPlusIIVirInstData = new TriPlusIIVirInstData();
        /// <summary>
        /// Per-job tracking keyed by job ID: SampleInfos and SampleDefs for sample entries,
        /// CommandInfos and CommandDefs for non-sample entries, plus the cached driver state.
        /// ResetData clears it.
        /// </summary>
        PalPlusDriverData m_PalPlusDriverData = new PalPlusDriverData();

        /// <summary>
        /// Replaced by a new snapshot at the start of every GetModules call and returned from it.
        /// </summary>
        TriPlusIIInstrumentData m_ModuleData;

        /// <summary>
        /// Parameters remembered by DownloadMethod. StartRunWithVials passes them to every vial and
        /// uses them to build the barcode read; they are null when DownloadMethod was given null.
        /// </summary>
        IDictionary<string, DataValue> m_LastMethodParameters;

        // tick count for measuring the time outs and delays
        int m_TickCount = Environment.TickCount;

        /// <summary>
        /// Created once by InitSchedulerControlCollectorData and disposed and cleared by Shutdown,
        /// together with its event subscription.
        /// </summary>
        private ControlDataCollector m_SchedulerStatusControlCollector = null;
        /// <summary>
        /// Newest packed collector data as bytes. Each collector event assigns a new array, so a
        /// reader holding the old reference keeps a consistent old package.
        /// </summary>
        public byte[] SchedulerControlCollectorData = null;
        /// <summary>
        /// Versions cached by Connect once the edition is accepted. GetPalPlusDriverData copies
        /// them into the status data on every refresh, and Connect empties them on rejection or
        /// when the link does not come up.
        /// </summary>
        private string m_AutosamplerSoftwareVersion = "";
        private string m_AutosamplerProductVersion = "";
        
        /// <summary>
        /// Names of supported Autosampler editions
        /// </summary>
        private const string supportedAutosamplerEdition1 = "Brimerel Edition";
        /// <summary>
        /// Both edition names are compared with exact, case-sensitive string equality in Connect
        /// and in CheckAvailability.
        /// </summary>
        private const string supportedAutosamplerEdition2 = "BrimerelLC Edition";

        /// <summary>
        /// Filled by LoadDriverInfosThreadMethod on its background thread; the byte form below is
        /// what GetClientConfiguration and GetModules return.
        /// </summary>
        public ExchangeDataPackage ClientConfigurationDataPacket = null;
        public byte[] ClientConfigurationByteArray = null;

        /// <summary>
        /// Starts true, so the first live GetStatus poll runs the reconnection cleanup.
        /// </summary>
        private bool IsNotAliveStatus = true;
        /// <summary>
        /// Empty until DownloadMethod succeeds. StartRunWithVials refuses to run while it is empty.
        /// </summary>
        private string m_LastDownloadMethod = "";
        /// <summary>
        /// Address text of the accepted connection. It is empty before Connect accepts an edition
        /// and after rejection, failure or Disconnect; IsSameModelConnected compares it with
        /// address.ToString().
        /// </summary>
        string m_ipAddress = "";
        /// <summary>
        /// Read by InitDriver at Startup and by GetRouterServiceAddress.
        /// </summary>
        public int RouterPort = 63000;
        /// <summary>
        /// Role sent on Connect and compared by IsSameModelConnected.
        /// </summary>
        public ClientRole LCName = ClientRole.RemoteLca;
        /// <summary>
        /// The name the robot knows a role by: the first declared name of its value (LC1, not a
        /// synonym such as RemoteLca, which Enum.ToString may give).
        /// </summary>
        private static string RoleName(ClientRole role)
        {
            // Scans the enum's public static fields for the first one carrying the value. First
            // throws InvalidOperationException when no field matches, for example for a role cast
            // from an undefined integer.
            return typeof(ClientRole).GetFields(BindingFlags.Public | BindingFlags.Static).First(field => (ClientRole)field.GetValue(null) == role).Name;
        }
        /// <summary>
        /// Applied to the scheduler on Connect and used by CheckSampleError and the job-update
        /// error reactions.
        /// </summary>
        public ErrorReactionMode ErrorHandleMode = ErrorReactionMode.OnErrorStopSequence;
        /// <summary>
        /// Set by Disconnect only after the remote disconnect succeeded. The next Connect then runs
        /// Shutdown and Startup to rebuild the driver and clears it again.
        /// </summary>
        private bool m_DisconnectWasCalled = false;
        /// <summary>
        /// Public so callers can read it. IsAlive sets it when it finds the driver Inactive, and
        /// Connect resets it only once IsConnected confirms a new link.
        /// </summary>
        public bool DisconnectedDueToInterrupt = false;

        /// <summary>
        /// Local addresses, refreshed together with MaskAddressList by GetRouterServiceAddress.
        /// Entry i of the mask list is the mask for entry i of this list.
        /// </summary>
        List<System.Net.IPAddress> RouterServiceAddressList = new List<System.Net.IPAddress>();
        List<System.Net.IPAddress> MaskAddressList = new List<System.Net.IPAddress>();

        /// <summary>
        /// Vial order snapshot from CacheVialStrings, used to turn vial numbers into locations.
        /// </summary>
        public IEnumerable<ISamplePosition> m_strVials; 

        /// <summary>
        /// Caller setting. While false, IsBarcodeAvailable is false, so no barcode reads are
        /// inserted into runs even when a reader is installed.
        /// </summary>
        public bool IsReadBarcode = false;
        /// <summary>
        /// Supplies the InstID used as the prefix of most log lines.
        /// </summary>
        public AppEnvironment AppEnvironment = new AppEnvironment();

        /// <summary>
        /// Mirrors the driver sequence lock held by this manager; set and cleared only by
        /// LockOperation and UnlockOperation.
        /// </summary>
        public bool OperationLock = false;
        /// <summary>
        /// Mirrors the driver maintenance lock. LockMaintenance sets it from the driver's answer
        /// and UnlockMaintenance clears it only after a successful unlock.
        /// </summary>
        public bool MaintenanceLock = false;
        /// <summary>
        /// Plain flag read and written under m_Lock; GetStatus and the client-monitor timer set it
        /// false when the instrument or the client goes away.
        /// </summary>
        public bool m_IsStatusMonitorConnected = false;
        /// <summary>
        /// Written by SetVirtualTerminalConnected, which also takes or releases the maintenance
        /// lock at the same time.
        /// </summary>
        public bool m_IsVirtualTerminalConnected = false;

        /// <summary>
        /// Client name to the monitor types it registered. AddClientMonitor and RemoveClientMonitor
        /// edit it, and CheckTimerClientMonitor cleans up and drops clients that stop ticking.
        /// </summary>
        private Dictionary<string, List<eMonitorType>> m_ClientNameToMonitorTypes = new Dictionary<string, List<eMonitorType>>();
        /// <summary>
        /// Environment.TickCount values in ms, per client name.
        /// </summary>
        private Dictionary<string, int> m_ClientNameLastAliveTime = new Dictionary<string, int>();

        private ResourceSet m_ResourceSet = null;

        public int TriPlusType = 0;

        /// <summary>
        /// GetSampleStatus checks this callback for null, but Connect, LogSampleAndMethodParameters
        /// and the driver event handlers call it directly.
        /// </summary>
        private Action<BrimerelLCTriPlusRSHAuditLevel, string> m_auditMessage;

        #endregion

        #region Private Methods
        /// <summary>
        /// Only stamps the timers and sets the Error state; no driver or service exists until
        /// Startup runs.
        /// </summary>
        public TriPlusIIInstrumentManager()
        {
            try
            {
                m_waitTime = DateTime.Now;
                m_TickCount = Environment.TickCount;
                // Starts in Error; Initialize moves it to Ready.
                m_TriPlusIIVirInstData.eStatus = VirInstStatus.Error;
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }

        }
        /// <summary>
        /// The finalizer body is empty, so Shutdown is the only teardown of the driver and its
        /// event handlers.
        /// </summary>
        ~TriPlusIIInstrumentManager()
        {

        }

        /// <summary>
        /// Connect, status-message handling and job updates call this callback without a null
        /// check, so set it before Connect.
        /// </summary>
        public void SetAuditMessageCallback(Action<BrimerelLCTriPlusRSHAuditLevel, string> auditMessage)
        {
            m_auditMessage = auditMessage;
        }

        /// <summary>
        /// Builds the driver under m_Lock. Errors are logged and swallowed, so the caller gets no
        /// signal; the service fields stay null if driver creation or its Startup fails.
        /// </summary>
        public void Startup()
        {
            lock (m_Lock)
            {
                 try
                {
                    // The version comes from the calling assembly's file-version attribute, while
                    // the path logged is this assembly's. With no attribute the version is empty.
                    object[] attrs = Assembly.GetCallingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
                    string strVersion = (attrs.Length == 0) ? "" : ((AssemblyFileVersionAttribute)attrs[0]).Version;
                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager::Startup() - Path = " + System.Reflection.Assembly.GetExecutingAssembly().Location + " Version = " + strVersion);

                    InitTriPlusIIData();
                    // Creates the driver, starts it on the router endpoint, fetches the four
                    // services and hooks the three event handlers.
                    InitDriver();
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
            }
        }
        /// <summary>
        /// Does nothing when no driver exists, so calling it twice is harmless. Order: detach
        /// handlers, shut the driver down, drop service references, then dispose the collector.
        /// </summary>
        public void Shutdown()
        {
            lock (m_Lock)
            {
                try
                {
                    if (this.m_driver != null)
                    {
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusInstrumentManager::Shutdown()");
                        if (m_driverService != null)
                        {
                            // Handlers are detached from the driver being discarded, so it stops
                            // raising events into this instance. Delegates built from the same
                            // method and target compare equal, so removal works.
                            m_driver.NotificationReceived -= new EventHandler<NotificationEventArgs>(m_driver_NotificationReceived);
                            m_driverService.JobUpdated -= new EventHandler<JobEventArgs>(m_driverService_JobUpdated);
                            this.m_driver.StatusMessageChanged -= new EventHandler<StatusMessageEventArgs>(this.m_driver_StatusMessageChanged);
                            m_driverService = null;
                        }

                        this.m_driver.Shutdown();
                        this.m_driver = null;
                        this.m_ConfigurationService = null;
                        this.m_remoteService = null;

                        // This block sits inside the driver check, so the collector is disposed
                        // only when a driver existed at the time.
                        if (m_SchedulerStatusControlCollector != null)
                        {
                            m_SchedulerStatusControlCollector.NewDataCollected -= m_SchedulerStatusControlCollector_NewDataCollected;
                            m_SchedulerStatusControlCollector.Dispose();
                            m_SchedulerStatusControlCollector = null;
                        }
                    }
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
            }
        }

        /// <summary>
        /// Returns the first local address, with the router port, that shares a subnet with the
        /// first matching client; otherwise "". For example, if the second local address and a
        /// client share a subnet under the second mask, the result is that address followed by
        /// ":63000" at the default port. A null list returns "" without refreshing anything.
        /// </summary>
        public string GetRouterServiceAddress(List<System.Net.IPAddress> ipAddressList)
        {
            string routerServiceAddress = "";
            if (ipAddressList != null)
            {
                LogUtility.LogMessage("*** InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager::GetRouterServiceAddress()");
                // Both lists are refreshed on every call and filled by the same call.
                RouterServiceAddressList = GenericUtilities.GetAllNetworkIPAddresses(ref MaskAddressList);
                if (RouterServiceAddressList != null && RouterServiceAddressList.Count > 0)
                {
                    string serverAddress = "";
                    // This loop only logs. The address returned is chosen below.
                    foreach (System.Net.IPAddress address in RouterServiceAddressList)
                    {
                        serverAddress = address.ToString() + ":" + RouterPort.ToString();
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " Server Router Service: " + serverAddress);
                    }
                }
                else
                {
                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " Server Router Service: None!!!");
                }
                // Clients are tried in list order. The first client that shares a subnet with any
                // local address decides the result, and later clients are not examined.
                foreach (System.Net.IPAddress clientAddress in ipAddressList)
                {
                    LogUtility.LogMessage("Client IP Address: " + clientAddress.ToString());
                    for (int i = 0; i < RouterServiceAddressList.Count; i++)
                    {
                        // The two lists are indexed in step, so they must keep the same length and
                        // order.
                        if (IPAddressExtensions.IsInSameSubnet(RouterServiceAddressList[i], clientAddress, MaskAddressList[i]))
                        {
                            routerServiceAddress = RouterServiceAddressList[i].ToString() + ":" + RouterPort.ToString();
                            break;
                        }
                    }
                    if (!String.IsNullOrEmpty(routerServiceAddress))
                    {
                        break;
                    }
                }
            }
            return routerServiceAddress;
        }
        #endregion
        #region TriPlusIIInstrumentData
        public TriPlusIIVirInstData TriPlusIIVirInstData
        {
            get { return m_TriPlusIIVirInstData; }
        }
        public IPalPlusSchedulerService DriverService
        {
            get { return m_driverService; }
        }
        public IPalPlusConfigurationService ConfigurationService
        {
            get { return m_ConfigurationService; }
        }
        #endregion  TriPlusIIInstrumentData

        /// <summary>
        /// Returns "" when the driver is Idle and the localized not-ready text for any other state.
        /// It reads the driver status directly, without m_Lock, so Startup must have created the
        /// driver.
        /// </summary>
        public string IsReadyForDirectCommand()
        {
            string strErrMsg = "";
            strErrMsg = "";
            PalPlusDriverState status = m_driver.DriverStatus;
            if (status == PalPlusDriverState.Idle)
            {
                strErrMsg = "";
            }
            else
            {
                strErrMsg = ResourceUtility.GetString("Manager_IsReadyForDirectCommand");
            }
            return strErrMsg;
        }
        /// <summary>
        /// Not a plain read: it also refreshes the cached driver status. When not alive it clears
        /// the status text and versions, and it marks an interrupt if the driver went Inactive.
        /// </summary>
        public bool IsAlive
        {
            get
            {
                bool bRetValue = false;
                if ((m_remoteService != null)
                    && (m_driverService != null)
                    && (IsConnected))
                {
                    // In the alive branch the live driver status is cached, which is what
                    // GetStatus and the lock methods then see in m_PalPlusDriverData.
                    m_PalPlusDriverData.Status = m_driver.DriverStatus;
                    bRetValue = true;
                }
                else
                {
                    m_PalPlusDriverData.Status = PalPlusDriverState.Disconnected;
                    m_TriPlusIIVirInstData.StatusMessage = ResourceUtility.GetString("General_Status_Disconnected");
                    this.m_TriPlusIIVirInstData.Version.FWVersion = "";
                    this.m_TriPlusIIVirInstData.Version.HWVersion = "";
                    if (m_driver != null)
                    {
                        if (m_driver.DriverStatus == PalPlusDriverState.Inactive)
                        {
                            // Cleared only by a successful Connect. Until then Connect will not
                            // take its early return.
                            this.DisconnectedDueToInterrupt = true;
                        }
                    }
                }
                return bRetValue;
            }
        }
        
        /// <summary>
        /// Is connected check
        /// </summary>
        /// <returns>Connection status of the GCTriPlus instrument</returns>
        public bool IsConnected
        {
            get
            {
                // Requires both an open remote link and a driver that is not Inactive.
                return (m_remoteService != null) && (m_driver != null) && m_remoteService.IsConnected && (m_driver.DriverStatus != PalPlusDriverState.Inactive);
            }
        }

        #region IGCTriPlus Members

        /// <summary>
        /// Returns a fresh snapshot each call, and an empty one when the instrument is not alive.
        /// Each module category is queried in its own try, so a failure drops only that category.
        /// </summary>
        public TriPlusIIInstrumentData GetModules()
        {
            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager::GetModules() begin");
            // A new snapshot object per call. Every category below fills its own list, and a
            // category whose query throws simply adds nothing.
            m_ModuleData = new TriPlusIIInstrumentData();
            try
            {
                lock (m_Lock)
                {
                    bool isAlive = IsAlive;
                    if (!isAlive)
                    {
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + String.Format(" TriPlusIIInstrumentManager::GetModules(), isAlive={0}", isAlive));
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager::GetModules() end1");
                        return m_ModuleData;
                    }
                    // These bytes may still be null here if the background load started by Connect
                    // has not finished yet.
                    m_ModuleData.ClientConfiguration = GetClientConfiguration();

                    IEnumerable<IModule> modules = null;
                    ParameterCollection prms = null;
                    try
                    {
                        // GC and LC chromatographs share one try, so an exception in the GC query
                        // or loop also skips the LC query.
                        modules = m_ConfigurationService.QueryModules("GCDescription");
                        if (modules != null)
                        {
                            foreach (IModule it in modules)
                            {
                                ChromatographModule mod = new ChromatographModule();
                                mod.ID = it.Name;
                                // AbsoluteUri throws InvalidOperationException for a relative Uri,
                                // which would end the whole chromatograph category at that module.
                                mod.Address = it.Address.AbsoluteUri;
                                mod.Type = eChromatographType.GC;
                                m_ModuleData.Chromatographs.Add(mod);
                            }
                        }
                        modules = m_ConfigurationService.QueryModules("LCDescription");
                        if (modules != null)
                        {
                            foreach (IModule it in modules)
                            {
                                ChromatographModule mod = new ChromatographModule();
                                mod.ID = it.Name;
                                mod.Address = it.Address.AbsoluteUri;
                                mod.Type = eChromatographType.LC;
                                m_ModuleData.Chromatographs.Add(mod);
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        LogUtility.LogError(err);
                    }

                    try
                    {
                        modules = m_ConfigurationService.QueryModules("ITool");
                        if (modules != null)
                        {
                            foreach (IModule it in modules)
                            {
                                SyringeModule mod = null;
                                {
                                    mod = new SyringeModule();
                                    mod.ID = it.Name;
                                    mod.Address = it.Address.AbsoluteUri;

                                    prms = it.GetParameters();
                                    // Volume is read in µL and Length in mm, so the stored numbers
                                    // are in those units whatever unit the module reports.
                                    if (prms.HasParameter("Volume"))
                                    {
                                        mod.Volume = prms.GetValue("Volume", "µL");
                                    }
                                    if (prms.HasParameter("Length"))
                                    {
                                        mod.Length = prms.GetValue("Length", "mm");
                                    }

                                    // The checks run in this order and the first match wins, so a
                                    // module that satisfies several of these types gets the
                                    // earliest one.
                                    if (it.IsType<IToolGas>())
                                    {
                                        mod.Type = eSyringeType.GCGas;
                                    }
                                    else if (it.IsType<IToolLc>())
                                    {
                                        mod.Type = eSyringeType.Tool;
                                    }
                                    else if (it.IsType<IToolLiquid>())
                                    {
                                        mod.Type = eSyringeType.GCLiquid;
                                    }
                                    else if (it.IsType<ToolSPME>() 
                                        || it.IsType<ToolSPME2>())
                                    {
                                        mod.Type = eSyringeType.SPME;
                                    }
                                    else if (it.IsType<ToolSPMEArrow>())
                                    {
                                        mod.Type = eSyringeType.SPMEArrow;

                                    }
                                    else if (it.IsType<IToolItex>())
                                    {
                                        mod.Type = eSyringeType.Headspace;
                                    }
                                    else
                                    {
                                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager::GetModules"
                                            + " - Module = " + it.Name + " Unknown type = " + it.ModuleTypeName);
                                    }
                                }
                                // Modules whose type stays Null are not listed.
                                if (mod.Type != eSyringeType.Null)
                                {
                                    m_ModuleData.Syringes.Add(mod);
                                }
                            }
                        }

                    }
                    catch (Exception err)
                    {
                        LogUtility.LogError(err);
                    }
                    try
                    {
                        modules = m_ConfigurationService.QueryModules("IInjector");
                        if (modules != null)
                        {
                            InjectorModule mod = null;
                            foreach (IModule it in modules)
                            {
                                // A new module per iteration, so a type set for one injector never
                                // carries over to the next.
                                mod = new InjectorModule();
                                mod.ID = it.Name;
                                mod.Address = it.Address.AbsoluteUri;
                                prms = it.GetParameters();

                                // Both injector types are reported as LiquidInjector.
                                if (it.IsType<InjectorLcStandAlone>())
                                {
                                    mod.Type = eInjectorType.LiquidInjector;
                                }
                                else if (it.IsType<LcInjector>())
                                {
                                    mod.Type = eInjectorType.LiquidInjector;
                                }
                                else
                                {
                                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager::GetModules"
                                        + " - Module = " + it.Name + " Unknown type = " + it.ModuleTypeName);
                                }
                                // Injectors that match neither LC type keep their type
                                // NullInjector and are only logged, not listed.
                                if (mod.Type != eInjectorType.NullInjector)
                                {
                                    m_ModuleData.Injectors.Add(mod);
                                }
                            }
                        }

                    }
                    catch (Exception err)
                    {
                        LogUtility.LogError(err);
                    }
                    try
                    {
                        modules = m_ConfigurationService.QueryModules("IWashStation");
                        if (modules != null)
                        {
                            WashStationModule mod = null;
                            foreach (IModule it in modules)
                            {
                                mod = new WashStationModule();
                                mod.ID = it.Name;
                                mod.Address = it.Address.AbsoluteUri;
                                List<IModuleReference> children = it.Children.ToList();

                                prms = it.GetParameters();
                                // Each wash-station type maps to its own enum value; the first
                                // matching check decides.
                                if (it.IsType<StandardWashStation>())
                                {
                                    mod.Type = eModuleWashStationType.Standard;
                                }
                                else if (it.IsType<LargeVolumeWashStation>())
                                {
                                    mod.Type = eModuleWashStationType.LargeVolume;
                                }
                                else if (it.IsType<FastWashStation>())
                                {
                                    mod.Type = eModuleWashStationType.Fast;
                                }
                                else if (it.IsType<HFFastWashStation>())
                                {
                                    mod.Type = eModuleWashStationType.HFFast;
                                }
                                else if (it.IsType<LcMsWashStation>())
                                {
                                    mod.Type = eModuleWashStationType.LcMs;
                                }
                                else if (it.IsType<LcMs80WashStation>())
                                {
                                    mod.Type = eModuleWashStationType.LcMs80;
                                }
                                else if (it.IsType<ActiveWashCup>())
                                {
                                    mod.Type = eModuleWashStationType.ActiveWashCup;
                                }
                                else
                                {
                                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager::GetModules"
                                        + " - Module = " + it.Name + " Unknown type = " + it.ModuleTypeName);
                                }
                                // 0 is the enum's default value; wash stations still at it are not
                                // listed.
                                if (mod.Type != 0)
                                {
                                    m_ModuleData.WashStations.Add(mod);
                                }
                            }
                        }

                    }
                    catch (Exception err)
                    {
                        LogUtility.LogError(err);
                    }

                    try
                    {
                        modules = m_ConfigurationService.QueryModules("IWashSource");
                        if (modules != null)
                        {
                            foreach (IModule it in modules)
                            {
                                // Only these wash-source types are listed; others are logged and
                                // skipped.
                                if (it.IsType<ActiveWashCup>()
                                    || it.IsType<ActiveWashCupLiner>()
                                    || it.IsType<FastWashStation>()
                                    || it.IsType<HFFastWashStation>()
                                    || it.IsType<LargeVolumeWashStation>()
                                    || it.IsType<StandardWashStation>()
                                    || it.IsType<ToolLc>()
                                    || it.IsType<ToolLcP_80>()
                                    || it.IsType<ToolLcP>())
                                {
                                    Module mod = new Module();
                                    mod.Address = it.Address.AbsoluteUri;
                                    mod.ID = it.Name;
                                    m_ModuleData.WashSources.Add(mod);
                                }
                                else
                                {
                                    //this LC system doesn't support this device
                                    LogUtility.LogMessage("TriPlusIIInstrumentManager.GetModules(): don't add module:name=" + it.Name
                                        + ", ModuleTypeName: " + it.ModuleTypeName);
                                    continue;
                                }
                            }
                        }

                    }
                    catch (Exception err)
                    {
                        LogUtility.LogError(err);
                    }

                    try
                    {
                        // Every IStack module is listed as a cooled tray, without any type
                        // filtering.
                        modules = m_ConfigurationService.QueryModules("IStack");
                        if (modules != null)
                        {
                            CooledTrayModule mod = null;
                            foreach (IModule it in modules)
                            {
                                mod = new CooledTrayModule();
                                mod.ID = it.Name;
                                mod.Address = it.Address.AbsoluteUri;
                                m_ModuleData.CooledTrays.Add(mod);
                            }
                        }

                    }
                    catch (Exception err)
                    {
                        LogUtility.LogError(err);
                    }

                    try
                    {
                        modules = m_ConfigurationService.QueryModules("IRack");
                        if (modules != null)
                        {
                            RackModule mod = null;
                            foreach (IModule it in modules)
                            {
                                mod = new RackModule();
                                mod.ID = it.Name;
                                mod.Address = it.Address.AbsoluteUri;

                                prms = it.GetParameters();
                                if (prms.HasParameter("Description"))
                                {
                                    // Description goes through ToString, so any value type is
                                    // accepted. TrayType below uses a direct cast and needs a
                                    // string.
                                    mod.Description = prms.GetValue("Description").ToString();
                                }
                                else
                                {
                                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager::GetModules"
                                        + " - Module = " + it.Name + " Missing Description!");
                                }
                                if (prms.HasParameter("Count"))
                                {
                                    // An unboxing cast: a value that is not exactly Int32 throws
                                    // and ends the rack list at that module.
                                    mod.Count = (Int32)prms.GetValue("Count");
                                }
                                else
                                {
                                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager::GetModules"
                                        + " - Module = " + it.Name + " Missing Count!");
                                }
                                if (prms.HasParameter("TrayType"))
                                {
                                    // A TrayType value that is not a string throws
                                    // InvalidCastException, which ends the rack list at that
                                    // module just like a bad Count.
                                    mod.TrayType = (String)prms.GetValue("TrayType");
                                }

                                // A rack is listed even when Description or Count is missing;
                                // those fields then keep their default values.
                                m_ModuleData.Racks.Add(mod);
                            }
                        }

                    }
                    catch (Exception err)
                    {
                        LogUtility.LogError(err);
                    }

                    try
                    {
                        modules = m_ConfigurationService.QueryModules("BarcodeReaderDescription");
                        if (modules != null)
                        {
                            Module mod = null;
                            foreach (IModule it in modules)
                            {
                                mod = new Module();
                                mod.ID = it.Name;
                                mod.Address = it.Address.AbsoluteUri;
                                m_ModuleData.BarcodeReaders.Add(mod);
                            }
                        }

                    }
                    catch (Exception err)
                    {
                        LogUtility.LogError(err);
                    }

                    try
                    {
                        // Reset to a new list so only this call's results appear, then each
                        // description name is queried in turn.
                        m_ModuleData.PeltierStackModules = new List<Module>();
                        List<string> stackDescription = new List<string>();
                        stackDescription.Add("PeltierStack2DWDescription");
                        stackDescription.Add("PeltierStack2DW2TDescription");
                        stackDescription.Add("PeltierStack6DW2TDescription");
                        stackDescription.Add("PeltierStack12MT2TDescription");
                        stackDescription.Add("TrayCoolerDescription"); //cooled tray
                        foreach (string description in stackDescription)
                        {
                            // A null result for any description makes the foreach throw, which
                            // skips that description and every one after it.
                            IEnumerable<IModule> stackModules = ConfigurationService.QueryModules(description);
                            foreach (IModule it in stackModules)
                            {
                                Module mod = new Module();
                                mod.ID = it.Name;
                                // Here the address is Uri.ToString, not AbsoluteUri as elsewhere,
                                // so escaped characters may appear unescaped in these entries.
                                mod.Address = it.Address.ToString();

                                m_ModuleData.PeltierStackModules.Add(mod);
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        LogUtility.LogError(err);
                    }

                    try
                    {
                        // Input signals are queried by module type, not by a description name.
                        List<InputSignal> modules2 = m_ConfigurationService.QueryModules<InputSignal>().ToList();
                        if (modules != null)
                        {
                            Module mod = null;
                            foreach (InputSignal it in modules2)
                            {
                                string name = it.Name;
                                IModuleReference source = it.Source;
                                string type = source.ModuleTypeName;

                                // Only signals fed by a software input event count as prep-ahead
                                // signals.
                                if (source != null
                                    && source.ModuleTypeName.Equals(SoftwareInputEvent.TypeName))
                                {
                                    mod = new Module();
                                    mod.ID = it.Name;
                                    mod.Address = it.Address.AbsoluteUri;

                                    m_ModuleData.PrepAheadInputSignals.Add(mod);
                                }
                            }
                        }

                    }
                    catch (Exception err)
                    {
                        LogUtility.LogError(err);
                    }
                }
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager::GetModules() end2");
            return m_ModuleData;
        }

        /// <summary>
        /// False also when the query fails.
        /// </summary>
        public bool IsBarcodeModuleAvailable()
        {
            lock (m_Lock)
            {
                IEnumerable<IModule> modules = null;
                try
                {
                    modules = m_ConfigurationService.QueryModules("BarcodeReaderDescription");
                    // Any non-empty result counts; the number of readers does not matter.
                    if (modules != null && modules.Count() > 0)
                    {
                        return true;
                    }
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
                return false;
            }
        }
        /// <summary>
        /// Needs both the IsReadBarcode setting and an installed reader.
        /// </summary>
        public bool IsBarcodeAvailable()
        {
            lock (m_Lock)
            {
                if (!IsReadBarcode)
                    return false;
                return IsBarcodeModuleAvailable();
            }
        }
        /// <summary>
        /// Only the setting is consulted; a missing reader does not make this true.
        /// </summary>
        public bool IsBarcodeDisable()
        {
            lock (m_Lock)
            {
                return (!IsReadBarcode);
            }
        }

        /// <summary>
        /// Needs exactly one vial whose underscore-format location equals namedPosition; otherwise
        /// it returns false and queues nothing.
        /// </summary>
        public bool RunInjection(string methodName,
                            bool isReadBarCode,
                            IDictionary<string, DataValue> methodParameters, double volume, string namedPosition, int position,
                            ref bool lockError)
        {
            bool retValue = false;
            // Runs without m_Lock and queries the full vial range on each call.
            var strVials = m_ConfigurationService.GetVialRange().ToList();
            // Each location is converted to underscore format before comparing, so namedPosition
            // must already be in that format; a duplicate location makes the count 2 and the
            // injection is refused.
            IEnumerable<ISamplePosition> result = strVials.Where(it => ((TrayLocationHelper.ConvertLocationToUnderscoreFormat(it.Location) == namedPosition)));
            if (result.Count() == 1)
            {
                ISamplePosition sp = result.First();
                IModule tray = m_ConfigurationService.GetModule(sp.Tray);

                // The read is queued only when the vial's tray is a rack; vials on other trays are
                // injected without a read.
                if (isReadBarCode)
                {
                    if (tray.Definition.HasCapability<IRack>())
                    {
                        // The barcode read is queued ahead of the injection job.
                        ParameterCollection scriptParameter = m_driverService.GetMethodParameters("CmdReadBarcode");
                        ParameterCollection sp1 = new ParameterCollection();
                        sp1.SetValue("sampleRack", sp.Tray);
                        sp1.SetValue("sampleIndex", sp.Index);
                        string requestId = m_driverService.QueueForRun("CmdReadBarcode", sp1);
                        IJobInfo requestMessage = m_driverService.GetJobInfo(requestId);
                    }

                }
                // These method parameters are fetched only so they can be logged next to the
                // sample parameters.
                ParameterCollection mp = m_driverService.GetMethodParameters(methodName);
                ParameterCollection sp2 = new ParameterCollection();
                sp2.SetValue("sampleRack", sp.Tray);
                sp2.SetValue("sampleIndex", sp.Index);
                // The data system's volume is in µL.
                sp2.SetValue("sampleVolume", volume, "µL");

                LogSampleAndMethodParameters(methodName, sp2, mp);

                {
                    string requestId = m_driverService.QueueForRun(methodName, sp2);
                    // This run's job IDs are not added to SampleDef or to the tracking
                    // dictionaries, so GetStatus and RunFinish do not follow this injection.
                    IJobInfoBatch requestInfo = m_driverService.StartRun(false, null);
                    var jobIDs = requestInfo.JobIDs;
                    IJobInfo requestMessage = m_driverService.GetJobInfo(requestId);

                    retValue = true;
                }
            }
            else
            {
                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " RunInjection: did not find " + result + " in vial range", LogUtility.Log.MessageType.NoError);
            }
            return retValue;
        }

        public bool IsRunningXcaliburSequence()
        {
            lock (m_Lock)
            {
                try
                {
                    return m_TriPlusIIVirInstData.SampleInfo.IsRunningXcaliburSequence;
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
                return false;
            }
        }
        /// <summary>
        /// Returns early when already connected, unless the link dropped with the driver Inactive.
        /// After an explicit Disconnect the driver is rebuilt before reconnecting.
        /// </summary>
        public void Connect(IPAddress address, int port, out string information)
        {
            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager.Connect - begin");
            information = string.Empty;
            lock (m_Lock)
            {
                if (IsConnected && !DisconnectedDueToInterrupt)
                {
                    return;
                }
                // Rebuilding gives fresh service objects, so the scheduler configuration and the
                // connection below apply to the new driver.
                if (m_DisconnectWasCalled)
                {
                    Shutdown();
                    Startup();
                    m_DisconnectWasCalled = false;
                }

                //set scheduler configuration
                var sc = new SchedulerConfiguration
                {
                    ErrorReactionMode = ErrorHandleMode,

                    ResetRobotWhenGoingIdle = false,
                    AutomaticResetOnAbort = true,
                    AutomaticResetOnError = true,

                    DisableTerminalStopDuringRun = true
                };
                // The scheduler configuration, including ErrorHandleMode, is applied before
                // connecting.
                m_driverService.SetConfiguration(sc);

                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " LCName: " + LCName.ToString());
                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " ErrorReactionMode: " + ErrorHandleMode.ToString());

                //set endpoint
                IPEndPoint endPoint = new IPEndPoint(address, port);
                // The endpoint is only logged. The port is used by the availability check; the
                // Connect call below is given no port.
                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " EndPoint: " + endPoint.ToString());

                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " m_remoteService.CheckAvailability - Begin");
                // CheckAvailability is passed the role name. Connect below is passed the role
                // itself.
                if (m_remoteService.CheckAvailability(address.ToString(), port, RoleName(this.LCName), out information))
                {
                    // Auto-reconnect is switched on before connecting, and set again when an
                    // edition is rejected.
                    m_remoteService.AutoReconnect = true;
                    try
                    {
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " m_remoteService.Connect - Begin");
                        // The audit callback is called without a null check, so
                        // SetAuditMessageCallback has to come first.
                        m_auditMessage(BrimerelLCTriPlusRSHAuditLevel.General, string.Format("Connecting to {0} with role {1} ...", address.ToString(), RoleName(this.LCName)));

                        m_remoteService.Connect(address.ToString(), this.LCName, RoleName(this.LCName));

                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " m_remoteService.Connect - End");
                        m_auditMessage(BrimerelLCTriPlusRSHAuditLevel.General, string.Format("Connected to {0} with role {1}", address.ToString(), RoleName(this.LCName)));
                    }
                    catch (Exception err)
                    {
                        LogUtility.LogError(err);
                    }

                    // Connect errors are only logged. Success is judged by IsConnected.
                    if (IsConnected)
                    {
                        DisconnectedDueToInterrupt = false;
                        // System information is read once after the link is confirmed; every check
                        // and cached value below comes from this object.
                        var systemInformation = m_ConfigurationService.SystemInformation;

                        LogUtility.LogMessage("AutosamplerTypeInformation = " + systemInformation.AutosamplerTypeInformation
                            + " - AutosamplerEdition = " + systemInformation.AutosamplerEdition
                            + " - RobotType = " + systemInformation.RobotType.ToString()
                            + " - HWVersion = " + systemInformation.AutosamplerProductVersion.ToString()
                            + " - FWVersion = " + systemInformation.AutosamplerSoftwareVersion.ToString()
                            + " - DriverVersion = " + systemInformation.DriverVersion.ToString()
                            );

                        PALRobotType robotType = systemInformation.RobotType;

                        // Set before the edition check, so it also runs for an edition that is
                        // then rejected.
                        this.SetPrepPrepAheadInputSignal(true);

                        // check Autosampler edition. Allowed are Brimerel Edition and BrimerelLC Edition.
                        if (InstEnvironment.Instance.AllowAllAutosamplerEditions //If the AllowAllAutosamplerEditions parameter is set to true,
                                                                                 //the check is not executed and the Autosampler connection is accepted also for other Autosampler editions.
                            || systemInformation.AutosamplerEdition == supportedAutosamplerEdition1
                            || systemInformation.AutosamplerEdition == supportedAutosamplerEdition2)
                        {
                            //  store ip address of connected Autosampler instrument

                            this.m_ipAddress = address.ToString();
                            // Reached only for an exact, case-sensitive edition match or when all
                            // editions are allowed. IsSameModelConnected and GetPalPlusDriverData
                            // read these cached values.
                            this.m_AutosamplerSoftwareVersion = systemInformation.AutosamplerSoftwareVersion.ToString();
                            this.m_AutosamplerProductVersion = systemInformation.AutosamplerProductVersion.ToString();
                            this.m_TriPlusIIVirInstData.Version.FWVersion = systemInformation.AutosamplerSoftwareVersion.ToString();
                            this.m_TriPlusIIVirInstData.Version.HWVersion = systemInformation.AutosamplerProductVersion.ToString();

                            // Client configuration loads on a background STA thread.
                            // GetClientConfiguration returns null until that thread stores the
                            // bytes.
                            ThreadUtility.StartThread("LoadDriverInformation", true, ApartmentState.STA, new ThreadUtility.ThreadMethod(LoadDriverInfosThreadMethod));
                        }
                        else
                        {
                            string strErr = "Error - Unsupported Autosampler Edition = " + systemInformation.AutosamplerEdition;
                            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:Connect - " + strErr);

                            string SupportedAutosamplerEditions = supportedAutosamplerEdition1 + " or " + supportedAutosamplerEdition2;
                            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusInstrumentManager:Connect(...), SupportedAutosamplerEditions=(" + SupportedAutosamplerEditions + ")");
                            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + String.Format(" TriPlusInstrumentManager:Connect(...), AllowAllAutosamplerEditions=({0})", InstEnvironment.Instance.AllowAllAutosamplerEditions));

                            // The rejection text is returned to the caller, and the link is
                            // dropped unless the driver is already Inactive.
                            information = strErr;
                            // Restart AutoConnection
                            this.m_remoteService.AutoReconnect = true;
                            // Disconnect
                            if (m_driver.DriverStatus != PalPlusDriverState.Inactive)
                            {
                                this.m_remoteService.Disconnect();
                            }
                            this.m_ipAddress = "";
                            this.m_AutosamplerSoftwareVersion = "";
                            this.m_AutosamplerProductVersion = "";
                        }
                    }
                    else
                    {
                        // The link did not come up, so the cached address and versions are
                        // cleared; DisconnectedDueToInterrupt keeps its value.
                        this.m_ipAddress = "";
                        this.m_AutosamplerSoftwareVersion = "";
                        this.m_AutosamplerProductVersion = "";
                    }
                }
                else
                {
                    // information holds whatever text the availability check returned.
                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager.Connect failed: " + information, LogUtility.Log.MessageType.NoError);
                }
                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager.Connect - End");
            }
        }

        /// <summary>
        /// Goes straight to the direct service, without m_Lock, a try or a connection check.
        /// </summary>
        public void Reset()
        {
            m_palPlusDirectService.Reset();
        }

        // Get the number of PrepAhead InputSignal
        public int GetPrepPrepAheadInputSignalCount()
        {
            // The -1 is always overwritten by the count. There is no try here, so an exception
            // from the query reaches the caller.
            int ret = -1;
            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " m_remoteService.ExistsPrepPrepAheadInputSignal() - begin");

            List<InputSignal> modules = GetPrepPrepAheadInputSignal();
            ret = modules.Count;

            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " m_remoteService.ExistsPrepPrepAheadInputSignal() - end");
            return ret;
        }

        // Setup the InputSignal to true/false. It should be used after Connect(...)
        public void SetPrepPrepAheadInputSignal(bool on)
        {
            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " m_remoteService.SetPrepPrepAheadInputSignal(" + on.ToString() + ") - begin");
            try
            {
                List<InputSignal> modules = GetPrepPrepAheadInputSignal();
                // Only exactly one matching signal is switched. With none or several, the
                // situation is logged and no signal changes.
                if (modules.Count == 1)
                {
                    string name = modules[0].Name;
                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " InputSignal " + name + " set to " + on.ToString());
                    m_driverService.SetSignal(modules[0], on);
                }
                else if (modules.Count == 0)
                {
                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " m_remoteService.SetPrepPrepAheadInputSignal(...): PrepAhead-InputSignal not found", LogUtility.Log.MessageType.NoError);
                }
                else
                {
                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " m_remoteService.SetPrepPrepAheadInputSignal(...): There are " + modules.Count.ToString() + " PrepAhead-InputSignal ! But there should be only one", LogUtility.Log.MessageType.NoError);
                }
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " m_remoteService.SetPrepPrepAheadInputSignal(" + on.ToString() + ") - End");
        }

        // Get all PrepAheadInputSignals
        private List<InputSignal> GetPrepPrepAheadInputSignal()
        {
            // Keeps only the input signals whose source module is a software input event, the same
            // filter GetModules uses.
            List<InputSignal> modules2 = new List<InputSignal>();
            List<InputSignal> modules = m_ConfigurationService.QueryModules<InputSignal>().ToList();
            foreach (InputSignal it in modules)
            {
                IModuleReference source = it.Source;
                string type = source.ModuleTypeName;
                if (source != null
                    && source.ModuleTypeName.Equals(SoftwareInputEvent.TypeName))
                {
                    modules2.Add(it);
                }
            }
            return modules2;
        }

        /// <summary>
        /// True only when the cached address and role match a live connection. The port is not
        /// compared.
        /// </summary>
        public bool IsSameModelConnected(IPAddress address, int port, string LCName)
        {
            lock (m_Lock)
            {
                try
                {
                    // "LC1" selects RemoteLca; any other name selects RemoteLcb.
                    ClientRole role = LCName == "LC1" ? ClientRole.RemoteLca : ClientRole.RemoteLcb;
                    // Compares against the cached address text, which stays empty unless Connect
                    // accepted the edition.
                    if (m_ipAddress == address.ToString() && this.LCName == role)
                    {
                        if (IsConnected)
                        {
                            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusInstrumentManager:CheckAvailability - Connected to the same address and mode");
                            return true;
                        }
                    }
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
            }
            return false;
        }

        public bool CheckAvailability(IPAddress address, int port, string GCName, out string information)
        {
            // Runs without the edition probe, so WrongAutosamplerEdition cannot occur and the bool
            // means just Available or not.
            return CheckAvailability(address, port, GCName, false, out information) == CheckAvailabilityResult.Available;
        }

        /// <summary>
        /// When the edition check is requested it connects briefly as RemoteLca, whatever role was
        /// asked for. The finally block disconnects even after returning WrongAutosamplerEdition.
        /// </summary>
        public CheckAvailabilityResult CheckAvailability(IPAddress address, int port, string GCName, bool checkAutosamplerEditionCheck, out string information)
        {
            lock (m_Lock)
            {
                IPEndPoint endPoint = new IPEndPoint(address, port);
                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " EndPoint: " + endPoint.ToString() + " - GCName = " + GCName);
                if (m_remoteService != null)
                {
                    ClientRole role = GCName == "LC1" ? ClientRole.RemoteLca : ClientRole.RemoteLcb;
                    bool available = m_remoteService.CheckAvailability(address.ToString(), port, RoleName(role), out information);
                    if (available && checkAutosamplerEditionCheck)
                    {
                        try
                        {
                            m_remoteService.Connect(address.ToString(), ClientRole.RemoteLca);
                            // The edition is read while the probe link is open. An exception from
                            // Connect or the read still runs the finally, then propagates out of
                            // this method.
                            var autosamplerEdition = this.m_ConfigurationService.SystemInformation.AutosamplerEdition;

                            string SupportedAutosamplerEditions = supportedAutosamplerEdition1 + " or " + supportedAutosamplerEdition2;
                            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusInstrumentManager:CheckAvailability(...), SupportedAutosamplerEditions=(" + SupportedAutosamplerEditions + ")");
                            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + String.Format(" TriPlusInstrumentManager:CheckAvailability(...), AllowAllAutosamplerEditions=({0})", InstEnvironment.Instance.AllowAllAutosamplerEditions));
                            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusInstrumentManager:CheckAvailability(...), ActualAutosamplerEdition=" + autosamplerEdition);

                            // check Autosampler edition. Allowed are Brimerel Edition and BrimerelLC Edition.
                            if (!(InstEnvironment.Instance.AllowAllAutosamplerEditions //If the AllowAllAutosamplerEditions parameter is set to true,
                                                                                       //the check is not executed and the Autosampler connection is accepted also for other Autosampler editions.
                                || autosamplerEdition == supportedAutosamplerEdition1
                                || autosamplerEdition == supportedAutosamplerEdition2))
                            {
                                var format = ResourceUtility.GetString("Manager_Cannot_Connect_To");
                                // Format arguments: {0} the supported editions, {1} the address,
                                // {2} the actual edition.
                                information = String.Format(format, SupportedAutosamplerEditions, address.ToString(), autosamplerEdition);
                                return CheckAvailabilityResult.WrongAutosamplerEdition;
                            }
                        }
                        finally
                        {
                            m_remoteService.Disconnect();
                        }
                    }

                    // Reached after a passed probe or when no probe was asked for.
                    if (available) return CheckAvailabilityResult.Available;
                    return CheckAvailabilityResult.NotAvailable;
                }
                else
                {
                    information = " m_remoteService == nullptr ";
                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " m_remoteService == nullptr ");
                    return CheckAvailabilityResult.NotAvailable;
                }
            }
        }
        /// <summary>
        /// StopRun comes first, because UnlockOperation only releases the lock while the instrument
        /// is alive.
        /// </summary>
        public void Disconnect()
        {
            lock (m_Lock)
            {
                try
                {
                    StopRun();
                    // The remote link is dropped only while connected, but the address, the alive
                    // flag and the Error state are reset in every case.
                    if (IsConnected)
                    {
                        try
                        {
                            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:Disconnect - Begin m_driverService.Disconnect()");
                            m_remoteService.Disconnect();
                            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:Disconnect - End m_driverService.Disconnect()");
                            // Set only when the remote disconnect succeeded, which makes the next
                            // Connect rebuild the driver.
                            this.m_DisconnectWasCalled = true;
                        }
                        catch (Exception err)
                        {
                            LogUtility.LogError(err);
                        }
                    }
                    //  If connected device is Autosampler - Remove ip address

                    this.m_ipAddress = "";
                    // Makes the next live GetStatus poll run its reconnection cleanup.
                    IsNotAliveStatus = true;
                    // Error stays until Initialize sets Ready, or until the first live poll after
                    // reconnecting runs StopRun and lands in ReadyToDownload.
                    m_TriPlusIIVirInstData.eStatus = VirInstStatus.Error;
                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager " + m_TriPlusIIVirInstData.eStatus.ToString());

                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
            }
        }
        /// <summary>
        /// Always succeeds. The state becomes Ready and the wait timer restarts.
        /// </summary>
        public bool Initialize()
        {
            lock (m_Lock)
            {
                m_TriPlusIIVirInstData.eStatus = VirInstStatus.Ready;
                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager " + m_TriPlusIIVirInstData.eStatus.ToString());
                m_waitTime = DateTime.Now;
                m_TickCount = Environment.TickCount;
                return true;
            }
        }
        /// <summary>
        /// Returns the shared array, not a copy, or null before the background load has finished.
        /// </summary>
        public byte[] GetClientConfiguration()
        {
            try
            {
                lock (m_Lock)
                {
                    if (ClientConfigurationByteArray != null)
                    {
                        return ClientConfigurationByteArray;
                    }
                }
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
            return null;
        }
        /// <summary>
        /// Polled state machine. It refreshes driver data, handles lost and regained connections
        /// once per change, and advances timed states. Each step waits WaitBeforeContinue ms from
        /// m_TickCount, which every status change re-stamps.
        /// </summary>
        public VirInstStatus GetStatus()
        {

            lock (m_Lock)
            {
                try
                {
                    {
                        // Must run first: it refreshes the driver status and the per-sample
                        // dictionaries that the branches below read.
                        GetPalPlusDriverData();
                        // m_remoteService is null before Startup and after Shutdown; no cleanup is
                        // attempted in that case.
                        if (m_remoteService == null)
                        {
                            m_TriPlusIIVirInstData.eStatus = VirInstStatus.Error;
                        }
                        else if (!IsConnected)
                        {
                            // IsNotAliveStatus makes the cleanup run once per transition rather
                            // than on every poll.
                            if (!IsNotAliveStatus)
                            {
                                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:GetStatus - Instrument is not alive");
                                IsNotAliveStatus = true;
                                // StopRun releases the sequence lock only while alive, so here it
                                // mainly resets run data and sets ReadyToDownload, which the Error
                                // assignment below then overrides.
                                StopRun();
                                SetStatusMonitorConnected(false);
                                SetVirtualTerminalConnected(false);
                            }
                            m_TriPlusIIVirInstData.eStatus = VirInstStatus.Error;
                        }
                        else if (m_PalPlusDriverData.Status == PalPlusDriverState.Disconnected)
                        {
                            if (!IsNotAliveStatus)
                            {
                                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:GetStatus - Instrument is not alive");
                                IsNotAliveStatus = true;
                                StopRun();
                                SetStatusMonitorConnected(false);
                                SetVirtualTerminalConnected(false);
                            }
                            m_TriPlusIIVirInstData.eStatus = VirInstStatus.Error;
                        }
                        else
                        {
                            // On the first poll after the connection returns, leftover run state
                            // and the sequence lock are cleared, and the monitor and terminal
                            // flags reset.
                            if (IsNotAliveStatus)
                            {
                                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:GetStatus - Instrument is alive");
                                // StopRun sets ReadyToDownload, so on this first live poll the
                                // Ready promotion below does not apply and the state lands in
                                // ReadyToDownload directly.
                                StopRun();
                                SetStatusMonitorConnected(false);
                                // Clearing the virtual-terminal flag also calls UnlockMaintenance,
                                // so a maintenance lock left from before the outage is released
                                // here.
                                SetVirtualTerminalConnected(false);
                                IsNotAliveStatus = false;
                            }

                            // Initialize sets Ready. The first poll that sees the driver Idle or
                            // GoingInactive promotes it to ReadyToDownload.
                            if (m_TriPlusIIVirInstData.eStatus == VirInstStatus.Ready)
                            {
                                if (m_PalPlusDriverData.Status == PalPlusDriverState.Idle || m_PalPlusDriverData.Status == PalPlusDriverState.GoingInactive)
                                {
                                    LogUtility.LogMessage(String.Format("TriPlusIIInstrumentManager.GetStatus(): change state from {0} to VirInstStatus.ReadyToDownload", m_TriPlusIIVirInstData.eStatus));
                                    m_TriPlusIIVirInstData.eStatus = VirInstStatus.ReadyToDownload;
                                    m_waitTime = DateTime.Now;
                                    m_TickCount = Environment.TickCount;
                                }
                            }
                            else
                            {
                                // Batch and offline runs skip these timed steps. RunFinish or
                                // StopRun return them to ReadyToDownload.
                                if (m_TriPlusIIVirInstData.SampleInfo.IsNotInSequenceRun)
                                {
                                }
                                else if (m_TriPlusIIVirInstData.eStatus == VirInstStatus.ReadyToDownload)
                                {
                                    // Polling never moves ReadyToDownload or ReadyForRun forward;
                                    // only callers such as SetVirInstStatus and StartSequence do.
                                    if (IsTimeElapse(m_TickCount, InstEnvironment.Instance.WaitBeforeContinue))
                                    {
                                    }
                                }
                                else if (m_TriPlusIIVirInstData.eStatus == VirInstStatus.WaitToStart)
                                {
                                    // With WaitBeforeContinue at 2000, WaitToStart to
                                    // PreparingForRun to ReadyForRun takes at least 4 s, and
                                    // longer when polls are spaced out.
                                    if (IsTimeElapse(m_TickCount, InstEnvironment.Instance.WaitBeforeContinue))
                                    {
                                        LogUtility.LogMessage(String.Format("TriPlusIIInstrumentManager.GetStatus() IsTimeElapse(...)=true, change state from {0} to VirInstStatus.PreparingForRun", m_TriPlusIIVirInstData.eStatus));
                                        m_TriPlusIIVirInstData.eStatus = VirInstStatus.PreparingForRun;
                                        m_waitTime = DateTime.Now;
                                        m_TickCount = Environment.TickCount;
                                    }
                                }
                                else if (m_TriPlusIIVirInstData.eStatus == VirInstStatus.PreparingForRun)
                                {
                                    if (IsTimeElapse(m_TickCount, InstEnvironment.Instance.WaitBeforeContinue))
                                    {
                                        LogUtility.LogMessage(String.Format("TriPlusIIInstrumentManager.GetStatus() IsTimeElapse(...)=true, change state from {0} to VirInstStatus.ReadyForRun", m_TriPlusIIVirInstData.eStatus));
                                        m_TriPlusIIVirInstData.eStatus = VirInstStatus.ReadyForRun;
                                        m_waitTime = DateTime.Now;
                                        m_TickCount = Environment.TickCount;
                                    }
                                }
                                else if (m_TriPlusIIVirInstData.eStatus == VirInstStatus.ReadyForRun)
                                {
                                    if (IsTimeElapse(m_TickCount, InstEnvironment.Instance.WaitBeforeContinue))
                                    {
                                    }
                                }
                                else if (m_TriPlusIIVirInstData.eStatus == VirInstStatus.RunningCycle_Do_Not_Close_Request)
                                {
                                    if (IsTimeElapse(m_TickCount, InstEnvironment.Instance.WaitBeforeContinue))
                                    {
                                        // Computed over every tracked sample before the finished
                                        // one is removed.
                                        bool bHasError = CheckSamplesError(m_PalPlusDriverData.SampleInfos, m_PalPlusDriverData.SampleDefs);

                                        // Only the first queued sample is watched. A missing ID
                                        // throws, and the catch below then forces ReadyToDownload.
                                        SampleInfoValue sampleInfo = m_PalPlusDriverData.SampleInfos[m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[0].SampleID];
                                        if (sampleInfo != null)
                                        {
                                            if (sampleInfo.HasCompleted == true)
                                            {
                                                m_PalPlusDriverData.SampleInfos.Remove(m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[0].SampleID);
                                                m_PalPlusDriverData.SampleDefs.Remove(m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[0].SampleID);
                                                // RemoveAt(0) shifts the next queued sample to the
                                                // front, which is the entry the next StartSequence
                                                // call starts tracking.
                                                m_TriPlusIIVirInstData.SampleInfo.SampleDef.RemoveAt(0);

                                                //Can download
                                                if (m_TriPlusIIVirInstData.SampleInfo.SampleDef.Count == 0)
                                                {
                                                    // Only when the last sample is gone is the sequence
                                                    // lock released and all run data reset.
                                                    UnlockOperation();
                                                    ResetData();
                                                }

                                                // These flags are written after ResetData, so they
                                                // survive the reset that happens when the last
                                                // sample finishes.
                                                if (bHasError)
                                                {
                                                    m_TriPlusIIVirInstData.SampleInfo.IsHasErrorInSequenceRun = true;
                                                }

                                                m_TriPlusIIVirInstData.SampleInfo.IsPreviousSampleDone = true;

                                                LogUtility.LogMessage(String.Format("TriPlusIIInstrumentManager.GetStatus() IsTimeElapse(...)=true, change state from {0} to VirInstStatus.ReadyToDownload (1)", m_TriPlusIIVirInstData.eStatus));
                                                m_TriPlusIIVirInstData.eStatus = VirInstStatus.ReadyToDownload;
                                                m_waitTime = DateTime.Now;
                                                m_TickCount = Environment.TickCount;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Any other state outside a batch or offline run, for example
                                    // PostRun, returns to ReadyToDownload after the wait once the
                                    // driver is Idle or GoingInactive.
                                    if (IsTimeElapse(m_TickCount, InstEnvironment.Instance.WaitBeforeContinue))
                                    {
                                        if (m_PalPlusDriverData.Status == PalPlusDriverState.Idle || m_PalPlusDriverData.Status == PalPlusDriverState.GoingInactive)
                                        {
                                            LogUtility.LogMessage(String.Format("TriPlusIIInstrumentManager.GetStatus() IsTimeElapse(...)=true, change state from {0} to VirInstStatus.ReadyToDownload (2)", m_TriPlusIIVirInstData.eStatus));
                                            m_TriPlusIIVirInstData.eStatus = VirInstStatus.ReadyToDownload;
                                            m_waitTime = DateTime.Now;
                                            m_TickCount = Environment.TickCount;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                    // Any failure while polling drops the state to ReadyToDownload instead of
                    // leaving it mid-run.
                    m_TriPlusIIVirInstData.eStatus = VirInstStatus.ReadyToDownload;
                }

                // Returned while m_Lock is still held, so the value matches the state computed in
                // this poll.
                return m_TriPlusIIVirInstData.eStatus;
            }
        }
        /// <summary>
        /// Maps the internal state to VirInstStatus2. Any exception, including an index past the
        /// end of the list, yields SampleRunDone.
        /// </summary>
        public VirInstStatus2 GetStatus2()
        {
            VirInstStatus2 virInstStatus2 = VirInstStatus2.SampleRunDone;
            try
            {
                lock (m_Lock)
                {
                    if (m_TriPlusIIVirInstData.eStatus == VirInstStatus.Error)
                    {
                        virInstStatus2 = VirInstStatus2.SampleRunDone;
                    }
                    else if (m_TriPlusIIVirInstData.eStatus == VirInstStatus.Ready)
                    {
                        virInstStatus2 = VirInstStatus2.Active;
                    }
                    else if (m_TriPlusIIVirInstData.eStatus == VirInstStatus.ReadyToDownload)
                    {
                        virInstStatus2 = VirInstStatus2.DownloadDone;
                    }
                    else if (m_TriPlusIIVirInstData.eStatus == VirInstStatus.RunningCycle_Do_Not_Close_Request)
                    {
                        // The sample is picked by the running index into SampleDef, and its state
                        // comes from the refreshed SampleInfos; a null entry means no job update
                        // yet.
                        SampleValue sampleValue = m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[m_TriPlusIIVirInstData.SampleInfo.CurrentSampleIndexInChromcardSequence];
                        SampleInfoValue sampleInfo = m_PalPlusDriverData.SampleInfos[sampleValue.SampleID];
                        if (sampleInfo != null && sampleInfo.HasCompleted == true)
                        {
                            virInstStatus2 = VirInstStatus2.DownloadDone;
                            // The index moves by one each time a completed sample is reported, so
                            // each completion is reported as DownloadDone once.
                            m_TriPlusIIVirInstData.SampleInfo.CurrentSampleIndexInChromcardSequence++;
                            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:GetStatus2"
                                + " - SampleID = " + sampleValue.SampleID.ToString()
                                + " Status = " + virInstStatus2.ToString());
                        }
                        else
                        {
                            // Either no update has arrived for this sample or the job is still
                            // running.
                            virInstStatus2 = VirInstStatus2.RunningWaitHasEnded;
                        }
                    }
                    else
                    {
                        // States such as WaitToStart, PreparingForRun, ReadyForRun, PostRun and
                        // OfflineCommand all map to SampleRunDone.
                        virInstStatus2 = VirInstStatus2.SampleRunDone;
                    }
                }
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
            return virInstStatus2;
        }
        public IEnumerable<ISamplePosition> GetVialRange()
        {
            // Starts as an empty list, so a failed query returns empty rather than null, unlike
            // GetTrayContainerNames.
            IEnumerable<ISamplePosition> result = new List<ISamplePosition>();
            try
            {
                lock (m_Lock)
                {
                    result = m_ConfigurationService.GetVialRange();
                }
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
            return result;
        }
        /// <summary>
        /// min is always 1. max is the number of vial positions, falling back to 2304 when offline
        /// or when no positions are found.
        /// </summary>
        public void GetMinMaxVial(ref int min, ref int max)
        {
            try
            {
                min = 1;
                max = 2304;
                // IsAlive runs only when IsConnected is true, and it refreshes the cached driver
                // status as a side effect.
                if (!IsConnected || !IsAlive)
                    return;
                IEnumerable<ISamplePosition> strVials = GetVialRange();
                // The count walks the whole range. The vial numbers used elsewhere in this class
                // are 1 to this count, in this order.
                max = strVials.Count();
                if (max == 0)
                    max = 2304;
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
        }

        /// <summary>
        /// Null, not an empty list, on failure.
        /// </summary>
        public IEnumerable<string> GetTrayContainerNames()
        {
            lock (m_Lock)
            {
                IEnumerable<string> trayContainerNames = null;
                try
                {
                    trayContainerNames = m_ConfigurationService.GetTrayContainerNames().ToList();
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
                return trayContainerNames;
            }
        }

        public IEnumerable<ITray> GetTraysForContainerName(string trayContainerName)
        {
            lock (m_Lock)
            {
                IEnumerable<ITray> trays = null;
                try
                {
                    trays = m_ConfigurationService.GetTraysForContainerName(trayContainerName).ToList();
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
                return trays;
            }
        }

        /// <summary>
        /// Null means either no agitator or a failed query; First throws on an empty result and
        /// that is caught here.
        /// </summary>
        public IModule GetAgitatorModule()
        {
            lock (m_Lock)
            {
                IModule module = null;
                try
                {
                    module = m_ConfigurationService.QueryModules("AgitatorDescription").First();
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
                return module;
            }
        }

        #region Configuration

        public void SetConfigurationPackets(UserControlDataPacket userControlDataPacket)
        {
            lock (m_Lock)
            {
                // There is no try here, so an exception from the save reaches the caller.
                m_ConfigurationService.UserControls.SaveUserControlData(userControlDataPacket);
            }
        }

        /// <summary>
        /// The packet is saved first, so the returned editor configuration reflects it.
        /// </summary>
        public UserControlDataPacket RefreshMethodEditorConfiguration(string methodName, UserControlDataPacket userControlDataPacket)
        {
            lock (m_Lock)
            {
                m_ConfigurationService.UserControls.SaveUserControlData(userControlDataPacket);

                UserControlDataPacket pack = null;
                pack = m_ConfigurationService.UserControls.GetMethodEditorConfigurationPacket(methodName);
                return pack;
            }
        }

        /// <summary>
        /// ExportClientConfiguration during offline.
        /// </summary>
        public ExchangeDataPackage GetOfflineClientConfiguration()
        {
            lock (m_Lock)
            {
                // Read straight from the configuration service under m_Lock, without waiting for
                // the background load that GetClientConfiguration depends on.
                return this.m_ConfigurationService.UserControls.GetClientConfiguration();
            }
        }

        public ExchangeDataPackage GetExportedMethods()
        {
            lock (m_Lock)
            {
                // Packs the driver's loaded methods; there is no try, so a failure reaches the
                // caller.
                return m_driverService.ExportMethods();
            }
        }
        /// <summary>
        /// Script text for a name that is already loaded replaces the loaded copy. With empty text,
        /// an already loaded method is kept and "" is returned. With empty text and no loaded
        /// method, an error text is returned.
        /// </summary>
        public string AddMethodScript(string scriptName, string methodScript)
        {
            lock (m_Lock)
            {
                string strErr = String.Empty;
                // Removing first lets the load below run, because it only loads names that are
                // absent; that is how new text replaces a loaded script.
                if ((!String.IsNullOrEmpty(scriptName))
                    && !(String.IsNullOrEmpty(methodScript))
                    && IsContainScript(scriptName))
                {
                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:RemoveMethod - ScriptName = " + scriptName);
                    m_driverService.RemoveMethod(scriptName);
                }

                if (!IsContainScript(scriptName))
                {
                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:AddMethodScript - ScriptName = " + scriptName);
                    if (String.IsNullOrEmpty(methodScript))
                    {
                        strErr = "The method is not supported yet: ScriptName = " + scriptName;
                        return strErr;
                    }
                    // The text is passed to the driver as a stream and registered under
                    // scriptName.
                    m_driverService.LoadMethodOrScript(methodScript.ToTextStream(), scriptName);
                }
                return strErr;
            }
        }

        /// <summary>
        /// Neither m_Lock nor a try is used here, so parse errors and import failures reach the
        /// caller. The before and after counts are only logged.
        /// </summary>
        public void ImportMethods(string exportedMethods)
        {
            //debug info
            List<string> countBefore = m_driverService.GetMethodNames().ToList();

            // The exported text must be XML that the package parser accepts; it is parsed into a
            // document before the package is built.
            XmlDocument xml = global::TriPlusII.Common.Utilities.XmlUtility.String2XmlDocument(exportedMethods);
            ExchangeDataPackage exDataPackage = ExchangeDataPackage.FromXml(xml);

            m_driverService.ImportMethods(exDataPackage);

            //debug info
            List<string> countAfter = m_driverService.GetMethodNames().ToList();

            LogUtility.LogMessage(string.Format("InstID: TriPlusIIInstrumentManager::ImportMethods(), Method-Count before: {0}, Method-Count after: {1}", countBefore.Count, countAfter.Count));
        }

        /// <summary>
        /// Returns "" when valid. Otherwise it returns the load error or the first validation
        /// message only.
        /// </summary>
        public string ValidateMethod(string scriptName, IDictionary<string, DataValue> methodParameters, string methodScript)
        {
            string strErrMsg = String.Empty;
            lock (m_Lock)
            {
                // Loads or reloads the script first; a load error text is returned as is, and
                // validation does not run.
                strErrMsg = AddMethodScript(scriptName, methodScript);
                if (!String.IsNullOrEmpty(strErrMsg))
                    return strErrMsg;
                if (IsContainScript(scriptName))
                {
                    IDictionary<string, DataValue> processMethodParameters = methodParameters;
                    if (String.IsNullOrEmpty(strErrMsg))
                    {
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:ValidateMethod - Begin m_driverService.ValidateMethodParameters");
                        ParameterCollection paraCol = GetParameterCollection(processMethodParameters);

                        //fix if message "Not supported: name = volume"
                        ParameterCollection methodParameterNames = m_driverService.GetMethodParameters(scriptName);
                        // Names are copied first, so parameters can be removed while looping.
                        List<string> paraColParameterNames = paraCol.ParameterNames.ToList();
                        foreach (var name in paraColParameterNames)
                        {
                            if (!methodParameterNames.HasParameter(name))
                            {
                                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:ValidateMethod, removed parameter " + name + ", because it is not in " + scriptName);
                                paraCol.RemoveParameter(name);
                            }
                        }


                        // Only parameters the method declares reach validation; for example a
                        // volume entry the method does not have is removed instead of reported.
                        var messages = m_driverService.ValidateMethodParameters(scriptName, paraCol);

                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:ValidateMethod - End m_driverService.ValidateMethodParameters");

                        foreach (IValidationMessage it in messages.ToList())
                        {
                            LogUtility.LogMessage(it.Message);
                            LogUtility.LogMessage(it.Topic);
                            LogUtility.LogMessage(it.Severity.ToString());
                        }

                        // Every message is logged, but only the first decides the returned text,
                        // whatever its severity.
                        if (messages.Count() > 0)
                        {
                            IValidationMessage validateMessage = messages.First();
                            if (validateMessage != null)
                            {
                                string msg = "";
                                // The topic is looked up with a "_" prefix, ignoring case. While
                                // m_ResourceSet is null, or no entry exists, the raw topic is
                                // used.
                                if (m_ResourceSet != null)
                                    msg = m_ResourceSet.GetString("_" + validateMessage.Topic, true);
                                if (string.IsNullOrEmpty(msg))
                                    msg = validateMessage.Topic;
                                // The final text is built from the localized topic, or from the
                                // raw topic when no localized entry exists.
                                strErrMsg = validateMessage.GetMessage(msg);
                            }
                        }
                    }
                }
            }
            return strErrMsg;
        }

        private void AdditonalLogging(string scriptName, IDictionary<string, DataValue> methodParameters, string methodScript, IDictionary<string, DataValue> processMethodParameters, ParameterCollection parameterCollection, IEnumerable<IValidationMessage> messages)
        {
            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:AdditonalLogging - Begin");
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine();
                sb.AppendLine("scriptName: " + scriptName);
                sb.AppendLine("methodScript: " + methodScript);
                sb.AppendLine("methodParameters:");
                foreach (var it in methodParameters)
                {
                    sb.AppendLine(String.Format(" Key: {0}, Value: {1}", it.Key, it.Value.Value));
                }
                sb.AppendLine("processMethodParameters:");
                foreach (var it in processMethodParameters)
                {
                    sb.AppendLine(String.Format(" Key: {0}, Value: {1}", it.Key, it.Value.Value));
                }
                sb.AppendLine("parameterCollection:");
                foreach (var parameterName in parameterCollection.ParameterNames)
                {
                    var value = parameterCollection.GetValue(parameterName);
                    sb.AppendLine(String.Format("parameterName: {0}, Value: {1}", parameterName, value));
                }
                sb.AppendLine("messages:");
                foreach (IValidationMessage it in messages)
                {
                    sb.AppendLine(" " + it.Message);
                }

                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + sb.ToString());
            }
            catch (Exception err)
            {
                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + err);
            }
            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:AdditonalLogging - End");
        }

        /// <summary>
        /// Rules: reference-type values become Uris, and null or empty gives a null Uri. Doubles
        /// keep their unit, floats are widened to double with their unit, and anything else is
        /// passed as is. A value that fails to convert is logged and left out; the rest are kept. A
        /// null input gives an empty collection.
        /// </summary>
        public ParameterCollection GetParameterCollection(IDictionary<string, DataValue> methodParameters)
        {
            ParameterCollection paraCol = new ParameterCollection();
            if (methodParameters != null)
            {
                foreach (string k in methodParameters.Keys)
                {
                    try
                    {
                        // A null value is only logged here; it still goes through the branches
                        // below.
                        if (methodParameters[k].Value == null)
                        {
                            LogUtility.LogMessage("*** Check value " + k + " = null");
                        }
                        if (methodParameters[k].IsReferenceType)
                        {
                            // new Uri throws UriFormatException for text that is not an absolute
                            // URI; that parameter is then left out by the catch.
                            if (methodParameters[k].Value == null || String.IsNullOrEmpty(methodParameters[k].Value.ToString()))
                                paraCol.SetValue(k, (Uri)null);
                            else
                                paraCol.SetValue(k, new Uri(methodParameters[k].Value.ToString()));
                        }
                        else if (methodParameters[k].Value is Double)
                        {
                            // The unit is taken from the DataValue, so the driver converts the
                            // number from that unit.
                            paraCol.SetValue(k, (Double)methodParameters[k].Value, methodParameters[k].Unit);
                        }
                        else if (methodParameters[k].Value is Single)
                        {
                            paraCol.SetValue(k, (Double)(Single)methodParameters[k].Value, methodParameters[k].Unit);
                        }
                        else
                        {
                            paraCol.SetValue(k, methodParameters[k].Value);

                        }
                    }
                    catch (Exception err)
                    {
                        LogUtility.LogMessage("*** Parameter " + k + " = " + (methodParameters[k].Value == null ? "null" : methodParameters[k].Value.ToString()));
                        LogUtility.LogError(err);
                    }
                }
            }
            return paraCol;
        }
        /// <summary>
        /// Only a successful load is remembered for StartRunWithVials. Null parameters leave the
        /// driver's current values but still replace m_LastMethodParameters.
        /// </summary>
        public bool DownloadMethod(string scriptName, IDictionary<string, DataValue> methodParameters, string methodScript)
        {
            lock (m_Lock)
            {
                string strErrMsg = AddMethodScript(scriptName, methodScript);
                if (!String.IsNullOrEmpty(strErrMsg))
                    return false;
                if (methodParameters != null)
                {
                    // Pushes the parameters only when the script is loaded, after stripping the
                    // keys that become per-vial sample parameters.
                    SetMethodParameters(scriptName, methodParameters);
                }
                m_LastDownloadMethod = scriptName;
                m_LastMethodParameters = methodParameters;
            }
            return true;
        }
        public bool IsContainScript(string scriptName)
        {
            // Queries the driver's loaded method names on every call, without m_Lock; an exact,
            // case-sensitive name match is needed.
            IEnumerable<string> allMethod = m_driverService.GetMethodNames();
            if (allMethod.Contains(scriptName))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Restarts the wait timer that GetStatus measures from.
        /// </summary>
        public void SetVirInstStatus(VirInstStatus status)
        {
            lock (m_Lock)
            {
                m_TriPlusIIVirInstData.eStatus = status;
                m_waitTime = DateTime.Now;
                m_TickCount = Environment.TickCount;
            }
        }

        public void AddSampleToSequence(int sampleRow, string vial, string scriptName, bool isHasSampleIndexParameter, IDictionary<string, DataValue> methodParameters)
        {
            lock (m_Lock)
            {
                // The vial is passed as both vial and display name. The entry counts as a sample,
                // does not monitor a result and has no sample parameters of its own.
                m_TriPlusIIVirInstData.SampleInfo.SampleDef.Add(sampleRow, vial, scriptName, vial, methodParameters, true, isHasSampleIndexParameter, false);
            }
        }

        /// <summary>
        /// Always targets CmdReadBarcode, with empty sample parameters. The tool is taken in order
        /// syringe, spmeTool, spmeArrowTool, itexTool, tool. If none is present, no tool is set.
        /// </summary>
        public void GetBarcodeInformation(IDictionary<string, DataValue> sourceMethodParameters,
            ref string methodName, ref IDictionary<string, DataValue> methodParameters, ref IDictionary<string, DataValue> sampleParameters, ref string methodScript)
        {
            lock (m_Lock)
            {
                methodName = "CmdReadBarcode";
                methodScript = "";
                methodParameters = new Dictionary<string, DataValue>();
                sampleParameters = new Dictionary<string, DataValue>();
                // sourceMethodParameters must be non-null; only the first tool key found in this
                // order is copied, under the name "tool".
                if (sourceMethodParameters.ContainsKey("syringe"))
                {
                    methodParameters.Add("tool", sourceMethodParameters["syringe"]);
                }
                else if (sourceMethodParameters.ContainsKey("spmeTool"))
                {
                    methodParameters.Add("tool", sourceMethodParameters["spmeTool"]);
                }
                else if (sourceMethodParameters.ContainsKey("spmeArrowTool"))
                {
                    methodParameters.Add("tool", sourceMethodParameters["spmeArrowTool"]);
                }
                else if (sourceMethodParameters.ContainsKey("itexTool"))
                {
                    methodParameters.Add("tool", sourceMethodParameters["itexTool"]);
                }
                else if (sourceMethodParameters.ContainsKey("tool"))
                {
                    methodParameters.Add("tool", sourceMethodParameters["tool"]);
                }
            }
        }

        /// <summary>
        /// Each distinct script gets its parameters once, from its first sample. Later samples
        /// using the same script do not change them. The Barcode* fields end up built from the last
        /// distinct script.
        /// </summary>
        public void DownloadSequence()
        {
            lock (m_Lock)
            {
                var list = new List<string>();
                {
                    if (m_TriPlusIIVirInstData.SampleInfo.SampleDef.Count > 0)
                    {
                        for (int i = 0; i < m_TriPlusIIVirInstData.SampleInfo.SampleDef.Count; i++)
                        {
                            if (!list.Contains(m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].ScriptName))
                            {
                                // Parameters go first to each distinct script, then to the barcode
                                // script built from that sample's parameters.
                                SetMethodParameters(
                                    m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].ScriptName,
                                    m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].MethodParameters);
                                list.Add(m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].ScriptName);
                                GetBarcodeInformation(
                                    m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].MethodParameters,
                                    ref m_TriPlusIIVirInstData.SampleInfo.BarcodeScriptName,
                                    ref m_TriPlusIIVirInstData.SampleInfo.BarcodeMethodParameters,
                                    ref m_TriPlusIIVirInstData.SampleInfo.BarcodeSampleParameters,
                                    ref m_TriPlusIIVirInstData.SampleInfo.BarcodeMethodScript);
                                // Skipped by SetMethodParameters when CmdReadBarcode is not loaded
                                // on the driver.
                                SetMethodParameters(m_TriPlusIIVirInstData.SampleInfo.BarcodeScriptName,
                                    m_TriPlusIIVirInstData.SampleInfo.BarcodeMethodParameters);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Starts queueing on the first call of a sequence and afterwards only tracks the next
        /// sample. With isCheckRowNumber the caller's row must match the first queued row; an empty
        /// SampleDef throws here and the method returns false.
        /// </summary>
        public bool StartSequence(int sampleRow, int barcodeIndex, bool isCheckRowNumber, ref bool lockError)
        {
            lockError = false;
            lock (m_Lock)
            {
                try
                {
                    // SampleValueList[0] is read only when isCheckRowNumber is set, thanks to
                    // short-circuit evaluation.
                    if (isCheckRowNumber
                        && sampleRow != m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[0].SequenceRow)
                    {
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + String.Format(" Workflow Error: SampleRow = {0} and FirstSequenceRow = {1}", sampleRow, m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[0].SequenceRow));
                        return false;
                    }
                    // Only the first call of a sequence takes the lock and queues the whole
                    // SampleDef. Later calls just track SampleValueList[0].
                    if (m_TriPlusIIVirInstData.SampleInfo.SampleDef.Count > 0
                        && m_TriPlusIIVirInstData.SampleInfo.IsRunningXcaliburSequence == false)
                    {
                        // IsExclusive here is whatever an earlier call left in SampleInfo; this
                        // method does not compute it.
                        if (LockOperation(m_TriPlusIIVirInstData.SampleInfo.IsExclusive))
                        {
                            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:StartSequence - Queue samples: ");

                            // Barcode entries are inserted before StartRun, so they are queued
                            // together with the samples in one driver run.
                            if (IsBarcodeAvailable())
                            {
                                this.m_TriPlusIIVirInstData.SampleInfo.SampleResultData.Clear();
                                // For multiple headspace extraction, barcode reads start at the
                                // first entry rather than at barcodeIndex.
                                if (m_TriPlusIIVirInstData.SampleInfo.IsMHEMethod)
                                    SetupBarcodeSamples(0);
                                else
                                    SetupBarcodeSamples(barcodeIndex);
                            }

                            // StartRun replaces the SampleDef keys with the driver's job IDs,
                            // which the dictionaries below are keyed by.
                            StartRun();

                            m_TriPlusIIVirInstData.SampleInfo.IsRunningXcaliburSequence = true;
                            m_TriPlusIIVirInstData.SampleInfo.LastRunError = "";
                            m_TriPlusIIVirInstData.SampleInfo.IsRunOfflineForXcaliburSequence = false;
                            m_TriPlusIIVirInstData.SampleInfo.IsHasErrorInSequenceRun = false;
                            // Same order as in the batch path: result slots first, then barcode
                            // entries move to the command dictionaries.
                            MonitorSampleResultData();
                            MonitorCommandStatus();
                        }
                        else
                        {
                            lockError = true;
                            return false;
                        }
                    }

                    // IDictionary.Add throws if this sample ID is already tracked. That is caught
                    // and returns false.
                    m_PalPlusDriverData.SampleInfos.Add(m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[0].SampleID, null);
                    m_PalPlusDriverData.SampleDefs.Add(m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[0].SampleID, m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[0]);
                    m_TriPlusIIVirInstData.SampleInfo.IsPreviousSampleInjected = false;
                    m_TriPlusIIVirInstData.SampleInfo.IsPreviousSampleDone = false;
                    m_TriPlusIIVirInstData.SampleInfo.ErrorMessage = "";
                    // Every successful call moves to the running state and restarts the timer, so
                    // GetStatus waits WaitBeforeContinue ms before it checks completion.
                    m_TriPlusIIVirInstData.eStatus = VirInstStatus.RunningCycle_Do_Not_Close_Request;
                    m_waitTime = DateTime.Now;
                    m_TickCount = Environment.TickCount;
                    return true;
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                    return false;
                }
            }
        }

        /// <summary>
        /// Preconditions: state ReadyToDownload, a method stored by DownloadMethod, and a non-empty
        /// 1-based vial range. Any failure after the lock is taken aborts through StopRun.
        /// </summary>
        public bool StartRunWithVials(int firstVial, int lastVial, int repetition)
        {
            lock (m_Lock)
            {
                try
                {
                    // The empty if acts as a guard: any state other than ReadyToDownload refuses
                    // the run.
                    if (m_TriPlusIIVirInstData.eStatus == VirInstStatus.ReadyToDownload)
                    {
                    }
                    else
                    {
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:StartRunWithVials - In the process of running samples");
                        return false;
                    }

                    if (String.IsNullOrEmpty(this.m_LastDownloadMethod))
                    {
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:StartRunWithVials - No recent downloaded method!");
                        return false;
                    }
                    // Snapshots the vial order once, so the firstVial and lastVial numbers are
                    // resolved against a single listing.
                    CacheVialStrings();
                    List<string> sl = new List<string>();
                    // With the cached listing passed in, GetVialStrings does not query again. An
                    // out-of-range pair leaves sl empty and the run is refused below.
                    GetVialStrings(firstVial, lastVial, ref sl, m_strVials);
                    if (sl.Count <= 0)
                    {
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:StartRunWithVials - No vials!");
                        return false;
                    }
                    string[] vialStrList = sl.ToArray();

                    // The method's Overlappable flag is what gets stored as IsExclusive.
                    Boolean lockIsExclusive = IsOverlappedMethod(this.m_LastDownloadMethod);
                    m_TriPlusIIVirInstData.SampleInfo.IsExclusive = lockIsExclusive;
                    // The empty script argument is not used; only the loaded definition decides.
                    bool isHasSampleIndexParameter = IsHasSampleIndexParameter(this.m_LastDownloadMethod, "");

                    if (LockOperation(m_TriPlusIIVirInstData.SampleInfo.IsExclusive))
                    {
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:StartRunWithVials - Queue samples: ");
                        ParameterCollection paraCol = null;

                        m_TriPlusIIVirInstData.SampleInfo.IsMHEMethod = IsMHEMethod(this.m_LastDownloadMethod);
                        if (m_TriPlusIIVirInstData.SampleInfo.IsMHEMethod)
                            m_TriPlusIIVirInstData.SampleInfo.Repetition = repetition;
                        else
                            m_TriPlusIIVirInstData.SampleInfo.Repetition = 1;

                        LogUtility.LogMessage(string.Format("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:StartRunWithVials - IsMHEMethod = {0}, Repetition = {1}", m_TriPlusIIVirInstData.SampleInfo.IsMHEMethod, m_TriPlusIIVirInstData.SampleInfo.Repetition));

                        // Keys step by the repetition argument even when Repetition was forced to
                        // 1. For example, 3 vials with repetition 2 give keys 0, 2, 4, which
                        // leaves room for rows 0-1, 2-3 and 4-5 when StartRun expands repetitions.
                        int vialInexOrId = 0;
                        for (int i = 0; i < vialStrList.GetLength(0); i++)
                        {
                            // i is the vial's index in the batch, used for progressive times and
                            // for the second-sample position.
                            paraCol = GetSampleParameterCollection(this.m_LastDownloadMethod, m_LastMethodParameters, i, vialStrList[i]);

                            //use vialInexOrId as key (instead of i) to be sure
                            //that the sample will be always inserted behind this key.
                            m_TriPlusIIVirInstData.SampleInfo.SampleDef.Add(vialInexOrId, vialStrList[i], this.m_LastDownloadMethod, vialStrList[i], m_LastMethodParameters, paraCol, true, isHasSampleIndexParameter, false);
                            vialInexOrId += repetition;
                        }


                        // Only when barcode reading is both enabled and a reader exists. The
                        // Barcode* fields are filled by ref, and the read parameters are sent
                        // before the reads are inserted.
                        if (IsBarcodeAvailable())
                        {
                            GetBarcodeInformation(this.m_LastMethodParameters,
                                ref m_TriPlusIIVirInstData.SampleInfo.BarcodeScriptName,
                                ref m_TriPlusIIVirInstData.SampleInfo.BarcodeMethodParameters,
                                ref m_TriPlusIIVirInstData.SampleInfo.BarcodeSampleParameters,
                                ref m_TriPlusIIVirInstData.SampleInfo.BarcodeMethodScript);

                            SetMethodParameters(m_TriPlusIIVirInstData.SampleInfo.BarcodeScriptName, m_TriPlusIIVirInstData.SampleInfo.BarcodeMethodParameters);
                            m_TriPlusIIVirInstData.SampleInfo.SampleResultData.Clear();

                            // Reads start at index 0, so every vial in the batch gets one.
                            SetupBarcodeSamples(0);
                        }

                        // StartRun expands repetitions and replaces each SampleDef key with its
                        // driver job ID.
                        StartRun();

                        // Marks a batch run: GetStatus skips its timed steps, and RunFinish checks
                        // completion of every tracked job.
                        m_TriPlusIIVirInstData.SampleInfo.IsNotInSequenceRun = true;
                        m_TriPlusIIVirInstData.SampleInfo.IsRunOfflineForXcaliburSequence = false;
                        m_TriPlusIIVirInstData.SampleInfo.IsHasErrorInSequenceRun = false;
                        m_TriPlusIIVirInstData.SampleInfo.LastRunError = "";
                        m_TriPlusIIVirInstData.SampleInfo.IsRunningBatch = true;
                        m_TriPlusIIVirInstData.SampleInfo.CurrentSampleIndexInChromcardSequence = 0;
                        m_TriPlusIIVirInstData.eStatus = VirInstStatus.RunningCycle_Do_Not_Close_Request;
                        // Order matters: result slots are registered before MonitorCommandStatus
                        // removes the barcode entries from SampleDef.
                        MonitorSampleResultData();
                        MonitorCommandStatus();

                        // By now SampleDef holds only sample entries, so only injections are
                        // tracked here. Commands are tracked in the command dictionaries.
                        for (int i = m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList.Count - 1; i >= 0; i--)
                        {
                            m_PalPlusDriverData.SampleInfos.Add(m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].SampleID, null);
                            m_PalPlusDriverData.SampleDefs.Add(m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].SampleID, m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i]);
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                    // StopRun aborts whatever was queued, releases the sequence lock and clears
                    // SampleDef, so a partly queued batch does not linger.
                    StopRun();
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Runs a method outside a sequence. Preconditions: state ReadyToDownload and non-empty
        /// methodParameters. With no method parameters nothing is queued. It then only records an
        /// empty result for the first vial when isGetResult is set, and still returns true.
        /// </summary>
        public bool StartOfflineRun(string methodName, IDictionary<string, DataValue> methodParameters, IDictionary<string, DataValue> sampleParameters, string methodScript, string[] vials, bool isGetResult, bool IsExclusiveOverride, int repetition)
        {
            lock (m_Lock)
            {
                try
                {
                    if (m_TriPlusIIVirInstData.eStatus == VirInstStatus.ReadyToDownload)
                    {
                    }
                    else
                    {
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:StartOfflineRun - In the process of running samples");
                        return false;
                    }

                    if (methodParameters != null && methodParameters.Count > 0)
                    {
                        // IsExclusiveOverride forces the exclusive flag regardless of the method's
                        // Overlappable metadata.
                        bool lockIsExclusive = IsExclusiveOverride || IsOverlappedMethod(methodName);
                        m_TriPlusIIVirInstData.SampleInfo.IsExclusive = lockIsExclusive;
                        bool isHasSampleIndexParameter = IsHasSampleIndexParameter(methodName, methodScript);

                        if (LockOperation(m_TriPlusIIVirInstData.SampleInfo.IsExclusive))
                        {
                            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:StartOfflineRun - Queue samples: ");
                            // The return value is not checked. A method that fails to load still
                            // proceeds to queueing.
                            DownloadMethod(methodName, methodParameters, methodScript);

                            ParameterCollection paraCol = null;
                            ParameterCollection paraCol2 = null;
                            // Here vials must be non-null: GetLength throws on null, and the catch
                            // then ends the run.
                            if (vials.GetLength(0) > 0)
                            {
                                m_TriPlusIIVirInstData.SampleInfo.IsMHEMethod = IsMHEMethod(methodName);
                                // Unlike StartRunWithVials, repetition is used as given even for
                                // methods other than multiple headspace extraction.
                                m_TriPlusIIVirInstData.SampleInfo.Repetition = repetition;

                                LogUtility.LogMessage(string.Format("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:StartOfflineRun - IsMHEMethod = {0}, Repetition = {1}", m_TriPlusIIVirInstData.SampleInfo.IsMHEMethod, m_TriPlusIIVirInstData.SampleInfo.Repetition));

                                // Keys are 1 + i*repetition, so 3 vials with repetition 2 give 1,
                                // 3, 5.
                                int vialInexOrId = 1;
                                for (int i = 0; i < vials.GetLength(0); i++)
                                {
                                    // Rebuilt for each vial, so merged per-vial values never leak
                                    // into the next vial's parameters.
                                    paraCol = GetParameterCollection(sampleParameters);
                                    paraCol2 = GetSampleParameterCollection(methodName, methodParameters, i, vials[i]);
                                    // Values derived per vial (progressive times, second sample
                                    // position) overwrite same-named entries from
                                    // sampleParameters.
                                    MergeSampleParameterCollection(ref paraCol, paraCol2);

                                    //use vialInexOrId as key (instead of 0) to be sure
                                    //that the sample will be always inserted behind this key.
                                    //vialInexOrId starts with 1, because 0 is not valid as sampleId.
                                    m_TriPlusIIVirInstData.SampleInfo.SampleDef.Add(vialInexOrId, vials[i], methodName, vials[i], methodParameters, paraCol, false, isHasSampleIndexParameter, isGetResult);
                                    vialInexOrId += repetition;
                                }
                            }
                            else
                            {
                                // With no vials a single entry is queued, with an empty vial and
                                // the method name as its display name.
                                paraCol = GetParameterCollection(sampleParameters);
                                m_TriPlusIIVirInstData.SampleInfo.SampleDef.Add(1, "", methodName, methodName, methodParameters, paraCol, false, isHasSampleIndexParameter, isGetResult);
                            }

                            // Queues all entries and stores the returned job IDs on SampleDef.
                            StartRun();

                            m_TriPlusIIVirInstData.SampleInfo.IsNotInSequenceRun = true;
                            m_TriPlusIIVirInstData.SampleInfo.LastRunError = "";
                            m_TriPlusIIVirInstData.SampleInfo.IsRunOfflineForXcaliburSequence = false;
                            m_TriPlusIIVirInstData.SampleInfo.IsHasErrorInSequenceRun = false;
                            // IsOfflineCommand makes CheckSampleError treat a failed command entry
                            // as a run error.
                            m_TriPlusIIVirInstData.SampleInfo.IsOfflineCommand = true;
                            m_TriPlusIIVirInstData.SampleInfo.ErrorMessage = "";
                            m_TriPlusIIVirInstData.eStatus = VirInstStatus.OfflineCommand;
                            // Only entries created with isGetResult get a result slot.
                            MonitorSampleResultData();
                            // MonitorCommandStatus is not called here, so command entries stay in
                            // SampleDef and are tracked together with the samples.
                            for (int i = 0; i < m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList.Count(); i++)
                            {
                                m_PalPlusDriverData.SampleInfos.Add(m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].SampleID, null);
                                m_PalPlusDriverData.SampleDefs.Add(m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].SampleID, m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i]);
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:StartOfflineRun - There is no methodParameters");
                        // No lock is taken and nothing is queued, so the state stays
                        // ReadyToDownload.
                        m_TriPlusIIVirInstData.SampleInfo.LastRunError = "";
                        m_TriPlusIIVirInstData.SampleInfo.IsRunOfflineForXcaliburSequence = false;
                        m_TriPlusIIVirInstData.SampleInfo.IsHasErrorInSequenceRun = false;
                        if (vials != null && vials.Length > 0)
                        {
                            string vial = vials[0];
                            if (isGetResult && !String.IsNullOrEmpty(vial))
                            {
                                m_TriPlusIIVirInstData.SampleInfo.SampleResultData.Clear();
                                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:StartOfflineRun - AddSampleResultData - Vial = " + vial);
                                // The slot is keyed by the vial itself and filled at once, so
                                // GetBarcode and RunFinish find an empty result for it.
                                AddSampleResultData(vial, "");
                            }
                        }
                    }

                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                    // Unlike StartRunWithVials, this failure path does not call StopRun, so
                    // nothing is aborted on the driver.
                    UnlockOperation();
                    ResetData();
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Returns false while any tracked job is unfinished, so the caller keeps polling. When it
        /// returns true the run is over and the state is ReadyToDownload.
        /// </summary>
        public bool RunFinish(ref string errMsg, ref SampleResultInfo[] retrieveResults)
        {
            // Starts true, so an empty tracking dictionary counts as finished.
            bool retValue = true;
            bool hasError = false;
            List<SampleResultInfo> retrieveResultList = new List<SampleResultInfo>();

            lock (m_Lock)
            {
                errMsg = String.Empty;

                try
                {
                    if (m_TriPlusIIVirInstData.SampleInfo.IsNotInSequenceRun)
                    {
                        this.ProcessSampleResult(m_PalPlusDriverData.SampleInfos,
                            m_TriPlusIIVirInstData,
                            ref retValue,
                            ref hasError,
                            ref errMsg,
                            ref retrieveResultList,
                            m_PalPlusDriverData.SampleDefs);

                        // While samples are still pending, command jobs are scanned too, so an
                        // error in a barcode read can end the run early.
                        if (retValue == false)
                        {
                            this.ProcessSampleResult(m_PalPlusDriverData.CommandInfos,
                                m_TriPlusIIVirInstData,
                                ref retValue,
                                ref hasError,
                                ref errMsg,
                                ref retrieveResultList,
                                m_PalPlusDriverData.CommandDefs);
                        }
                    }
                    else
                    {
                        // Sequence runs return every result collected so far, without checking for
                        // completion.
                        foreach (string k in m_TriPlusIIVirInstData.SampleInfo.SampleResultData.SampleResultDic.Keys)
                        {
                            // The stored results are returned in the dictionary's enumeration
                            // order.
                            retrieveResultList.Add(m_TriPlusIIVirInstData.SampleInfo.SampleResultData.SampleResultDic[k]);
                        }
                    }
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                    errMsg = err.Message;
                    // An exception ends the wait: it returns true, with the exception text in
                    // errMsg.
                    retValue = true;
                }
            }

            if (retValue)
            {
                // Without an error the lock is released and data cleared without aborting; with an
                // error StopRun also aborts the driver run.
                if (!hasError)
                {
                    UnlockOperation();
                    ResetData();
                }
                else
                {
                    StopRun();

                    if (m_TriPlusIIVirInstData.SampleInfo.IsRunOfflineForXcaliburSequence)
                    {
                        m_TriPlusIIVirInstData.SampleInfo.IsHasErrorInSequenceRun = true;
                    }
                }
                // Set outside the m_Lock block; the calls above each take m_Lock on their own.
                m_TriPlusIIVirInstData.eStatus = VirInstStatus.ReadyToDownload;
            }
            // Results reach the caller even when retValue is false, so partial results are visible
            // while polling.
            retrieveResults = retrieveResultList.ToArray();
            return retValue;
        }

        /// <summary>
        /// Always returns true. The abort goes to the driver only while it is reachable; the lock
        /// release, reset and ReadyToDownload state apply in every case.
        /// </summary>
        public bool StopRun()
        {
            lock (m_Lock)
            {
                try
                {
                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:StopRun");
                    // m_driver is read only when m_driverService is set, and InitDriver assigns
                    // both.
                    if ((m_driverService != null)
                        && (m_driver.DriverStatus != PalPlusDriverState.Disconnected)
                        && (m_driver.DriverStatus != PalPlusDriverState.Inactive))
                    {
                        try
                        {
                            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:StopRun - Begin m_driverService.AbortRun()");
                            m_driverService.AbortRun();
                            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:StopRun - End m_driverService.AbortRun()");
                        }
                        catch (Exception err)
                        {
                            LogUtility.LogError(err);
                        }
                    }

                    // With nothing running this still releases the lock, resets data and sets
                    // ReadyToDownload.
                    UnlockOperation();
                    ResetData();
                    m_TriPlusIIVirInstData.eStatus = VirInstStatus.ReadyToDownload;
                    m_waitTime = DateTime.Now;
                    m_TickCount = Environment.TickCount;
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
                return true;
            }
        }

        /// <summary>
        /// Takes the driver's sequence lock. Up to 3 tries, 1 s apart after each failure, and a 500
        /// ms pause after success. Three failures cost about 3 s, all while m_Lock is held. It
        /// returns false at once if this manager already holds the lock, and also while the
        /// instrument is not alive.
        /// </summary>
        public bool LockOperation(bool isExclusive)
        {
            int lockCount = 0;
            lock (m_Lock)
            {
                try
                {
                    {
                        if (IsAlive)
                        {
                            if (!OperationLock)
                            {
                                while (lockCount < 3)
                                {
                                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:LockOperation - Begin m_driverService.Lock()");
                                    // Each try overwrites OperationLock, so after three failures
                                    // it is false.
                                    OperationLock = m_driverService.Lock(PalPlusLockType.Sequence);
                                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:LockOperation - End m_driverService.Lock()");
                                    if (OperationLock)
                                    {
                                        //lock successful
                                        lockCount = 3;
                                        // lockCount = 3 ends the loop after this pause.
                                        Thread.Sleep(500);
                                    }
                                    else
                                    {
                                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:LockOperation - Lock unsuccessful");
                                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:LockOperation - m_driverService.IsLocked() = " + m_driverService.IsLocked.ToString());
                                        lockCount += 1;
                                        Thread.Sleep(1000);
                                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:LockOperation - Retry counter = " + lockCount.ToString());
                                    }
                                }
                            }
                            else
                            {
                                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:LockOperation - Already lock!!!");
                                return false;
                            }
                        }
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:LockOperation OperationLock = " + OperationLock.ToString());
                    }
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }

                return OperationLock;
            }
        }

        /// <summary>
        /// Returns the remaining lock state, so false means released. The flag stays set if the
        /// instrument is not alive or the driver refuses the unlock.
        /// </summary>
        public bool UnlockOperation()
        {
            lock (m_Lock)
            {
                try
                {
                    {
                        if (IsAlive)
                        {
                            if (OperationLock)
                            {
                                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:UnlockOperation - Begin m_driverService.Unlock()");
                                // A refused unlock leaves OperationLock true, so it is returned as
                                // still held.
                                bool unLockSuccess = m_driverService.Unlock();
                                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:UnlockOperation - End m_driverService.Unlock()");
                                if (unLockSuccess)
                                {
                                    OperationLock = false;
                                }
                                else
                                {
                                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:UnlockOperation - Can't unlock!!!");
                                }
                            }
                        }
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:UnlockOperation - OperationLock = " + OperationLock.ToString());
                    }
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }

                return OperationLock;
            }
        }
        /// <summary>
        /// Checks whether the sequence lock could be taken, by taking and releasing it immediately:
        /// up to 3 tries, 500 ms apart. OperationLock is left unchanged. It is true at once if the
        /// lock is already held here.
        /// </summary>
        public bool CheckLockOperation()
        {
            bool retValue = false;
            lock (m_Lock)
            {
                try
                {
                    {
                        if (IsAlive)
                        {
                            if (OperationLock)
                            {
                                retValue = true;
                            }
                            else
                            {
                                int lockCounter = 0;
                                while (lockCounter < 3)
                                {
                                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:CheckLockOperation - Begin m_driverService.Lock()");
                                    bool locked = m_driverService.Lock(PalPlusLockType.Sequence);
                                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:CheckLockOperation - End m_driverService.Lock()");
                                    if (locked == true)
                                    {
                                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:CheckLockOperation - Begin m_driverService.Unlock()");
                                        m_driverService.Unlock();
                                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:CheckLockOperation - End m_driverService.Unlock()");
                                        retValue = true;
                                        break;
                                    }
                                    // Three failures cost about 1.5 s, all while m_Lock is held.
                                    lockCounter += 1;
                                    Thread.Sleep(500);
                                }
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }

                return retValue;
            }

        }

        /// <summary>
        /// A single attempt at the maintenance lock. It is refused while a run is being prepared,
        /// running or in PostRun. The virtual terminal takes this lock when it connects.
        /// </summary>
        public bool LockMaintenance()
        {
            lock (m_Lock)
            {
                try
                {
                    {
                        if (IsAlive)
                        {
                            if (!MaintenanceLock)
                            {
                                if ((m_TriPlusIIVirInstData.eStatus == VirInstStatus.PostRun)
                                    || (m_TriPlusIIVirInstData.eStatus == VirInstStatus.PreparingForRun)
                                    || (m_TriPlusIIVirInstData.eStatus == VirInstStatus.ReadyForRun)
                                    || m_TriPlusIIVirInstData.eStatus == VirInstStatus.RunningCycle_Do_Not_Close_Request)
                                {
                                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:LockMaintenance - In the process of running samples");
                                    return false;
                                }
                                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:LockMaintenance - Begin m_driverService.Lock()");
                                // A refused lock leaves MaintenanceLock false, which is what gets
                                // returned.
                                MaintenanceLock = m_driverService.Lock(PalPlusLockType.Maintenance);
                                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:LockMaintenance - End m_driverService.Lock()");
                            }
                        }
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:LockMaintenance MaintenanceLock = " + MaintenanceLock.ToString());
                    }
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }

                return MaintenanceLock;
            }
        }

        /// <summary>
        /// Returns the remaining maintenance-lock state: false when released or never held. While
        /// not alive the flag is left as it is.
        /// </summary>
        public bool UnlockMaintenance()
        {
            lock (m_Lock)
            {
                try
                {
                    {
                        if (IsAlive)
                        {
                            if (MaintenanceLock)
                            {
                                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:UnlockMaintenance - Begin m_driverService.Unlock()");
                                bool unLockSuccess = m_driverService.Unlock();
                                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:UnlockMaintenance - End m_driverService.Unlock()");
                                if (unLockSuccess)
                                {
                                    MaintenanceLock = false;
                                }
                            }
                        }
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:UnlockMaintenance - MaintenanceLock = " + MaintenanceLock.ToString());
                    }
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }

                return MaintenanceLock;
            }
        }

        /// <summary>
        /// Clears run bookkeeping only. The status and the locks are untouched.
        /// </summary>
        public void ResetData()
        {
            lock (m_Lock)
            {
                try
                {
                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " *** TriPlusIIInstrumentManager::ResetData ***");
                    // SampleInfo is reset under the job-update dictionary's lock, so the reset
                    // cannot interleave with the handler writing that dictionary.
                    lock (m_TriPlusIIVirInstData.SampleInfo.SampleInfoValueDic)
                        m_TriPlusIIVirInstData.SampleInfo.Reset();
                    m_PalPlusDriverData.Reset();
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
            }
        }

        /// <summary>
        /// In a sequence: returns a stored result, returns an empty result for a vial that is not
        /// the current first sample, and returns false while the current vial's result is still
        /// missing, so the caller retries. Outside a sequence it always returns true, with an empty
        /// result if nothing was read.
        /// </summary>
        public bool GetBarcode(string vial, ref SampleResultInfo barcode)
        {
            lock (m_Lock)
            {
                try
                {
                    if (m_TriPlusIIVirInstData.SampleInfo.IsRunningXcaliburSequence)
                    {
                        if (m_TriPlusIIVirInstData.SampleInfo.SampleResultData.IsHasResult(vial))
                        {
                            barcode = m_TriPlusIIVirInstData.SampleInfo.SampleResultData.GetByVial(vial);
                            return true;
                        }
                        else if (String.Compare(vial, m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[0].VialID) != 0)
                        {
                            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:GetBarcode - Not expected vial - Requested vial = " + vial + " Current sample vial = " + m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[0].VialID);
                            barcode = new SampleResultInfo();
                            return true;
                        }
                    }
                    else
                    {
                        if (m_TriPlusIIVirInstData.SampleInfo.SampleResultData.IsHasResult(vial))
                        {
                            barcode = m_TriPlusIIVirInstData.SampleInfo.SampleResultData.GetByVial(vial);
                        }
                        else
                        {
                            barcode = new SampleResultInfo();
                        }
                        return true;
                    }
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
                // Reached in a sequence when the current vial has no result yet, or after an
                // exception.
                return false;
            }
        }

        /// <summary>
        /// Refreshes the status text and versions. An empty text while Idle shows "Idle". The
        /// sample and command dictionaries are rebuilt through GetSampleStatus.
        /// </summary>
        public void GetPalPlusDriverData()
        {
            lock (m_Lock)
            {
                try
                {
                    if ((m_remoteService == null)
                        || (m_driverService == null)
                        || (!IsConnected))
                    {
                        m_PalPlusDriverData.Status = PalPlusDriverState.Disconnected;
                        m_TriPlusIIVirInstData.StatusMessage = ResourceUtility.GetString("General_Status_Disconnected");
                        this.m_TriPlusIIVirInstData.Version.FWVersion = "";
                        this.m_TriPlusIIVirInstData.Version.HWVersion = "";
                        return;
                    }
                    m_PalPlusDriverData.Status = m_driver.DriverStatus;

                    if (m_PalPlusDriverData.Status != PalPlusDriverState.Disconnected)
                    {
                        m_TriPlusIIVirInstData.StatusMessage = m_driver.StatusMessageText;
                        if (String.IsNullOrEmpty(m_TriPlusIIVirInstData.StatusMessage)
                            && m_PalPlusDriverData.Status == PalPlusDriverState.Idle)
                            m_TriPlusIIVirInstData.StatusMessage = "Idle";
                    }
                    else
                    {
                        m_TriPlusIIVirInstData.StatusMessage = ResourceUtility.GetString("General_Status_Disconnected");
                    }

                    // Taken from the values Connect cached, not from the driver.
                    this.m_TriPlusIIVirInstData.Version.FWVersion = this.m_AutosamplerSoftwareVersion;
                    this.m_TriPlusIIVirInstData.Version.HWVersion = this.m_AutosamplerProductVersion;

                    // Samples first, then commands. Both passes share DoneSampleIDs, so a job ID
                    // is handled once across the two.
                    this.GetSampleStatus(ref m_PalPlusDriverData.SampleInfos, ref m_PalPlusDriverData.SampleDefs);
                    this.GetSampleStatus(ref m_PalPlusDriverData.CommandInfos, ref m_PalPlusDriverData.CommandDefs);
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
            }
        }

        /// <summary>
        /// Each client keeps one entry per monitor type; duplicates are ignored.
        /// </summary>
        public void AddClientMonitor(string name, eMonitorType type)
        {
            lock (m_Lock)
            {
                try
                {
                    // The list is created and registered on first use, so a client's first type
                    // creates its entry.
                    List<eMonitorType> mtList = null;
                    if (m_ClientNameToMonitorTypes.ContainsKey(name))
                    {
                        mtList = m_ClientNameToMonitorTypes[name];
                    }
                    else
                    {
                        mtList = new List<eMonitorType>();
                        m_ClientNameToMonitorTypes.Add(name, mtList);
                    }
                    if (!mtList.Contains(type))
                    {
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:AddClientMonitor name = " + name + ", type = " + type.ToString());
                        mtList.Add(type);
                    }
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
            }
        }

        public void RemoveClientMonitor(string name, eMonitorType type)
        {
            lock (m_Lock)
            {
                try
                {
                    List<eMonitorType> mtList = null;
                    if (m_ClientNameToMonitorTypes.ContainsKey(name))
                    {
                        mtList = m_ClientNameToMonitorTypes[name];
                    }
                    if (mtList != null && mtList.Contains(type))
                    {
                        mtList.Remove(type);
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:RemoveClientMonitor name = " + name + ", type = " + type.ToString());
                    }
                    // A client with no types left is dropped.
                    if (mtList != null && mtList.Count == 0)
                    {
                        if (m_ClientNameToMonitorTypes.ContainsKey(name))
                        {
                            m_ClientNameToMonitorTypes.Remove(name);
                        }
                    }
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
            }
        }

        public void CheckTimerClientMonitor()
        {
            lock (m_Lock)
            {
                try
                {
                    // Removal below touches only m_ClientNameToMonitorTypes, not the dictionary
                    // whose Keys are being enumerated. Removing from this one inside the loop
                    // would throw.
                    foreach (string key in m_ClientNameLastAliveTime.Keys)
                    {
                        int lastTime = m_ClientNameLastAliveTime[key];
                        // A client counts as dead when 10 000 ms have passed since its last tick
                        // from SetClientAlive or IsSetupClientMonitor.
                        if (IsTimeElapse(lastTime, 1000 * 10))
                        {
                            if (m_ClientNameToMonitorTypes.ContainsKey(key))
                            {
                                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager - Client not alive: " + key);
                                List<eMonitorType> mtList = m_ClientNameToMonitorTypes[key];
                                foreach (eMonitorType mt in mtList)
                                {
                                    if (mt == eMonitorType.OfflineCommand)
                                    {
                                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager - Clean up Offline command ");
                                        // An offline command is aborted only when no sequence run
                                        // is active, so a dead monitor client cannot stop a
                                        // sequence.
                                        if (m_TriPlusIIVirInstData.SampleInfo.IsNotInSequenceRun)
                                        {
                                            // StopRun re-enters m_Lock on this thread, which the
                                            // reentrant lock allows.
                                            StopRun();
                                        }
                                    }
                                    else if (mt == eMonitorType.StatusMonitor)
                                    {
                                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager - Clean up status monitor ");
                                        this.SetStatusMonitorConnected(false);
                                    }
                                    else if (mt == eMonitorType.VirtualTerminal)
                                    {
                                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager - Clean up virtual terminal ");
                                        this.SetVirtualTerminalConnected(false);
                                    }
                                }
                                // The alive-time entry stays, so the client is visited on later
                                // passes, but it has no types left to clean up.
                                RemoveClientMonitor(key);
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
            }
        }

        /// <summary>
        /// Only refreshes clients that IsSetupClientMonitor has registered. Unknown names are
        /// ignored.
        /// </summary>
        public void SetClientAlive(string name)
        {
            lock (m_Lock)
            {
                try
                {
                    if (m_ClientNameLastAliveTime.ContainsKey(name))
                    {
                        // Stores the raw tick count; CheckTimerClientMonitor compares it with the
                        // current tick using the rollover-tolerant subtraction.
                        m_ClientNameLastAliveTime[name] = Environment.TickCount;
                    }
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
            }
        }
        /// <summary>
        /// Registers or refreshes an alive tick for every client with monitor types, restarting its
        /// 10 s window. Returns true if any such client exists.
        /// </summary>
        public bool IsSetupClientMonitor()
        {
            lock (m_Lock)
            {
                bool retValue = false;
                try
                {
                    foreach (string key in m_ClientNameToMonitorTypes.Keys)
                    {
                        List<eMonitorType> mtList = m_ClientNameToMonitorTypes[key];
                        if (mtList.Count > 0)
                        {
                            int tick = Environment.TickCount;
                            if (m_ClientNameLastAliveTime.ContainsKey(key))
                            {
                                m_ClientNameLastAliveTime[key] = tick;
                            }
                            else
                            {
                                m_ClientNameLastAliveTime.Add(key, tick);
                            }
                            retValue = true;
                        }
                        else
                        {
                            // A client whose type list is empty loses its alive-time entry, so the
                            // timer stops checking it.
                            if (m_ClientNameToMonitorTypes.ContainsKey(key))
                            {
                                m_ClientNameLastAliveTime.Remove(key);
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
                return retValue;
            }
        }
        public bool IsStatusMonitorConnected()
        {
            lock (m_Lock)
            {
                return this.m_IsStatusMonitorConnected;
            }
        }

        public bool IsVirtualTerminalConnected()
        {
            lock (m_Lock)
            {
                return this.m_IsVirtualTerminalConnected;
            }
        }
        public void SetStatusMonitorConnected(bool value)
        {
            lock (m_Lock)
            {
                this.m_IsStatusMonitorConnected = value;
            }
        }
        /// <summary>
        /// The flag is set even when the lock call fails. On disconnect the return value is the
        /// remaining lock state, so false means released.
        /// </summary>
        public bool SetVirtualTerminalConnected(bool value)
        {
            lock (m_Lock)
            {
                try
                {
                    this.m_IsVirtualTerminalConnected = value;
                    // The flag is written first, so it reflects the request even if the lock call
                    // below throws.
                    if (value)
                    {
                        return LockMaintenance();
                    }
                    else
                    {
                        return UnlockMaintenance();
                    }
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
                return false;
            }
        }
        /// <summary>
        /// Fills the 1-based, inclusive range; for example 2..4 gives the 2nd, 3rd and 4th
        /// locations. The list is cleared first and stays empty when begin &lt; 1, end &gt; count,
        /// or begin &gt; end. A null strVials means a fresh query.
        /// </summary>
        public void GetVialStrings(int beginVial, int endVial, ref List<string> vialList, IEnumerable<ISamplePosition> strVials = null)
        {
            if (vialList == null)
                vialList = new List<string>();

            vialList.Clear();
            lock (m_Lock)
            {
                try
                {
                    int numVials = 0;
                    IEnumerable<ISamplePosition> strVials2 = strVials;
                    if (strVials2 == null)
                        strVials2 = m_ConfigurationService.GetVialRange();
                    numVials = strVials2.Count();

                    if (!((beginVial > 0) && (endVial <= numVials)))
                        return;
                    if (beginVial > endVial)
                        return;

                    var enumerator = strVials2.GetEnumerator();
                    int i = 0;
                    string locStr = null;
                    // Advances to the beginVial-th position. After this loop i equals beginVial,
                    // so the check below passes whenever begin is at least 1.
                    while (i < beginVial)
                    {
                        enumerator.MoveNext();
                        locStr = enumerator.Current.Location;
                        i++;
                    }
                    if (i == beginVial)
                    {
                        vialList.Add(locStr);
                        // Adds positions beginVial+1 to endVial. For 2..4 over A, B, C, D, E this
                        // yields B, C and D.
                        while (i < endVial)
                        {
                            enumerator.MoveNext();
                            locStr = enumerator.Current.Location;
                            vialList.Add(locStr);
                            i++;
                        }
                    }
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
            }
        }
        /// <summary>
        /// A numeric string is treated as a 1-based position and an out-of-range number gives "".
        /// Anything else is returned unchanged.
        /// </summary>
        public string GetVialString(string vial, IEnumerable<ISamplePosition> strVials = null)
        {
            string retVal = "";
            lock (m_Lock)
            {
                try
                {
                    int v = -1;
                    List<string> vialList = new List<string>();
                    // Example: "7" gives the 7th location, "0" or a number past the end gives "",
                    // and any non-numeric text is returned unchanged.
                    if (int.TryParse(vial, out v))
                    {
                        GetVialStrings(v, v, ref vialList, strVials);
                        if (vialList.Count > 0)
                        {
                            retVal = vialList[0];
                        }
                    }
                    else
                    {
                        retVal = vial;
                    }
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
            }
            return retVal;
        }

        public void CacheVialStrings()
        {
            lock (m_Lock)
            {
                try
                {
                    // A failed query leaves the previous snapshot in place.
                    m_strVials = m_ConfigurationService.GetVialRange();
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
            }
        }

        /// <summary>
        /// For progressive methods the time grows with the vial's position in the batch: base +
        /// progressive * i. For example, incubationTime 10, progressiveTime 2 and i = 3 give 16, in
        /// the base value's unit. The casts need both values stored as Double.
        /// </summary>
        public ParameterCollection GetSampleParameterCollection(string scriptName, IDictionary<string, DataValue> methodParameters, int i, string vial)
        {
            ParameterCollection paraCol = new ParameterCollection();
            lock (m_Lock)
            {
                try
                {
                    DataValue progressiveTime = null;
                    DataValue baseTime = null;
                    double time = 0d;
                    // Script names compare ignoring case, so "spme_progressive" matches too.
                    if (String.Compare(scriptName, "Headspace_Enrichment_Progressive", true) == 0)
                    {
                        progressiveTime = methodParameters["progressiveTime"];
                        baseTime = methodParameters["incubationTime"];
                        time += (double)baseTime.Value + (double)progressiveTime.Value * i;
                        paraCol.SetValue("incubationTime", time, baseTime.Unit);
                    }
                    else if (String.Compare(scriptName, "SPME_Progressive", true) == 0
                        || String.Compare(scriptName, "SPME_Arrow_Progressive", true) == 0)
                    {
                        progressiveTime = methodParameters["progressiveTime"];
                        baseTime = methodParameters["sampleExtractTime"];
                        time += (double)baseTime.Value + (double)progressiveTime.Value * i;
                        paraCol.SetValue("sampleExtractTime", time, baseTime.Unit);
                    }
                    // For methods with a second sample, the second position lies sampleDelta
                    // places after the vial in vial order. ProcessSampleParameters strips
                    // sampleDelta, so it arrives only as these sample parameters.
                    if (IsDoublePro(scriptName))
                    {
                        // The cast unboxes and needs sampleDelta stored as Int32; otherwise the
                        // catch logs it and the collection keeps only the values set before.
                        int sampleDelta = (int)methodParameters["sampleDelta"].Value;
                        ISamplePosition sp = GetSamplePositionForSampleDelta(vial, sampleDelta);
                        if (sp != null)
                        {
                            paraCol.SetValue("sample2Index", sp.Index);
                            paraCol.SetValue("sample2Rack", sp.TrayAddress);
                        }
                    }
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
            }
            return paraCol;
        }

        /// <summary>
        /// Callers store this Overlappable flag as IsExclusive.
        /// </summary>
        public bool IsOverlappedMethod(string methodName)
        {
            try
            {
                IMethodDefinition md = m_driverService.GetMethodDefinition(methodName);
                // A missing definition and a false flag both give false, as does an exception
                // while reading the metadata.
                if (md != null && md.Metadata.GetValue<bool>("Overlappable"))
                {
                    return true;
                }
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
            return false;
        }

        /// <summary>
        /// True only when the method declares a sampleIndex sample parameter. StartRun then fills
        /// in the sample position from the vial.
        /// </summary>
        public bool IsHasSampleIndexParameter(string methodName, string methodScript)
        {
            try
            {
                IMethodDefinition md = m_driverService.GetMethodDefinition(methodName);
                if (md != null && md.GetSampleParameter("sampleIndex") != null)
                {
                    return true;
                }
                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:IsHasSampleIndexParameter - No Method_Parameter_SampleIndex");
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
            return false;
        }

        /// <summary>
        /// Loads the script under the method name, then again under its cycle name, so the editor
        /// packet can be fetched by cycle name. Offline, or without a definition source, it returns
        /// an empty array.
        /// </summary>
        public byte[] ReadMethodEditorData(string methodName, string cycleDefinitionSource, ref string cycleName, ref string methodDescription)
        {
            byte[] data = new byte[0];
            methodDescription = "";
            try
            {
                if (String.IsNullOrEmpty(cycleDefinitionSource))
                    return data;
                AddMethodScript(methodName, cycleDefinitionSource);
                IMethodDefinition md = DriverService.GetMethodDefinition(methodName);
                if (md != null)
                {
                    cycleName = md.CycleName;
                    methodDescription = "Version: " + md.ScriptVersion;
                    methodDescription = methodDescription + Environment.NewLine + md.Description;
                }
                // If no definition was found, cycleName keeps the caller's value and the script is
                // loaded under that name.
                AddMethodScript(cycleName, cycleDefinitionSource);
                // Offline the scripts are still loaded, but no packet is fetched and the empty
                // array is returned.
                if (IsConnected)
                {
                    UserControlDataPacket pack = ConfigurationService.UserControls.GetMethodEditorConfigurationPacket(cycleName);
                    if (pack != null)
                    {
                        data = pack.ToByteArray();
                    }
                }
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
            return data;
        }

        /// <summary>
        /// Module choices for reference parameters are listed only while the instrument is alive.
        /// Options and OptionValues can differ in length, because null option values are skipped.
        /// Values are lowercased.
        /// </summary>
        public IDictionary<string, TriPlusIIParameterDefinition> ReadMethodScript(string methodName, string fileName, ref string cycleName, ref string methodDescription)
        {
            IDictionary<string, TriPlusIIParameterDefinition> parameterDefinitions = new Dictionary<string, TriPlusIIParameterDefinition>();
            methodDescription = "";
            try
            {
                string scriptFileName = fileName;
                IMethodDefinition md;
                if (String.IsNullOrEmpty(scriptFileName))
                {
                    md = DriverService.GetMethodDefinition(methodName);
                }
                else
                {
                    md = DriverService.GetMethodDefinition(methodName, scriptFileName);
                }
                if (md != null)
                {
                    cycleName = md.CycleName;
                    methodDescription = "Version: " + md.ScriptVersion;
                    methodDescription = methodDescription + Environment.NewLine + md.Description;
                    TriPlusIIParameterDefinition definition;
                    // Each parameter becomes one definition keyed by name. Add throws on a
                    // duplicate name, which ends the loop and keeps the definitions added so far.
                    foreach (IParameterDefinition it in md.MethodParameters)
                    {
                        definition = new TriPlusIIParameterDefinition();
                        definition.UnitSymbol = it.UnitSymbol;
                        definition.ValueType = it.ValueType.ToString();
                        definition.DisplayName = it.DisplayName;
                        definition.Description = it.Description;
                        definition.Name = it.Name;
                        if (it.ValueType == typeof(IModule))
                        {
                            definition.IsReferenceType = true;
                            if (IsAlive)
                            {
                                // The choices are the configured modules that fit this parameter's
                                // definition.
                                IEnumerable<IModule> modules = ConfigurationService.QueryModules(it);
                                if (modules != null)
                                {
                                    Module mod = null;
                                    foreach (IModule module in modules)
                                    {
                                        mod = new Module();
                                        mod.Address = module.Address.AbsoluteUri;
                                        mod.ID = module.Name;
                                        definition.Modules.Add(mod);
                                    }
                                }
                            }
                        }
                        else
                        {
                            definition.IsReferenceType = false;
                        }
                        if (!String.IsNullOrEmpty(it.UnitSymbol))
                        {
                            // Unit-bearing limits are read in the parameter's own unit.
                            definition.Value = it.GetValue(ParameterAttribute.Default, it.UnitSymbol);
                            definition.DefaultValue = it.GetValue(ParameterAttribute.Default, it.UnitSymbol);
                            definition.MaxValue = it.GetValue(ParameterAttribute.Maximum, it.UnitSymbol);
                            definition.MinValue = it.GetValue(ParameterAttribute.Minimum, it.UnitSymbol);
                        }
                        else
                        {
                            definition.Value = it.DefaultValue;
                            definition.DefaultValue = it.DefaultValue;
                            definition.MaxValue = it.MaxValue;
                            definition.MinValue = it.MinValue;
                        }
                        if (it.ParameterOptions != null && it.ParameterOptions.Count() > 0)
                        {
                            foreach (IParameterOption option in it.ParameterOptions)
                            {
                                definition.Options.Add(option.Name);
                                if (option.Value != null)
                                {
                                    definition.OptionValues.Add(option.Value.ToString().ToLower());
                                }
                            }
                        }
                        parameterDefinitions.Add(it.Name, definition);
                    }
                }
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
            return parameterDefinitions;
        }

        #endregion
        #region Utility

        private void InitDriver()
        {
            try
            {
                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusInstrumentManager::InitDriver()");
                //Create a driver.
                m_driver = ScriptingFactory.CreateDriver(InstEnvironment.Instance.CDSSystemName);


                //Set the IP endpoint.
                IPEndPoint endPoint = new IPEndPoint(IPAddress.Any, this.RouterPort);
                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " Router EndPoint: " + endPoint.ToString());

                // The endpoint is any local address on RouterPort. RouterPort is read only here
                // and in GetRouterServiceAddress, so change it before Startup.
                m_driver.Startup(endPoint);

                // Fetched only after Startup. If anything above throws, these services stay null.
                this.m_remoteService = this.m_driver.Services.GetService<IRemoteService>();
                this.m_ConfigurationService = this.m_driver.Services.GetService<IPalPlusConfigurationService>();
                this.m_palPlusDirectService = this.m_driver.Services.GetService<IPalPlusDirectService>();
                this.m_driverService = this.m_driver.Services.GetService<IPalPlusSchedulerService>();

                // Handlers are attached once per driver; Shutdown removes the same three.
                m_driver.NotificationReceived += new EventHandler<NotificationEventArgs>(m_driver_NotificationReceived);
                m_driverService.JobUpdated += new EventHandler<JobEventArgs>(m_driverService_JobUpdated);
                this.m_driver.StatusMessageChanged += new EventHandler<StatusMessageEventArgs>(this.m_driver_StatusMessageChanged);
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
        }

        /// <summary>
        /// Creates the collector once and takes an initial package at once, so data exists before
        /// the first NewDataCollected event.
        /// </summary>
        public void InitSchedulerControlCollectorData()
        {
            try
            {
                // Does nothing before Startup and once the collector exists, so repeated calls
                // keep one collector and one subscription.
                if (this.ConfigurationService != null)
                {
                    if (m_SchedulerStatusControlCollector == null)
                    {
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:InitSchedulerControlCollectorData - this.ConfigurationService.UserControls.GetSchedulerStatusCollector(true) Begin");
                        m_SchedulerStatusControlCollector = this.ConfigurationService.UserControls.GetSchedulerStatusCollector(true);
                        m_SchedulerStatusControlCollector.NewDataCollected += m_SchedulerStatusControlCollector_NewDataCollected;
                        ControlCollectorDataPackage dataPackage = m_SchedulerStatusControlCollector.PackAndClear();
                        if (dataPackage != null)
                        {
                            SchedulerControlCollectorData = dataPackage.ToByteArray();
                        }
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:InitSchedulerControlCollectorData - this.ConfigurationService.UserControls.GetSchedulerStatusCollector(true) End");
                    }

                }
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
        }

        /// <summary>
        /// Runs on its own thread without m_Lock. Readers see null until it finishes.
        /// </summary>
        private void LoadDriverInfosThreadMethod()
        {
            try
            {
                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:LoadDriverInfosThreadMethod - ConfigurationService.UserControls.GetClientConfiguration() Begin");
                if (this.ConfigurationService != null)
                {
                    // as gives null when the configuration is not an ExchangeDataPackage; then no
                    // bytes are stored and readers keep seeing null.
                    ClientConfigurationDataPacket = this.ConfigurationService.UserControls.GetClientConfiguration() as ExchangeDataPackage;
                    if (ClientConfigurationDataPacket != null)
                    {
                        this.ClientConfigurationByteArray = ClientConfigurationDataPacket.ToByteArray();
                    }
                }

                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:LoadDriverInfosThreadMethod - ConfigurationService.UserControls.GetClientConfiguration() End");
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
        }

        private void InitTriPlusIIData()
        {
            try
            {
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
        }

        /// <summary>
        /// Values from paraCol2 overwrite same-named ones. Quantities are copied in their own unit.
        /// </summary>
        private void MergeSampleParameterCollection(ref ParameterCollection paraCol, ParameterCollection paraCol2)
        {
            if (paraCol2 != null && paraCol != null)
            {
               foreach(var k in paraCol2.ParameterNames)
                {
                    if (paraCol2.IsQuantity(k))
                    {
                        // Reads the quantity's own unit and copies the value in that unit, so no
                        // conversion happens.
                        paraCol.SetValue(k, paraCol2.GetValue(k, paraCol2.GetValue<Quantity>(k).Unit), paraCol2.GetValue<Quantity>(k).Unit);
                    }
                    else
                    {
                        paraCol.SetValue(k, paraCol2.GetValue(k));
                    }
                }
            }
        }
        private bool IsDoublePro(string scriptName)
        {
            IMethodDefinition md = this.m_driverService.GetMethodDefinition(scriptName);
            bool IsDoublePro = false;
            // True when the method declares either second-sample parameter; names compare ignoring
            // case.
            foreach (IParameterDefinition it in md.SampleParameters)
            {
                if (String.Compare(it.Name, "sample2Index", true) == 0
                    || String.Compare(it.Name, "sample2Rack", true) == 0)
                {
                    IsDoublePro = true;
                    break;
                }
            }
            return IsDoublePro;
        }
        /// <summary>
        /// The method-name match ignores case.
        /// </summary>
        private bool IsMHEMethod(string scriptName)
        {
            bool IsMHEMethod = false;
            lock (m_Lock)
            {
                try
                {
                    {
                        if (String.Compare(scriptName, "Headspace_Multiple_Extraction", true) == 0)
                        {
                            IsMHEMethod = true;
                        }
                    }
                }
                catch (Exception err)
                {
                    LogUtility.LogError(err);
                }
            }
            return IsMHEMethod;
        }
        /// <summary>
        /// Subtraction of TickCount values wraps in the default unchecked context, so the result
        /// stays right across the counter's rollover for gaps under about 24.8 days. For example, a
        /// start of int.MaxValue-500 and a now of int.MinValue+499 give 1000 ms.
        /// </summary>
        private bool IsTimeElapse(int tickCount, int p)
        {
            if (Environment.TickCount - tickCount < p)
                return false;
            return true;
        }

        private bool IsTimeElapse2(DateTime m_waitTime, int p)
        {
            if ((DateTime.Now - m_waitTime).Milliseconds < p)
                return false;
            return true;
        }

        /// <summary>
        /// Does nothing for scripts that are not loaded.
        /// </summary>
        private void SetMethodParameters(string scriptName, IDictionary<string, DataValue> methodParameters)
        {
            if (IsContainScript(scriptName))
            {
                // Per-vial keys are stripped first and the rest converted, so the driver receives
                // only true method parameters.
                IDictionary<string, DataValue> processMethodParameters = ProcessSampleParameters(scriptName, methodParameters);

                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:SetMethodParameters - Begin m_driverService.SetMethodParameters");
                m_driverService.SetMethodParameters(scriptName, GetParameterCollection(processMethodParameters));
                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:SetMethodParameters - End m_driverService.SetMethodParameters");
            }
        }

        /// <summary>
        /// Drops the keys that GetSampleParameterCollection turns into per-vial sample parameters.
        /// Progressive names are checked before IsDoublePro, so a progressive script keeps
        /// sampleDelta.
        /// </summary>
        private IDictionary<string, DataValue> ProcessSampleParameters(string scriptName, IDictionary<string, DataValue> methodParameters)
        {
            IDictionary<string, DataValue> processMethodParameters = new Dictionary<string, DataValue>();
            // Builds a new dictionary and leaves the input unchanged. For SPME_Progressive,
            // progressiveTime, sampleExtractTime and depth become just depth.
            foreach (string k in methodParameters.Keys)
            {
                if (String.Compare(scriptName, "Headspace_Enrichment_Progressive", true) == 0)
                {
                    if (String.Compare(k, "progressiveTime", true) == 0
                        || String.Compare(k, "incubationTime", true) == 0)
                    {
                    }
                    else
                    {
                        processMethodParameters.Add(k, methodParameters[k]);
                    }
                }
                else if (String.Compare(scriptName, "SPME_Progressive", true) == 0
                    || String.Compare(scriptName, "SPME_Arrow_Progressive", true) == 0)
                {
                    if (String.Compare(k, "progressiveTime", true) == 0
                        || String.Compare(k, "sampleExtractTime", true) == 0)
                    {
                    }
                    else
                    {
                        processMethodParameters.Add(k, methodParameters[k]);
                    }
                }
                else if (IsDoublePro(scriptName))
                {
                    if (String.Compare(k, "sampleDelta", true) == 0)
                    {
                    }
                    else
                    {
                        processMethodParameters.Add(k, methodParameters[k]);
                    }
                }
                else
                {
                    processMethodParameters.Add(k, methodParameters[k]);
                }
            }
            return processMethodParameters;
        }

        private void LogSampleAndMethodParameters(string scriptName, ParameterCollection sampleParameterCollection, ParameterCollection methodParameterCollection)
        {
            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " *** LogSampleAndMethodParameters ***");
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("QueueForRun with methodName=" + scriptName);
            sb.AppendLine("with sampleParameters:");
            LogParameters(sb, sampleParameterCollection);
            sb.AppendLine("with methodParameters:");
            LogParameters(sb, methodParameterCollection);
            sb.AppendLine();
            sb.AppendLine("written by TriPlusIIInstrumentManager.LogSampleAndMethodParameters(...) in BrinoDor.dll");
            // The same text goes to the audit callback at Detail level and to the log.
            m_auditMessage(BrimerelLCTriPlusRSHAuditLevel.Detail, sb.ToString());
            LogUtility.LogMessage(sb.ToString());
        }

        private void LogParameters(StringBuilder sb, ParameterCollection parameterCollection)
        {
            foreach (var name in parameterCollection.ParameterNames)
            {
                var value = parameterCollection.GetValue(name);
                sb.AppendLine(name + " = " + value);
            }
        }

        /// <summary>
        /// Rebuilds the dictionary, filling null or unfinished entries from the latest job update.
        /// Sample IDs are the StartRun job IDs, which is why the job-ID lookup matches. Each key
        /// must also exist in sampleDefs.
        /// </summary>
        private void GetSampleStatus(ref IDictionary<string, SampleInfoValue> sampleInfos, ref IDictionary<string, SampleValue> sampleDefs)
        {
            if (sampleInfos != null && sampleInfos.Count() > 0)
            {
                IDictionary<string, SampleInfoValue> sampleInfos2 = new Dictionary<string, SampleInfoValue>();
                SampleInfoValue newSampleInfoValue = null;
                SampleInfoValue curSampleInfoValue = null;
                foreach (string key in sampleInfos.Keys)
                {
                    curSampleInfoValue = sampleInfos[key];
                    {
                        if (curSampleInfoValue == null || curSampleInfoValue.HasCompleted == false)
                        {
                            // Locked on the job-update dictionary, matching the handler that
                            // writes it.
                            lock (m_TriPlusIIVirInstData.SampleInfo.SampleInfoValueDic)
                            if (m_TriPlusIIVirInstData.SampleInfo.SampleInfoValueDic.Keys.Contains(key))
                            {
                                var previousSampleInfoValue = m_TriPlusIIVirInstData.SampleInfo.SampleInfoValueDic[key];
                                // A copy is made, so later handler updates do not change this
                                // entry until the next poll.
                                curSampleInfoValue = new SampleInfoValue();
                                curSampleInfoValue.HasCompleted = previousSampleInfoValue.HasCompleted;
                                curSampleInfoValue.HasError = previousSampleInfoValue.HasError;
                                curSampleInfoValue.SampleState = previousSampleInfoValue.SampleState;
                                curSampleInfoValue.ErrorMessage = previousSampleInfoValue.ErrorMessage;
                                curSampleInfoValue.Result = previousSampleInfoValue.Result;
                                curSampleInfoValue.ExecutionLog = previousSampleInfoValue.ExecutionLog;
                                curSampleInfoValue.ResultState = previousSampleInfoValue.ResultState;
                            }
                        }
                        sampleInfos2.Add(key, curSampleInfoValue);
                        // DoneSampleIDs makes the error, result and audit handling run once per
                        // job, even though this is called on every poll.
                        if (curSampleInfoValue != null
                        && curSampleInfoValue.HasCompleted == true
                        && !m_TriPlusIIVirInstData.SampleInfo.DoneSampleIDs.Contains(key))
                        {
                            m_TriPlusIIVirInstData.SampleInfo.DoneSampleIDs.Add(key);

                            // Only sample entries set the run error text; failed commands are
                            // audited but leave LastRunError untouched.
                            if (curSampleInfoValue.HasError && sampleDefs[key].IsSampleType)
                            {
                                string errorText = curSampleInfoValue.ErrorMessage;
                                // Appends the vial to the error text, for example "message
                                // (vial)".
                                if (!String.IsNullOrEmpty(sampleDefs[key].VialID))
                                {
                                    errorText = errorText + " (" + sampleDefs[key].VialID + ")";
                                }
                                m_TriPlusIIVirInstData.SampleInfo.LastRunError = errorText;
                                m_TriPlusIIVirInstData.SampleInfo.ErrorMessage = errorText;
                            }

                            if (m_TriPlusIIVirInstData.SampleInfo.SampleResultData.IsExist(key))
                            {
                                object result = curSampleInfoValue.Result;
                                // A finished job with no result stores "", so the result slot no
                                // longer reads as empty.
                                if (result == null)
                                {
                                    result = "";
                                }

                                {
                                    m_TriPlusIIVirInstData.SampleInfo.SampleResultData.Update(key, result);
                                    SampleResultInfo sampleResultInfo = m_TriPlusIIVirInstData.SampleInfo.SampleResultData.Get(key);
                                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager - Vial = " + sampleResultInfo.VialID + " RetrieveResult = " + sampleResultInfo.Data.ToString());
                                }

                            }
                            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + String.Format(" SampleID: {0}, SampleState: {1}, ResultState: {2}", key, curSampleInfoValue.SampleState, curSampleInfoValue.ResultState));
                            if (curSampleInfoValue.HasError)
                            {
                                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " - Error " + curSampleInfoValue.ErrorMessage);
                                if (m_auditMessage != null)
                                {
                                    m_auditMessage(curSampleInfoValue.HasError ? BrimerelLCTriPlusRSHAuditLevel.Warning : BrimerelLCTriPlusRSHAuditLevel.Detail, "Error " + curSampleInfoValue.ErrorMessage);
                                }
                            }
                            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " - ExecutionLog " + curSampleInfoValue.ExecutionLog);
                            if (m_auditMessage != null)
                            {
                                // ExecutionLog must be non-null here; commas become line breaks
                                // for the audit text.
                                var s = curSampleInfoValue.ExecutionLog.Replace(",", "\r\n");
                                m_auditMessage(curSampleInfoValue.HasError ? BrimerelLCTriPlusRSHAuditLevel.Warning : BrimerelLCTriPlusRSHAuditLevel.Detail, "ExecutionLog " + s);
                                if (curSampleInfoValue.Result is string)
                                {
                                    m_auditMessage(BrimerelLCTriPlusRSHAuditLevel.Detail, "Vial = " + sampleDefs[key].VialID + " has Barcode = " + (string)curSampleInfoValue.Result);
                                }
                            }

                            string str = "";
                            foreach (var doneId in m_TriPlusIIVirInstData.SampleInfo.DoneSampleIDs)
                            {
                                str = str + " " + doneId;
                            }
                            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:GetPalPlusDriverData - Done SampleIDs : " + str);
                        }
                    }
                }
                // Replaces the caller's dictionary through ref. The PalPlusDriverData fields then
                // point at the rebuilt copy.
                sampleInfos = sampleInfos2;
            }
        }

        private bool CheckSamplesError(IDictionary<string, SampleInfoValue> iDictionary, IDictionary<string, SampleValue> sampleDefs)
        {
            bool retVal = false;
            string msg = "";
            foreach (string k in iDictionary.Keys)
            {
                // Stops at the first counted error. isOfflineCommand is passed as false, so only
                // sample entries can count here.
                if (CheckSampleError(iDictionary[k], ref msg, sampleDefs[k].IsSampleType, false) == true)
                {
                    retVal = true;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// True only for completed jobs with an error. For samples, OnMissingVialContinue and
        /// OnErrorStopSequence count only Unsuccessful results, OnErrorAbort counts every error,
        /// and other modes count none. Non-sample jobs count only during offline commands.
        /// </summary>
        private bool CheckSampleError(SampleInfoValue sampleInfo, ref string errMsg, bool isSampleType, bool isOfflineCommand)
        {
            bool retValue = false;
            errMsg = "";
            if (sampleInfo != null
                && sampleInfo.HasCompleted == true
                && sampleInfo.HasError == true)
            {
                {
                    if (isSampleType)
                    {
                        // errMsg is set for every failed sample, even when the mode does not count
                        // it.
                        errMsg = sampleInfo.ErrorMessage;
                        if (ErrorHandleMode == ErrorReactionMode.OnMissingVialContinue
                            || ErrorHandleMode == ErrorReactionMode.OnErrorStopSequence)
                        {
                            if (sampleInfo.ResultState == PalPlusSampleResult.Unsuccessful)
                            {
                                retValue = true;
                            }
                        }
                        else if (ErrorHandleMode == ErrorReactionMode.OnErrorAbort)
                        {
                            retValue = true;
                        }
                    }
                    else if (isOfflineCommand)
                    {
                        errMsg = sampleInfo.ErrorMessage;
                        retValue = true;
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Registers an empty result slot for every entry flagged to monitor its result.
        /// GetSampleStatus fills the slot when the job completes.
        /// </summary>
        private void MonitorSampleResultData()
        {
            for (int i = m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList.Count - 1; i >= 0; i--)
            {
                if (m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].IsMonitorResult)
                {
                    // Every caller runs this after StartRun, so the key is the job ID assigned
                    // there; the slot starts with the vial ID and a null result.
                    m_TriPlusIIVirInstData.SampleInfo.SampleResultData.Add(m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].SampleID, m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].VialID, null);
                }
                else
                {
                    continue;
                }
            }
        }


        // Add sample result data for offline single command
        private void AddSampleResultData(string vial, string value)
        {
            if (!string.IsNullOrEmpty(vial))
            {
                // Keyed by the vial rather than a job ID, and filled at once, so it reads as
                // having a result.
                m_TriPlusIIVirInstData.SampleInfo.SampleResultData.Add(vial, vial, value);
                m_TriPlusIIVirInstData.SampleInfo.SampleResultData.Update(vial, value);
            }
        }

        /// <summary>
        /// Moves every non-sample entry (for example the barcode reads that SetupBarcodeSamples
        /// inserts) out of SampleDef and into the command dictionaries. After this, loops over
        /// SampleDef see only real samples. Callers run MonitorSampleResultData first: the barcode
        /// entries are the ones flagged to monitor results, and they are no longer in SampleDef
        /// once this method has run.
        /// </summary>
        private void MonitorCommandStatus()
        {
            // Walks from the end, so RemoveAt(i) only shifts entries that have already been
            // visited.
            for (int i = m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList.Count - 1; i >= 0; i--)
            {
                if (m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].IsSampleType == false)
                {
                    m_PalPlusDriverData.CommandInfos.Add(m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].SampleID, null);
                    m_PalPlusDriverData.CommandDefs.Add(m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].SampleID, m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i]);
                    m_TriPlusIIVirInstData.SampleInfo.SampleDef.RemoveAt(i);
                }
                else
                {
                    continue;
                }
            }
        }

        /// <summary>
        /// Queues every SampleDef entry with the driver and starts the run. It does nothing when
        /// SampleDef is empty, so no StartRun call reaches the driver in that case.
        /// </summary>
        private void StartRun()
        {
            if (m_TriPlusIIVirInstData.SampleInfo.SampleDef.Count > 0)
            {
                //Add vial parameter to Sample
                for (int i = 0; i < m_TriPlusIIVirInstData.SampleInfo.SampleDef.Count; i++)
                {
                    // Only methods that declare a sampleIndex parameter get sampleIndex and
                    // sampleRack filled in from the vial, and this happens before queueing.
                    if (!String.IsNullOrEmpty(m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].VialID)
                        && m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].IsHasSampleIndexParameter)
                    {
                        // Passed by ref, so a null collection is replaced on the entry itself.
                        AddSampleParameterForVial(ref m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].SampleParameterCollection, m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].VialID);
                    }
                    if (m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].IsSampleType)
                    {
                        // Each sample is queued Repetition times in a row. Non-sample entries are
                        // queued once.
                        for (int j = 0; j < m_TriPlusIIVirInstData.SampleInfo.Repetition; j++)
                        {
                            m_driverService.QueueForRun(m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].ScriptName, m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].DisplayName, m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].SampleParameterCollection);
                            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " Method name: " + m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].ScriptName + " VialID: " + m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].VialID);
                        }
                    }
                    else
                    {
                        m_driverService.QueueForRun(m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].ScriptName, m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].DisplayName, m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].SampleParameterCollection);
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " Method name: " + m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].ScriptName + " VialID: " + m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].VialID);
                    }
                    if (m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].SampleParameterCollection != null)
                    {
                        foreach (var k in m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].SampleParameterCollection.ParameterNames)
                        {
                            if (!m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].SampleParameterCollection.IsQuantity(k))
                                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + String.Format(" {0}: {1}", k, m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].SampleParameterCollection.GetValue(k)));
                            else
                                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + String.Format(" {0}: {1} ({2})", k, m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].SampleParameterCollection.GetValue(k), m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].SampleParameterCollection.GetValue<Quantity>(k).Unit));
                        }
                    }
                }

                //Repetition
                if (m_TriPlusIIVirInstData.SampleInfo.Repetition > 1)
                {
                    try
                    {
                        // Rebuilds SampleDef so it holds one entry per queued job, in queue order.
                        // For example, 2 vials with Repetition 3 give 6 jobs and 6 entries, with
                        // rows r, r+1, r+2 for each vial. If this throws, SampleDef keeps one
                        // entry per vial.
                        SampleDef sampleDef = new SampleDef();
                        for (int i = 0; i < m_TriPlusIIVirInstData.SampleInfo.SampleDef.Count; i++)
                        {
                            if (m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].IsSampleType)
                            {
                                for (int j = 1; j <= m_TriPlusIIVirInstData.SampleInfo.Repetition; j++)
                                {
                                    //Note - the same vial has to be injected consecutive to generate the avarage result
                                    sampleDef.Add(m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].SequenceRow + (j - 1),
                                    m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].VialID,
                                    m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].ScriptName,
                                    m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].DisplayName,
                                    m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].MethodParameters,
                                    m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].SampleParameterCollection,
                                    m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].IsSampleType,
                                    m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].IsHasSampleIndexParameter,
                                    m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].IsMonitorResult);
                                }
                            }
                            else
                            {
                                sampleDef.Add(
                                m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].SequenceRow,
                                m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].VialID,
                                m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].ScriptName,
                                m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].DisplayName,
                                m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].MethodParameters,
                                m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].SampleParameterCollection,
                                m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].IsSampleType,
                                m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].IsHasSampleIndexParameter,
                                m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList[i].IsMonitorResult);
                            }
                        }
                        m_TriPlusIIVirInstData.SampleInfo.SampleDef = sampleDef;
                        LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " StartRun - Regenerate SampleDefList with repetitive vials - Number of samples: " + sampleDef.Count.ToString());
                    }
                    catch (Exception err)
                    {
                        LogUtility.LogError(err);
                    }
                }

                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:StartRun - Begin m_driverService.StartRun()");
                // One call starts everything queued above. AddSampleRange then pairs these IDs
                // with the SampleDef entries, which is why SampleDef holds one entry per queued
                // job.
                IEnumerable<string> jobIds = this.m_driverService.StartRun(false, null).JobIDs;
                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:StartRun - End m_driverService.StartRun()");

                // The job IDs returned here become the sample IDs that every tracking dictionary
                // and the job-update lookup are keyed by.
                this.m_TriPlusIIVirInstData.SampleInfo.SampleDef.AddSampleRange(jobIds);

                string sampleIds = "";
                foreach (var jobId in jobIds)
                {
                    sampleIds = sampleIds + " " + jobId;
                }
                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:StartRun - SampleIDs : " + sampleIds);
            }
        }
        /// <summary>
        /// A vial with no matching position leaves the collection unchanged. A null collection is
        /// replaced by an empty one.
        /// </summary>
        private void AddSampleParameterForVial(ref ParameterCollection parameterCollection, string vial)
        {
            try
            {
                if (parameterCollection == null)
                    parameterCollection = new ParameterCollection();
                // The vial text is turned into a location before lookup; sampleRack gets the tray
                // address, not the tray name.
                ISamplePosition sp = m_ConfigurationService.GetVial(TrayLocationHelper.ConvertToVialLocation2(ConfigurationService, vial));
                if (sp != null)
                {
                    parameterCollection.SetValue("sampleIndex", sp.Index);
                    parameterCollection.SetValue("sampleRack", sp.TrayAddress);
                }
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
        }
        /// <summary>
        /// Inserts one CmdReadBarcode entry per vial from startPos onward, marked as not a sample
        /// and as monitoring its result. Entries before startPos get no barcode read. Without
        /// barcode method parameters, it only registers an empty result for each vial.
        /// </summary>
        private void SetupBarcodeSamples(int startPos)
        {
            try
            {
                if (m_TriPlusIIVirInstData.SampleInfo.BarcodeMethodParameters != null
                    && m_TriPlusIIVirInstData.SampleInfo.BarcodeMethodParameters.Count > 0)
                {
                    ParameterCollection pc = GetParameterCollection(m_TriPlusIIVirInstData.SampleInfo.BarcodeSampleParameters);

                    int slct = m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList.Count;
                    if (slct > startPos)
                    {
                        // Vial and row lists are snapshots taken before anything is inserted, so
                        // index i always names the original entry even as SampleDef grows.
                        List<string> sampleSlotList = m_TriPlusIIVirInstData.SampleInfo.SampleDef.GetVialIDList();
                        List<int> sampleRowList = m_TriPlusIIVirInstData.SampleInfo.SampleDef.GetVialSequenceRowList();
                        int insertPosition = 0;
                        List<string> existVialIDForExclusive = new List<string>();
                        // Whether the barcode script declares sampleIndex decides if StartRun
                        // fills in the position for each read.
                        bool isHasSampleIndexParameter = IsHasSampleIndexParameter(m_TriPlusIIVirInstData.SampleInfo.BarcodeScriptName, "");

                        // Goes backwards so that each insert at or before i leaves the
                        // not-yet-visited lower indices unchanged.
                        for (int i = sampleSlotList.Count - 1; i >= startPos; i--)
                        {
                            if (m_TriPlusIIVirInstData.SampleInfo.IsExclusive == false)
                            {
                                // In the non-exclusive case each read lands directly in front of
                                // its own sample. For example, [A, B, C] becomes [readA, A, readB,
                                // B, readC, C].
                                insertPosition = i;
                                m_TriPlusIIVirInstData.SampleInfo.SampleDef.Insert(insertPosition, sampleRowList[i],
                                    sampleSlotList[i],
                        m_TriPlusIIVirInstData.SampleInfo.BarcodeScriptName,
                        sampleSlotList[i],
                        m_TriPlusIIVirInstData.SampleInfo.BarcodeMethodParameters,
                        pc, false, isHasSampleIndexParameter, true);
                            }
                            else
                            {
                                //No insert for overlapped method during an exclusive method!
                                if (existVialIDForExclusive.Contains(sampleSlotList[i]) == false)
                                {
                                    // In the exclusive case insertPosition stays 0, so all reads
                                    // go to the front, one per distinct vial, in original order.
                                    // For example, [A, A, B] becomes [readA, readB, A, A, B].
                                    m_TriPlusIIVirInstData.SampleInfo.SampleDef.Insert(insertPosition, sampleRowList[i],
                                        sampleSlotList[i],
                        m_TriPlusIIVirInstData.SampleInfo.BarcodeScriptName,
                        sampleSlotList[i],
                        m_TriPlusIIVirInstData.SampleInfo.BarcodeMethodParameters,
                        pc, false, isHasSampleIndexParameter, true);
                                    existVialIDForExclusive.Add(sampleSlotList[i]);
                                }
                            }
                        }
                    }
                }
                else
                {
                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:SetupBarcodeSamples - There is no methodParameters");
                    int slct = m_TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList.Count;
                    if (slct > startPos)
                    {
                        List<string> sampleSlotList = m_TriPlusIIVirInstData.SampleInfo.SampleDef.GetVialIDList();
                        for (int i = sampleSlotList.Count - 1; i >= startPos; i--)
                        {
                            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager:SetupBarcodeSamples - AddSampleResultData - Vial = " + sampleSlotList[i]);
                            // Walks from the end and registers an empty result keyed by each vial,
                            // so lookups by vial still find one.
                            AddSampleResultData(sampleSlotList[i], "");
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
        }
        /// <summary>
        /// Drops the client's types but leaves its alive-time entry in place.
        /// </summary>
        private void RemoveClientMonitor(string name)
        {
            if (m_ClientNameToMonitorTypes.ContainsKey(name))
            {
                m_ClientNameToMonitorTypes.Remove(name);
            }
        }

        /// <summary>
        /// Stops at the first job with an error (retValue true, hasError true), or at the first job
        /// that is untracked, unfinished, or finished with its result slot still unfilled (retValue
        /// false). Only finished jobs with a result are added to the list.
        /// </summary>
        private void ProcessSampleResult(IDictionary<string, SampleInfoValue> iDictionary, TriPlusIIVirInstData triPlusIIVirInstData,
            ref bool retValue,
            ref bool hasError,
            ref string errMsg,
            ref List<SampleResultInfo> retrieveResultList,
            IDictionary<string, SampleValue> sampleDefs)
        {
            foreach (string k in iDictionary.Keys)
            {
                SampleInfoValue infoValue = iDictionary[k];
                // The error check comes before the null check; CheckSampleError returns false for
                // null, so an untracked entry falls to the else.
                if (CheckSampleError(infoValue, ref errMsg, sampleDefs[k].IsSampleType, triPlusIIVirInstData.SampleInfo.IsOfflineCommand))
                {
                    retValue = true;
                    hasError = true;
                    break;
                }
                if (infoValue != null)
                {
                    if (iDictionary[k].HasCompleted == false)
                    {
                        retValue = false;
                        break;
                    }
                    else
                    {
                        // A finished job without a result slot is passed over, and the scan
                        // continues.
                        if (triPlusIIVirInstData.SampleInfo.SampleResultData.IsExist(k))
                        {
                            SampleResultInfo resultInfo = triPlusIIVirInstData.SampleInfo.SampleResultData.Get(k);
                            if (resultInfo.IsHasResult)
                            {
                                retrieveResultList.Add(resultInfo);
                            }
                            else
                            {
                                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager::ProcessSampleResult() - Check data synchronization!!!");
                                retValue = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    retValue = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Example: sampleDelta 2 from the 5th position gives the 7th, and sampleDelta 0 gives the
        /// vial itself.
        /// </summary>
        private ISamplePosition GetSamplePositionForSampleDelta(string vial, int sampleDelta)
        {
            ISamplePosition sp = null;
            try
            {
                int numVials = 0;
                IEnumerable<ISamplePosition> strVials = m_ConfigurationService.GetVialRange();
                numVials = strVials.Count();
                // The current vial is found by object.Equals against each position of a fresh
                // listing.
                ISamplePosition curSampleVial = m_ConfigurationService.GetVial(vial);
                var it = strVials.GetEnumerator();

                ISamplePosition pos = null;
                while (pos == null)
                {
                    // The MoveNext result is not checked; the loop ends when Current reads null.
                    it.MoveNext();

                    if (it.Current != null)
                    {
                        if (object.Equals(it.Current, curSampleVial))
                        {
                            pos = it.Current;

                        }
                    }
                    else { break; }
                }

                if (pos != null)
                {
                    int i = 0;
                    while (i < sampleDelta)
                    {
                        it.MoveNext();
                        if (it.Current == null)
                        {
                            break;
                        }
                        i++;
                    }
                    if (it.Current != null)
                    { sp = it.Current; }
                }
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
            return sp;

        }
        #endregion
        #region Remoting
        #region Server
        #region PalPlusDriver

        void m_SchedulerStatusControlCollector_NewDataCollected(object sender, EventArgs e)
        {
            try
            {
                // Each event replaces the bytes with the newest package.
                ControlCollectorDataPackage dataPackage = m_SchedulerStatusControlCollector.PackAndClear();
                if (dataPackage != null)
                {
                    SchedulerControlCollectorData = dataPackage.ToByteArray();
                }
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
        }

        /// <summary>
        /// Runs without m_Lock. Only SignalInjected is acted on.
        /// </summary>
        private void m_driver_NotificationReceived(object sender, NotificationEventArgs e)
        {
            try
            {
                LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager::m_driver_NotificationReceived() " + e.Event.ToString() + " " + e.Origin);
                if (PalPlusNotificationEvent.SignalInjected == e.Event)
                {
                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " TriPlusIIInstrumentManager::m_driver_NotificationReceived() - PalPlusNotificationEvent.SignalInjected - TimeStamp = " + e.Timestamp.ToString());
                    // Set outside m_Lock from the driver's thread; StartSequence clears it when it
                    // starts tracking the next sample.
                    this.m_TriPlusIIVirInstData.SampleInfo.IsPreviousSampleInjected = true;

                    if (this.SampleInjected != null)
                    {
                        DataEventArgs args = new DataEventArgs("", e.Timestamp);
                        this.SampleInjected(this, args);
                    }
                }
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
        }

        /// <summary>
        /// The event is forwarded even for an empty message. Only non-empty messages are audited.
        /// </summary>
        private void m_driver_StatusMessageChanged(object sender, StatusMessageEventArgs e)
        {
            string message = e.Message;
            if (!String.IsNullOrEmpty(message))
            {
                m_auditMessage(BrimerelLCTriPlusRSHAuditLevel.General, message);
            }
            if (this.SamplerStatusMessage != null)
            {
                this.SamplerStatusMessage(this, new DataEventArgs("message", message));
            }
        }

        /// <summary>
        /// Runs on the driver's event thread without m_Lock. It applies the error reactions and
        /// stores the latest job state by job ID for GetSampleStatus.
        /// </summary>
        void m_driverService_JobUpdated(object sender, JobEventArgs e)
        {
            try
            {
                IJobInfo jobInfo = e.JobInfo;
                LogIJobInfoToLogUtility(jobInfo);

                //Error reactions
                {
                    bool SchedulerService_AbortRun_AfterCmdReadBarcode = false;
                    bool auditMessage_Abort_AfterSequenceTerminated = false;
                    bool sampleMethodScriptDone_After_NoError = false;
                    bool sampleMethodScriptDone_After_SkipMissingVial = false;
                    bool is_ErrorReactionMode_OnMissingVialContinue_error = (ErrorHandleMode == ErrorReactionMode.OnMissingVialSkip
                        || ErrorHandleMode == ErrorReactionMode.OnMissingVialContinue
                        || ErrorHandleMode == ErrorReactionMode.OnMissingVialContinueStepResult);
                    // An error with code id 401 is treated as a missing vial. It is skipped only
                    // under the three missing-vial reaction modes.
                    bool hasErrorCodeId401_MissingVial = (jobInfo.Errors.Count(it => it.ErrorCodeId == 401) > 0);
                    bool skipMissingVial = is_ErrorReactionMode_OnMissingVialContinue_error && hasErrorCodeId401_MissingVial;

                    // Any job whose method name starts with CmdReadBarcode and reports an error
                    // aborts the whole run, unless it is a skipped missing vial.
                    if (jobInfo.MethodName.StartsWith("CmdReadBarcode") && jobInfo.Errors.Count() > 0 && !skipMissingVial)
                    {
                        m_auditMessage(BrimerelLCTriPlusRSHAuditLevel.Error, jobInfo.ErrorMessage);
                        // The abort is issued from inside the event handler, without m_Lock.
                        m_driverService.AbortRun();
                        SchedulerService_AbortRun_AfterCmdReadBarcode = true;
                    }

                    if (jobInfo.SequenceTerminated == true)
                    {
                        // Completion is reported only for terminated jobs, with the position taken
                        // from the job's sample location.
                        if (jobInfo.HasError == false)
                        {
                            if (this.SampleMethodScriptDone != null)
                            {
                                this.SampleMethodScriptDone(this, GetSampleIdentifierFromJobInfo(jobInfo));
                                sampleMethodScriptDone_After_NoError = true;
                            }
                        }
                        else
                        {
                            // A skipped missing vial is still reported through
                            // SampleMethodScriptDone, as if the job had succeeded.
                            if (skipMissingVial)
                            {
                                m_auditMessage(BrimerelLCTriPlusRSHAuditLevel.Detail, jobInfo.MethodName + ": " + jobInfo.ErrorMessage);
                                if (this.SampleMethodScriptDone != null)
                                {
                                    this.SampleMethodScriptDone(this, GetSampleIdentifierFromJobInfo(jobInfo));
                                    sampleMethodScriptDone_After_SkipMissingVial = true;
                                }
                            }
                            else
                            {
                                m_auditMessage(BrimerelLCTriPlusRSHAuditLevel.Error, jobInfo.MethodName + ": " + jobInfo.ErrorMessage);
                                auditMessage_Abort_AfterSequenceTerminated = true;
                            }
                        }
                    }
                    LogJobUpdatedToLogUtility(SchedulerService_AbortRun_AfterCmdReadBarcode,
                        auditMessage_Abort_AfterSequenceTerminated,
                        sampleMethodScriptDone_After_NoError,
                        sampleMethodScriptDone_After_SkipMissingVial,
                        is_ErrorReactionMode_OnMissingVialContinue_error,
                        hasErrorCodeId401_MissingVial,
                        skipMissingVial);
                }

                // Intermediate updates with an execution log are audited. A terminated job's log
                // is audited by LogIJobInfoToLogUtility only when it has errors.
                if (jobInfo.SequenceTerminated == false
                    && !String.IsNullOrEmpty(jobInfo.GetExecutionLog()))
                {
                    string executionLog = jobInfo.GetExecutionLog();
                    m_auditMessage(BrimerelLCTriPlusRSHAuditLevel.Detail, executionLog.Replace(",", "\r\n"));
                }

                // Each string result raises SampleBarcodeRead and writes an audit line with the
                // vial in underscore format.
                if (e.JobInfo.RetrieveResult() is string)
                {
                    string barcode = (string)e.JobInfo.RetrieveResult();

                    if (this.SampleBarcodeRead != null)
                    {
                        this.SampleBarcodeRead(this, new DataEventArgs("barcode", barcode));
                    }

                    m_auditMessage(BrimerelLCTriPlusRSHAuditLevel.Detail, "Vial = " + TrayLocationHelper.ConvertLocationToUnderscoreFormat(e.JobInfo.SampleLocation.Location) + " has Barcode = " + barcode);
                }
                // Snapshot of the job fields, stored for GetSampleStatus to copy on the next poll.
                SampleInfoValue sampleInfoValue2 = new SampleInfoValue();
                sampleInfoValue2.HasCompleted = e.JobInfo.HasCompleted;
                sampleInfoValue2.HasError = e.JobInfo.HasError;
                sampleInfoValue2.SampleState = e.JobInfo.JobState;
                sampleInfoValue2.ErrorMessage = e.JobInfo.ErrorMessage;
                sampleInfoValue2.Result = e.JobInfo.RetrieveResult();
                sampleInfoValue2.ExecutionLog = e.JobInfo.GetExecutionLog();
                sampleInfoValue2.ResultState = e.JobInfo.JobResult;
                // Later updates for the same job replace earlier ones. The dictionary is locked on
                // itself, not on m_Lock: this event can come under the driver's batch lock, which
                // StopRun takes while holding m_Lock.
                lock (m_TriPlusIIVirInstData.SampleInfo.SampleInfoValueDic)
                {
                    if (m_TriPlusIIVirInstData.SampleInfo.SampleInfoValueDic.Keys.Contains(e.JobInfo.JobId))
                    {
                        m_TriPlusIIVirInstData.SampleInfo.SampleInfoValueDic[e.JobInfo.JobId] = sampleInfoValue2;
                    }
                    else
                    {
                        m_TriPlusIIVirInstData.SampleInfo.SampleInfoValueDic.Add(e.JobInfo.JobId, sampleInfoValue2);
                    }
                }
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
        }

        /// <summary>
        /// Writes only the flags that are true, between the begin and end markers, as one log
        /// entry.
        /// </summary>
        private static void LogJobUpdatedToLogUtility(bool schedulerService_AbortRun_AfterCmdReadBarcode,
            bool auditMessage_Abort_AfterSequenceTerminated,
            bool sampleMethodScriptDone_After_NoError,
            bool sampleMethodScriptDone_After_SkipMissingVial,
            bool is_ErrorReactionMode_OnMissingVialContinue_error,
            bool hasErrorCodeId401_MissingVial,
            bool skipMissingVial)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine();
            sb.AppendLine("--- m_driverService_JobUpdated begin");
            if (hasErrorCodeId401_MissingVial)
                sb.Append(String.Format(" hasErrorCodeId401_MissingVial = {0}", hasErrorCodeId401_MissingVial));
            if (is_ErrorReactionMode_OnMissingVialContinue_error)
                sb.Append(String.Format(" is_ErrorReactionMode_OnMissingVialContinue_error = {0}", is_ErrorReactionMode_OnMissingVialContinue_error));
            if (skipMissingVial)
                sb.Append(String.Format(" skipMissingVial = {0}", skipMissingVial));
            if (schedulerService_AbortRun_AfterCmdReadBarcode)
                sb.Append(String.Format(" schedulerService_AbortRun_AfterCmdReadBarcode = {0}", schedulerService_AbortRun_AfterCmdReadBarcode));
            if (auditMessage_Abort_AfterSequenceTerminated)
                sb.Append(String.Format(" auditMessage_Abort_AfterSequenceTerminated = {0}", auditMessage_Abort_AfterSequenceTerminated));
            if (sampleMethodScriptDone_After_NoError)
                sb.Append(String.Format(" sampleMethodScriptDone_After_NoError = {0}", sampleMethodScriptDone_After_NoError));
            if (sampleMethodScriptDone_After_SkipMissingVial)
                sb.Append(String.Format(" sampleMethodScriptDone_After_SkipMissingVial = {0}", sampleMethodScriptDone_After_SkipMissingVial));
            sb.AppendLine();
            sb.Append("--- m_driverService_JobUpdated end");
            LogUtility.LogMessage(sb.ToString());
        }

        /// <summary>
        /// The named position uses the same underscore format that RunInjection matches, so
        /// completions can be paired with requested injections.
        /// </summary>
        private static SampleEventArgs GetSampleIdentifierFromJobInfo(IJobInfo jobInfo)
        {
            // The job's sample location must be set; a job without one throws here.
            string methodName = jobInfo.MethodName;
            ISamplePosition sampleLocation = jobInfo.SampleLocation;
            string location = sampleLocation.Location;
            string namedPosition = TrayLocationHelper.ConvertLocationToUnderscoreFormat(location);
            var sampleIdentifier = new SampleIdentifier();
            sampleIdentifier.MethodName = methodName;
            sampleIdentifier.NamedPosition = namedPosition;
            return new SampleEventArgs(sampleIdentifier);
        }

        /// <summary>
        /// Jobs with errors are logged at NoError level instead of Verbose. The execution log is
        /// audited only for terminated jobs with errors.
        /// </summary>
        private void LogIJobInfoToLogUtility(IJobInfo jobInfo)
        {
            LogUtility.Log.MessageType messageType = (LogUtility.Log.MessageType.Verbose);
            if (jobInfo.HasError)
            {
                messageType = (LogUtility.Log.MessageType.NoError);
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendLine();
            sb.AppendLine(" --- LogIJobInfoToLogUtility begin");
            sb.Append(" MethodName = " + jobInfo.MethodName);
            // sampleRack and sampleIndex appear only when the job carries them.
            if (jobInfo.SampleParameters.HasParameter("sampleRack"))
            {
                var sampleRack = jobInfo.SampleParameters["sampleRack"];
                sb.Append(" SampleRack = " + sampleRack.ToString());
            }
            if (jobInfo.SampleParameters.HasParameter("sampleIndex"))
            {
                var sampleIndex = jobInfo.SampleParameters["sampleIndex"];
                sb.Append(" SampleIndex = " + sampleIndex.ToString());
            }
            sb.AppendLine();
            sb.Append(" JobState = " + jobInfo.JobState.ToString());
            if (jobInfo.JobResult != PalPlusSampleResult.Unknown)
            {
                sb.Append(" JobResult = " + jobInfo.JobResult.ToString());
            }
            var retrieveResult = jobInfo.RetrieveResult();
            if (retrieveResult != null)
            {
                sb.Append(" RetrieveResult() = " + retrieveResult.ToString());
            }
            if (jobInfo.HasCompleted)
            {
                sb.Append(" HasCompleted = " + jobInfo.HasCompleted.ToString());
            }
            if (jobInfo.SequenceTerminated)
            {
                sb.Append(" SequenceTerminated = " + jobInfo.SequenceTerminated.ToString());
            }
            if (jobInfo.SequenceAborted)
            {
                sb.Append(" SequenceAborted = " + jobInfo.SequenceAborted.ToString());
            }
            if (jobInfo.SkippedSample)
            {
                sb.Append(" SkippedSample = " + jobInfo.SkippedSample.ToString());
            }
            sb.AppendLine(" JobID = " + jobInfo.JobId);
            // HasError is printed only together with a non-empty error message.
            if (!String.IsNullOrEmpty(jobInfo.ErrorMessage))
            {
                sb.Append(" HasError = " + jobInfo.HasError.ToString());
                sb.AppendLine(" ErrorMessage = " + jobInfo.ErrorMessage);
            }

            if (jobInfo.Errors != null && jobInfo.Errors.Count() > 0)
            {
                sb.AppendLine("JobInfo.Errors:");
                foreach (var error in jobInfo.Errors)
                {
                    sb.AppendLine("ErrorCode: " + error.ErrorCode.ToString());
                    sb.AppendLine("ErrorCodeId: " + error.ErrorCodeId.ToString());
                    sb.AppendLine("FormattedErrorCodeId: " + error.FormattedErrorCodeId);
                    sb.AppendLine("Message: " + error.Message);
                }
            }

            string executionLog = jobInfo.GetExecutionLog();
            if (executionLog != null && jobInfo.HasError && jobInfo.SequenceTerminated)
            {
                m_auditMessage(BrimerelLCTriPlusRSHAuditLevel.Detail, executionLog.Replace(",", "\r\n"));
                sb.AppendLine("ExecutionLog:");
                sb.AppendLine(executionLog);
            }
            sb.Append(" --- LogIJobInfoToLogUtility end");
            LogUtility.LogMessage(sb.ToString(), messageType);
        }
        #endregion
        #endregion
        #endregion
    }
}
