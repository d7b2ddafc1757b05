/*
 * Wraps a sampler instrument manager as a single-instance WCF service that implements the generic
 * and the sampler-specific virtual-instrument interfaces. Nearly every call is forwarded to
 * TriPlusIIInstrumentManager behind an alive or connected check, and exceptions are logged and
 * turned into false, null or empty results instead of being thrown. Connect arms a status poll
 * timer that keeps itself running while the link holds, and AddClientMonitor and
 * RemoveClientMonitor drive a second, one-minute timer. Some state carries over between calls:
 * ValidateMethodForRun stores the method that StartReadBarcode later uses, ValidateVial leaves a
 * message that GetNextVial hands out, and ExtractInjectionVolumeFromMethod sets the volume that
 * GetInjectionVolume returns. Events from the manager are raised again as this service's events.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.ServiceModel;
using System.Timers;
using System.Threading;
using System.IO;
using System.Net;
using System.Diagnostics;

using Brimerel.TriPlusII.Definitions;
using Brimerel.TriPlusII.DataObjects;
using Brimerel.TriPlusII.Instrument;
using Brimerel.TriPlusII.Utilities;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.DataExchange;
using Brimerel.GCMS.Services;
using Brimerel.GCMS.Xcalibur;



namespace Brimerel.TriPlusII.Services
{
    /// <summary>
    /// A single instance and single concurrency mean WCF serialises service calls. Timer callbacks
    /// still run on pool threads and rely on the locks below.
    /// </summary>
    [ServiceBehavior(Namespace = "Brimerel.TriPlusII.Services",
                     InstanceContextMode = System.ServiceModel.InstanceContextMode.Single,
                     ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Single)]
    internal class TriPlusIIVirInstService : ITriPlusIIVirtualInstrument, IVirtualInstrument
    {
        #region Class constants

        /// <summary>
        /// Holds the string "1", used in two ways. GetNextVial returns it through strNextVial when
        /// no next position can be worked out, and ValidateVial stores it as the pending message
        /// when the placeholder probe fails.
        /// </summary>
        private const string ValidVial = "1";

        #endregion

        #region Private members

        /// <summary>
        /// Polls the manager's status. The 1000 ms set here is replaced in the constructor by
        /// statusTimerInterval. The timer object is also the lock that keeps a poll and the arming
        /// step in Connect from running together.
        /// </summary>
        private System.Timers.Timer m_timerCheckStatus = new System.Timers.Timer(1000);
        /// <summary>
        /// Fires once a minute while at least one client monitor is set up. Its interval is not
        /// changed anywhere else. The object also serves as the lock around changes to the monitor
        /// list and the periodic monitor check.
        /// </summary>
        private System.Timers.Timer m_timerClientMonitor = new System.Timers.Timer(60 * 1000);
        /// <summary>
        /// Set once in the constructor. Every hardware operation and every cached status value in
        /// this class is reached through this manager.
        /// </summary>
        private TriPlusIIInstrumentManager m_instrument;

        /// <summary>
        /// Loaded from the configuration store when the service is built and replaced as a whole by
        /// SetConfiguration. Connect reads it for the client role, error reaction, barcode flag,
        /// sampler type and address, and GetInstStatus reads it for the device name, so a new
        /// configuration affects the connection only at the next Connect.
        /// </summary>
        private TriPlusIIConfigurationData m_configurationData;

        /// <summary>
        /// Written only by ExtractInjectionVolumeFromMethod and read back by GetInjectionVolume. A
        /// value of -1 means no volume was found.
        /// </summary>
        private double m_InjectionVolume = -1;
        /// <summary>
        /// Inject treats -1 as "no row", and the field starts at -1.
        /// </summary>
        private int m_sampleRow = -1;

        //For GetNextVial
        private string VialErrorMessage = "";

        // FromValidateMethod
        private string m_methodName;
        /// <summary>
        /// Written by ValidateMethodForRun together with m_methodName and m_methodScript.
        /// StartReadBarcode passes these parameters to GetBarcodeInformation and passes
        /// m_methodName to the overlap check.
        /// </summary>
        private IDictionary<string, DataValue> m_methodParameters;
        private string m_methodScript;
        #endregion
        #region Public Event
        /// <summary>
        /// SampleInjected, SampleMethodScriptDone, SampleBarcodeRead and SamplerStatusMessage are
        /// raised again from the manager's events with the manager's sender and arguments.
        /// SyringeExchanged is raised only by SetSyringeConfiguration, with this service as sender.
        /// </summary>
        public event DataEventHandler SampleInjected;
        public event DataEventHandler SyringeExchanged;
        public event SampleEventHandler SampleMethodScriptDone;
        public event DataEventHandler SampleBarcodeRead;
        public event DataEventHandler SamplerStatusMessage;
        #endregion

        #region Constructors

        ///<summary>
        ///constructor
        ///</summary>
        public TriPlusIIVirInstService(TriPlusIIInstrumentManager instrument, int statusTimerInterval)
        {
            // Debug.Assert is checked only in debug builds. In a release build a null manager
            // fails later, at the first subscription below.
            Debug.Assert(instrument != null);

            // Builds a configuration manager only to read its DataInfo. The manager object is not
            // kept after the constructor returns.
            var configurationManager = new TriPlusIIConfigurationManager(false);
            m_configurationData = configurationManager.DataInfo;

            m_instrument = instrument;

            //set delegate to notify asynchronous events
            m_instrument.SampleInjected += new DataEventHandler(m_instrument_SampleInjected);
            // With these subscriptions in place, manager events reach service clients through the
            // forwarding handlers at the end of the class. They are removed again in the
            // finaliser.
            m_instrument.SampleMethodScriptDone += new SampleEventHandler(m_instrument_SampleMethodScriptDone);
            m_instrument.SampleBarcodeRead += new DataEventHandler(m_instrument_SampleBarcodeRead);
            m_instrument.SamplerStatusMessage += new DataEventHandler(m_instrument_SamplerStatusMessage);
            // setup status-check timer
            m_timerCheckStatus.Enabled = false;
            // Both timers start disabled, so nothing polls until Connect succeeds or a client
            // monitor is added.
            m_timerCheckStatus.AutoReset = true;
            m_timerCheckStatus.Interval = statusTimerInterval;
            // System.Timers.Timer raises Elapsed on a thread-pool thread. This is why the handler
            // locks even though WCF serialises the service calls.
            m_timerCheckStatus.Elapsed += new ElapsedEventHandler(TimerCheckStatus_Elapsed);

            // setup client monitor timer
            m_timerClientMonitor.Enabled = false;
            // AutoReset stays on, but the Elapsed handler switches the timer off first and turns
            // it back on only when monitors remain.
            m_timerClientMonitor.AutoReset = true;
            m_timerClientMonitor.Elapsed += new ElapsedEventHandler(TimerClientMonitor_Elapsed);
        }

        /// <summary>
        /// Unsubscribing with new delegate instances works because delegate removal matches on
        /// target and method. Failures are only logged because the finaliser must not throw.
        /// </summary>
        ~TriPlusIIVirInstService()
        {
            // The manager is subscribed in the constructor, so removing the handlers here lets the
            // manager stop calling into this object.
            try
            {
                m_instrument.SampleInjected -= new DataEventHandler(m_instrument_SampleInjected);
                m_instrument.SampleMethodScriptDone -= new SampleEventHandler(m_instrument_SampleMethodScriptDone);
                m_instrument.SampleBarcodeRead -= new DataEventHandler(m_instrument_SampleBarcodeRead);
                m_instrument.SamplerStatusMessage -= new DataEventHandler(m_instrument_SamplerStatusMessage);
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }

        #endregion

        #region Timer eventhandler

        /// <summary>
        /// Disables the timer while polling so that slow GetStatus calls do not overlap. Polling
        /// resumes only while connected, so a lost connection ends it until Connect restarts the
        /// timer.
        /// </summary>
        private void TimerCheckStatus_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Connect takes the same lock before it arms the timer, so a poll cannot run while
            // Connect is switching the timer on.
            lock (m_timerCheckStatus)
            {
                // deactivate timer
                this.m_timerCheckStatus.Enabled = false;
                try
                {
                    // GetStatus refreshes the manager's own state, and IsConnected is read from
                    // that state. An exception here is logged, and the connection test below still
                    // decides whether polling goes on.
                    m_instrument.GetStatus();
                }
                catch (Exception ex)
                {
                    LogUtility.LogError(ex);
                }

                // reactivate timer if service still is available
                if (m_instrument.IsConnected)
                {
                    this.m_timerCheckStatus.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Re-armed only while client monitors remain set up. Once the last one is removed, the
        /// timer stays off.
        /// </summary>
        private void TimerClientMonitor_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The timer is switched off before the lock is taken, so no new tick is queued while
            // the monitor check runs or waits.
            m_timerClientMonitor.Enabled = false;

            lock (m_timerClientMonitor)
            {
                try
                {
                    // Runs the manager's periodic client monitor check once per tick.
                    // IsSetupClientMonitor is read after the check, so the check itself may remove
                    // the last monitor and end the ticking.
                    m_instrument.CheckTimerClientMonitor();

                    if (m_instrument.IsSetupClientMonitor())
                    {
                        m_timerClientMonitor.Enabled = true;
                        m_timerClientMonitor.Start();
                    }
                }
                catch (Exception ex)
                {
                    LogUtility.LogError(ex);
                }
            }
        }
        #endregion
        #region Private method

        /// <summary>
        /// Only the status poll is halted. The client monitor timer is controlled separately by the
        /// monitor add and remove calls.
        /// </summary>
        private void Stop()
        {
            m_timerCheckStatus.Enabled = false;
        }

        /// <summary>
        /// Returns the manager's IsConnected as read after the attempt, and information is filled
        /// by the manager's Connect. A failed attempt is logged and gives false with whatever
        /// information the manager had set.
        /// </summary>
        private bool Connect(out string information)
        {
            information = string.Empty;

            // With no manager there is nothing to connect, and the caller gets false with empty
            // information.
            if (m_instrument == null)
            {
                return false;
            }

            // A connection that dropped because of an interrupt is treated as disconnected and
            // reconnected, even though IsConnected may still be true.
            if (m_instrument.IsConnected && !m_instrument.DisconnectedDueToInterrupt)
            {
                // An existing healthy connection is reused. Nothing is resent and the poll timer
                // is left as it is.
                return true; 
            }

            try
            {
                // The client role and the error reaction must be set before Connect, because they
                // are sent as part of connecting.
                if (m_configurationData.InstrumentMode == eInstrumentMode.LiquidChromatography)
                {
                    m_instrument.LCName = ClientRole.LcTriPlusIIDriver;
                }
                else
                {
                    m_instrument.LCName = ClientRole.LcTriPlusIIXcalDriver;
                }
                if(m_configurationData.ErrorHandleMode == eErrorHandleMode.AlwaysPause)
                {
                    m_instrument.ErrorHandleMode = Telbezo.Palplus.Integration.Driver.Scheduled.ErrorReactionMode.AlwaysPause;
                }
                else
                {
                    m_instrument.ErrorHandleMode = Telbezo.Palplus.Integration.Driver.Scheduled.ErrorReactionMode.AutoExecute;
                }
                
                // The barcode flag and the sampler type are also copied from the configuration
                // before connecting, so a changed configuration reaches the manager only through
                // this path.
                m_instrument.IsReadBarcode = m_configurationData.IsReadBarcode;
                m_instrument.TriPlusType = m_configurationData.TriPlusType;
                // The address and port come from the stored configuration, not from the caller.
                m_instrument.Connect(m_configurationData.IPAddress, m_configurationData.TCPPort, out information);
                
                // Status is read at once so that IsConnected reflects this attempt before the poll
                // timer is armed.
                m_instrument.GetStatus();

                if (m_instrument.IsConnected)
                {
                    lock (m_timerCheckStatus)
                    {
                        // Setup the timers
                        m_timerCheckStatus.Enabled = true;
                        // Start is called as well as setting Enabled. This has the same effect on
                        // a System.Timers.Timer, so the timer simply ends up running.
                        m_timerCheckStatus.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }

            // The connection state is read again even after an exception, so a failure that occurs
            // after the link is up can still give true.
            return m_instrument.IsConnected;
        }

        /// <summary>
        /// The poll is stopped only after the manager disconnects. If the manager's Disconnect
        /// throws, Stop is skipped, and the result depends on whether the manager still reports
        /// itself connected.
        /// </summary>
        private bool Disconnect()
        {
            try
            {
                m_instrument.Disconnect();
                // Polling stops here. Otherwise the Elapsed handler would keep querying status
                // until it saw IsConnected turn false.
                Stop();
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
            return !m_instrument.IsConnected;
        }

        /// <summary>
        /// Connects first and then initialises the manager. A failure at either step gives false,
        /// and information holds only what Connect produced.
        /// </summary>
        private bool Initialize(out string information)
        {
            information = string.Empty;

            // need to stop status timer while we connect
            m_timerCheckStatus.Enabled = false;

            // connect
            if (!Connect(out information))
            {
                return false;
            }

            //initialize the objects to run offline commands

            if (m_instrument.Initialize() == false)
            {
                // A failed initialisation drops the connection, so the instrument is not left
                // connected but uninitialised. The caller then has to call Initialize again.
                Disconnect();
                return false;
            }
            return true;
        }

        /// <summary>
        /// This is the strictest guard. It needs a manager, a connection and an alive instrument,
        /// and most hardware operations in this class use it.
        /// </summary>
        private bool IsInstrumentStatusAlive()
        {
            if (m_instrument == null 
                || !m_instrument.IsConnected
                || !m_instrument.IsAlive)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Needs only a manager and a connection. ChangeOperatingMode and IsLogicalConnected use
        /// this looser test, so they can act while the instrument is connected but not alive.
        /// </summary>
        private bool IsInstrumentStatusConnected()
        {
            if (m_instrument == null 
                || !m_instrument.IsConnected)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Only checks that a manager exists. IsHasSampleIndexParameter uses it because that call
        /// needs no hardware link.
        /// </summary>
        private bool IsInstrumentValid()
        {
            if (m_instrument == null)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region IVirtualInstrument implementation

        bool IVirtualInstrument.Connect(out string information)
        {
            // Each IVirtualInstrument entry point logs the instance ID and then delegates to the
            // matching private method, which does the work and the error handling.
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: IVirtualInstrument.Connect");
            information = string.Empty;

            return Connect(out information);
        }

        bool IVirtualInstrument.Disconnect()
        {
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: IVirtualInstrument.Disconnect");
            return Disconnect();
        }

        bool IVirtualInstrument.Initialize(out string information)
        {
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: IVirtualInstrument.Initialize");
            information = string.Empty;

            return Initialize(out information);
        }

        /// <summary>
        /// Returns the status the manager has last stored, without asking the hardware. It has no
        /// guard, so it answers even when disconnected.
        /// </summary>
        VirInstStatus IVirtualInstrument.GetStatus()
        {
            return m_instrument.TriPlusIIVirInstData.eStatus;
        }

        bool IVirtualInstrument.ChangeOperatingMode(OperatingMode newMode)
        {
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + String.Format(" TriPlusIIVirInstService: IVirtualInstrument.ChangeOperatingMode - New mode {0}", newMode));

            if (!IsInstrumentStatusConnected())
                return false;
            try
            {
                // OnLine and Standby both stop any running job. Every other mode is accepted with
                // no action and reports true, as long as the instrument is connected.
                switch (newMode)
                {
                    case OperatingMode.OnLine:
                    case OperatingMode.Standby:
                        {
                            m_instrument.StopRun();
                        }
                        break;
                    default:
                        break;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
            return false;
        }

        /// <summary>
        /// Reports success without locking anything. Locking of operations goes through
        /// LockOperation and UnlockOperation instead.
        /// </summary>
        bool IVirtualInstrument.Lock()
        {
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: IVirtualInstrument.Lock");
            return true;
        }

        bool IVirtualInstrument.Unlock()
        {
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: IVirtualInstrument.Unlock");
            return true;
        }

        /// <summary>
        /// Deserialises the method, optionally downloads a barcode-reading method first, downloads
        /// the method chosen by the working mode, and then starts the injection. All three steps
        /// are tried in order even when an earlier download failed.
        /// </summary>
        bool ITriPlusIIVirtualInstrument.RunInjection(byte[] methodDataInfo, bool isReadBarCode, double volume, string namedPosition, int position, ref bool lockError)
        {
            bool isDownloadBCMethodSuccess = false;
            bool isDownloadMethodSuccess = false;
            bool isRunSuccess = false;

            try
            {
                LcTriPlusII2017MethodData methodData = null;
                methodData = MethodUtility.Deserialize<LcTriPlusII2017MethodData>(methodDataInfo);

                if (methodData == null)
                {
                    // A method that cannot be deserialised ends the call before anything is sent
                    // to the instrument.
                    return false;
                }
                // This one dictionary is changed in place, and it is used both for the barcode
                // method's "tool" entry and for the main download and run.
                var parameters = methodData.GetMethodParameters();

                // The caller's volume overrides the volume stored in the method. Methods without
                // "sampleVolume" keep their own parameters unchanged.
                if (parameters.Keys.Contains("sampleVolume"))
                {
                    parameters["sampleVolume"].Value = volume;
                }

                if (isReadBarCode)
                {
                    // IndexOf returns -1 when the method has no "CmdReadBarcode" entry. The
                    // indexer then throws, and the catch turns that into a false result with
                    // nothing downloaded or run.
                    int index = methodData.MethodNames.IndexOf("CmdReadBarcode");
                    // Scripts are paired with names by position, so MethodScripts[i] is the script
                    // for MethodNames[i].
                    string scriptBarcode = methodData.MethodScripts[index];

                    IDictionary<string, DataValue> parameterBC = new Dictionary<string, DataValue>();
                    // Only the "tool" parameter is carried over to the barcode method. The method
                    // parameters must contain "tool", or the lookup throws.
                    parameterBC.Add("tool", parameters["tool"]);

                    // The barcode method is downloaded under the fixed name "CmdReadBarcode" with
                    // a parameter set that holds only the tool.
                    isDownloadBCMethodSuccess = m_instrument.DownloadMethod("CmdReadBarcode", parameterBC, scriptBarcode);
                    if (!isDownloadBCMethodSuccess)
                    {
                        LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService.RunInjection: DownloadMethod for " + scriptBarcode + " failed", LogUtility.Log.MessageType.Error);
                    }
                }
                else
                {
                    // With barcode reading off, this flag is set to true so that it does not
                    // affect the combined result.
                    isDownloadBCMethodSuccess = true;
                }

                // The script to run is picked by the working mode of the method. The mode's name
                // must appear in MethodNames, or the lookup throws and the call returns false.
                var methodName = methodData.GetMethodNameFromWorkingMode();

                int scriptIndex = methodData.MethodNames.IndexOf(methodName);
                string script = methodData.MethodScripts[scriptIndex];

                // The main method is downloaded with the parameters after the volume override, so
                // the instrument gets the caller's volume.
                isDownloadMethodSuccess = m_instrument.DownloadMethod(methodName, parameters, script);
                if (!isDownloadMethodSuccess)
                {
                    LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService.RunInjection: DownloadMethod for " + methodName + " failed", LogUtility.Log.MessageType.Error);
                }

                // The position is passed as int.MinValue and the position argument is ignored, so
                // the injection is located by namedPosition alone.
                isRunSuccess = m_instrument.RunInjection(methodName, isReadBarCode, parameters, volume, namedPosition, int.MinValue, ref lockError);

                if (!isRunSuccess)
                {
                    LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService.RunInjection: TriPlusIIInstrumentManager.RunInjection failed", LogUtility.Log.MessageType.Error);
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }

            // Succeeds only when the barcode download, the main method download and the run all
            // succeeded. When barcode reading is off, the barcode step counts as succeeded. A
            // failed download is only logged and does not stop the run being attempted, but it
            // still makes the result false.
            return (isDownloadBCMethodSuccess && isDownloadMethodSuccess && isRunSuccess);
        }

        /// <summary>
        /// Reads the sample volume from a serialised method without touching the instrument. It
        /// also stores the volume for GetInjectionVolume. There is no try block, so an exception
        /// thrown while deserialising reaches the caller.
        /// </summary>
        double ITriPlusIIVirtualInstrument.ExtractInjectionVolumeFromMethod(byte[] methodDataInfo)
        {
            IDictionary<string, DataValue> parameters = null;
            LcTriPlusII2017MethodData methodData = null;
            methodData = MethodUtility.Deserialize<LcTriPlusII2017MethodData>(methodDataInfo);
            if (methodData == null)
            {
                // An unreadable method resets the stored volume to -1 instead of keeping the
                // previous method's value.
                m_InjectionVolume = -1;
                return m_InjectionVolume;
            }
            parameters = methodData.GetMethodParameters();
            // -1 means "no volume". It is kept when the method has no sampleVolume parameter.
            m_InjectionVolume = -1;

            if (parameters.ContainsKey("sampleVolume"))
            {
                // The unit test is an exact, case-sensitive comparison with "mL". A unit spelled
                // any other way takes the unscaled branch.
                if (parameters["sampleVolume"].Unit == "mL")
                {
                    // Volumes given in mL are scaled to the smaller unit, so 0.005 mL becomes 5.
                    // Any other unit is taken as already in that unit.
                    m_InjectionVolume = (double)parameters["sampleVolume"].Value * 1000;
                }
                else
                {
                    m_InjectionVolume = (double)parameters["sampleVolume"].Value;
                }
            }

            return m_InjectionVolume;
        }

        /// <summary>
        /// Refuses unless the instrument is alive. An exception from the manager gives false after
        /// it is logged.
        /// </summary>
        bool IVirtualInstrument.StopRun()
        {
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: IVirtualInstrument.StopRun");
            try
            {
                if (IsInstrumentStatusAlive() == false)
                    return false;

                m_instrument.StopRun();
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
                return false;
            }
            return true;
        }

        bool IVirtualInstrument.InstrumentHasStopped(InstrumentType instType)
        {
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + String.Format(" TriPlusIIVirInstService: IVirtualInstrument.InstrumentHasStopped - Instrument type {0}", instType));
            // Reports true for any instrument type and does not check anything.
            return true;
        }

        #endregion

        #region ITriPlusIIVirtualInstrument implementation
        CheckAvailabilityResult ITriPlusIIVirtualInstrument.CheckAvailability(string strAddress, int port, string gcName,
                                                                bool checkAutosamplerEditionCheck, out string information)
        {
            // IPAddress.Parse throws on text that is not an IP address. That exception is not
            // caught here and goes back to the caller.
            IPAddress ipAddress = IPAddress.Parse(strAddress);

            information = string.Empty;

            // Unlike Connect, this uses the address passed in by the caller, not the stored
            // configuration.
            return m_instrument.CheckAvailability(ipAddress,
                                                    port,
                                                    gcName,
                                                    checkAutosamplerEditionCheck,
                                                    out information);
        }

        bool ITriPlusIIVirtualInstrument.IsSameModelConnected(string strAddress, int port, string gcName)
        {
            // The address is parsed in the same way as in CheckAvailability, and a malformed
            // address throws to the caller.
            IPAddress ipAddress = IPAddress.Parse(strAddress);

            return m_instrument.IsSameModelConnected(ipAddress,
                                                     port,
                                                     gcName);
        }

        bool ITriPlusIIVirtualInstrument.IsConnected()
        {
            // The public IsConnected gives the alive test, and IsLogicalConnected below gives the
            // bare connection test. An instrument that is connected but not alive therefore
            // returns false here and true there.
            return IsInstrumentStatusAlive();
        }
        bool ITriPlusIIVirtualInstrument.IsLogicalConnected()
        {
            return IsInstrumentStatusConnected();
        }
        bool ITriPlusIIVirtualInstrument.Inject(ref bool lockError)
        {
            // Returns false when the instrument is not alive or when starting the sequence throws.
            // Otherwise it returns the manager's result, or true when no row is set.
            bool ret = false;
            try
            {
                LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: IVirtualInstrument.Inject begin");
                if (IsInstrumentStatusAlive() == false)
                    return false;

                // -1 means no sample row has been set, so Inject reports success without starting
                // anything.
                if (m_sampleRow == -1)
                {
                    ret = true;
                    return ret;
                }
                // Starts the sequence at m_sampleRow with a zero second argument and false third
                // argument. lockError is filled by the instrument manager.
                ret = m_instrument.StartSequence(m_sampleRow, 0, false, ref lockError);
                LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: IVirtualInstrument.Inject end");
                return ret;

            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
                ret = false;
                return ret;
            }

        }
        bool ITriPlusIIVirtualInstrument.IsStatusMonitorConnected()
        {
            // The status monitor and virtual terminal accessors below pass straight through to the
            // manager with no guard or error handling.
            return m_instrument.IsStatusMonitorConnected();
        }
        void ITriPlusIIVirtualInstrument.SetStatusMonitorConnected(bool value)
        {
            m_instrument.SetStatusMonitorConnected(value);
        }
        bool ITriPlusIIVirtualInstrument.IsVirtualTerminalConnected()
        {
            return m_instrument.IsVirtualTerminalConnected();
        }
        bool ITriPlusIIVirtualInstrument.SetVirtualTerminalConnected(bool value)
        {
            return m_instrument.SetVirtualTerminalConnected(value);
        }

        /// <summary>
        /// LockOperation always passes true to the manager. These three lock calls have no alive
        /// check and no exception handling.
        /// </summary>
        bool ITriPlusIIVirtualInstrument.LockOperation() { return m_instrument.LockOperation(true); }
        bool ITriPlusIIVirtualInstrument.UnlockOperation() { return m_instrument.UnlockOperation(); }
        bool ITriPlusIIVirtualInstrument.CheckLockOperation() { return m_instrument.CheckLockOperation(); }
        /// <summary>
        /// Reset and the prep-ahead signal calls are plain pass-throughs, so any exception from the
        /// manager goes back to the caller.
        /// </summary>
        public void Reset()
        {
            m_instrument.Reset();
        }

        public int GetPrepPrepAheadInputSignalCount()
        {
            return m_instrument.GetPrepPrepAheadInputSignalCount();
        }

        public void SetPrepPrepAheadInputSignal(bool on)
        {
            m_instrument.SetPrepPrepAheadInputSignal(on);
        }

        /// <summary>
        /// Parses the XML into a configuration packet and hands it to the manager. Malformed XML or
        /// a rejected packet is only logged, and nothing is applied.
        /// </summary>
        public void SetConfigurationPacketsAsXml(string userControlDataPacketAsXml)
        {
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: ITriPlusIIVirtualInstrument.SetConfigurationPacketsAsXml begin");
            string ret = null;
            try
            {
                XmlDocument document = new XmlDocument();
                // A null resolver stops the XML from loading external entities or DTDs.
                document.XmlResolver = null;
                document.LoadXml(userControlDataPacketAsXml);
                UserControlDataPacket userControlDataPacket = UserControlDataPacket.FromXml(document);
                m_instrument.SetConfigurationPackets(userControlDataPacket);
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }

            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: ITriPlusIIVirtualInstrument.SetConfigurationPacketsAsXml end");
        }

        /// <summary>
        /// Sends the parsed packet to the manager for the named method and returns the manager's
        /// packet as XML text. Any failure gives null.
        /// </summary>
        public string RefreshMethodEditorConfigurationAsXml(string methodName, string methodEditorConfigurationAsXml)
        {
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: ITriPlusIIVirtualInstrument.RefreshMethodEditorConfigurationAsXml begin");
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " methodname: " + methodName);
            string ret = null;
            try
            {
                XmlDocument document = new XmlDocument();
                // As in SetConfigurationPacketsAsXml, the resolver is cleared before loading the
                // caller's XML.
                document.XmlResolver = null;
                document.LoadXml(methodEditorConfigurationAsXml);
                UserControlDataPacket userControlDataPacket = 
                    UserControlDataPacket.FromXml(document);

                UserControlDataPacket receivedPacket = m_instrument.RefreshMethodEditorConfiguration(methodName, userControlDataPacket);
                using (StringWriter sw = new StringWriter())
                {
                    // The returned packet is written through a StringWriter, the same way
                    // XmlDocument2String does it.
                    XmlDocument doc = receivedPacket.ToXml();
                    doc.Save(sw);
                    ret = sw.ToString();
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }

            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: ITriPlusIIVirtualInstrument.SetMethodEditorConfigurationAsXml end");

            return ret;
        }

        /// <summary>
        /// Has no alive check, so the manager decides what an offline or disconnected instrument
        /// returns. A failure gives null.
        /// </summary>
        public string GetOfflineClientConfigurationAsXml()
        {
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: ITriPlusIIVirtualInstrument.GetOfflineClientConfigurationAsXml begin");
            string ret = null;
            try
            {
                ExchangeDataPackage exchangeDataPackage = m_instrument.GetOfflineClientConfiguration();
                ret = XmlDocument2String(exchangeDataPackage.ToXml());
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }

            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: ITriPlusIIVirtualInstrument.GetOfflineClientConfigurationAsXml end");

            return ret;
        }

        /// <summary>
        /// Turns a document into a string through a StringWriter. It is used by
        /// GetOfflineClientConfigurationAsXml.
        /// </summary>
        private string XmlDocument2String(XmlDocument xmlDocument)
        {
            string ret = null;
            using (StringWriter sw = new StringWriter())
            {
                xmlDocument.Save(sw);
                ret = sw.ToString();
            }
            return ret;
        }


        /// <summary>
        /// Downloads a method supplied by the caller as it is. Unlike RunInjection, the parameters
        /// are not changed.
        /// </summary>
        bool ITriPlusIIVirtualInstrument.DownloadMethod( string methodName, 
                                                            IDictionary<string, DataValue> methodParameters, 
                                                            string methodScript)
        {
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: ITriPlusIIVirtualInstrument.DownloadMethod");
            try
            {
                if (!IsInstrumentStatusAlive()) return false;

                return m_instrument.DownloadMethod(methodName, methodParameters, methodScript);
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
            // Only an exception reaches this point, and it reports false. A non-alive instrument or
            // a manager failure returns false above.
            return false;
        }

        /// <summary>
        /// Registers a script with the manager with no connection check. Failures are only logged
        /// and cannot be seen by the caller.
        /// </summary>
        void ITriPlusIIVirtualInstrument.AddMethodScript(string methodName, string methodScript)
        {
            try
            {
                m_instrument.AddMethodScript(methodName, methodScript);
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }

        /// <summary>
        /// An empty result means either that the method passed or that the instrument is not alive,
        /// and the two cases look the same. Any other result is the manager's raw error text or an
        /// exception message.
        /// </summary>
        string ITriPlusIIVirtualInstrument.ValidateMethod2(string methodName,
                                                    IDictionary<string, DataValue> methodParameters,
                                                    string methodScript)
        {
            string ret = string.Empty;

            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: ITriPlusIIVirtualInstrument.ValidateMethod2");
            if (!IsInstrumentStatusAlive()) return ret;

            try
            {
                // Method validate 
                ret = m_instrument.ValidateMethod( methodName, methodParameters, methodScript);
                if (!String.IsNullOrEmpty(ret))
                {
                    LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: ITriPlusIIVirtualInstrument.ValidateMethod2 - Error: " + ret);
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
                ret = ex.Message;
            }

            return ret;
        }
        /// <summary>
        /// An empty result means the method may run. It is also empty when the instrument is not
        /// alive. A non-empty result is a localised message: either the run-time error message or
        /// the validation failure text.
        /// </summary>
        string ITriPlusIIVirtualInstrument.ValidateMethodForRun(string methodName,
                                                                IDictionary<string, DataValue> methodParameters,
                                                                string methodScript)
        {
            string ret = string.Empty;
            try
            {
                LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: IVirtualInstrument.ValidateMethodForRun - begin");

                if (IsInstrumentStatusAlive() == false)
                    return ret;

                // A run-time error in a sequence that still has samples blocks validation
                // outright, before the method is even checked.
                if (m_instrument.TriPlusIIVirInstData.SampleInfo.SampleDef.SampleValueList.Count > 0
                    && m_instrument.TriPlusIIVirInstData.SampleInfo.IsHasErrorInSequenceRun)
                {
                    LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " IVirtualInstrument.ValidateMethodForRun - Sequence has run-time error.");
                    ret = ResourceUtility.GetString("Service_Message_HasRunTimeError");
                    return ret;
                }

                // Method validate 
                string validationResult = m_instrument.ValidateMethod( methodName, methodParameters, methodScript);
                // The method is remembered even when validation fails. StartReadBarcode later
                // builds its barcode run from these fields.
                m_methodName = methodName;
                m_methodParameters = methodParameters;
                m_methodScript = methodScript;
              
                // Create error message
                // When method invalidation, error message is always combined into one
                // In here add message code
                if (!String.IsNullOrEmpty(validationResult))
                {
                    // The validation text, with a full stop added, becomes the format argument of
                    // the localised failure message.
                    ret = ResourceUtility.GetString("ValidateMethod_ValidateFail", new object[] { validationResult + "." });
                }
            }
            catch (Exception ex)
            {
                // If there is exception, treat error message as invalidation too.
                ret = String.Format(ResourceUtility.GetString("ValidateMethod_ValidateFail"), ex.Message);
            }
            // Every non-empty outcome is logged, whether it came from the run-time error check, a
            // failed validation or an exception.
            if (!String.IsNullOrEmpty(ret))
            {
                LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " IVirtualInstrument.ValidateMethodForRun - Error: " + ret);
            }
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: IVirtualInstrument.ValidateMethodForRun - end");

            return ret;
        }

        string ITriPlusIIVirtualInstrument.GetModules()
        {
            // Returns the text form of whatever the manager's GetModules gives. There is no guard
            // or exception handling.
            return m_instrument.GetModules().ToString();
        }

        /// <summary>
        /// DoCommand and SendOnOffCommand ignore their arguments and report true without contacting
        /// the instrument.
        /// </summary>
        bool ITriPlusIIVirtualInstrument.DoCommand(int ID, MessageData parameters)
        {
            return true;
        }
        bool ITriPlusIIVirtualInstrument.SendOnOffCommand(int OnOff,
                                                      int agitatorStatus,
                                                      int syringStatus,
                                                      int ActuatorStatus)
        {
            return true;
        }

        /// <summary>
        /// Returns the tray configuration packet as XML text. The result is null when the
        /// instrument is not alive, when there is no packet, when the packet gives no document, or
        /// after an exception.
        /// </summary>
        string ITriPlusIIVirtualInstrument.GetModuleConfiguration2()
        {
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: ITriPlusIIVirtualInstrument.GetModuleConfiguration2");
            if (IsInstrumentStatusAlive() == false)
                return null;

            try
            {
                var config = m_instrument.ConfigurationService.UserControls.GetTrayConfigurationPacket();

                if (config != null)
                {
                    var doc = config.ToXml();
                    if (doc != null)
                        return doc.OuterXml;
                }

            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }

            return null;
        }
        /// <summary>
        /// Saves a tray configuration supplied as XML. A non-alive instrument or a parse failure
        /// leaves the stored data unchanged.
        /// </summary>
        void ITriPlusIIVirtualInstrument.SetModuleConfiguration2(string xmlString)
        {
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: ITriPlusIIVirtualInstrument.SetModuleConfiguration2");
            try
            {
                if (IsInstrumentStatusAlive() == false)
                    return;

                XmlDocument doc = null;
                // An empty string is ignored, so the saved configuration stays as it was.
                if (!String.IsNullOrEmpty(xmlString))
                {
                    doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(xmlString);
                    var config = UserControlDataPacket.FromXml(doc);
                    m_instrument.ConfigurationService.UserControls.SaveUserControlData(config);
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }

        /// <summary>
        /// Same packet as GetModuleConfiguration2, but returned as bytes from the packet's own
        /// serialiser.
        /// </summary>
        byte[] ITriPlusIIVirtualInstrument.GetModuleConfiguration()
        {
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: ITriPlusIIVirtualInstrument.GetModuleConfiguration");
            if (IsInstrumentStatusAlive() == false)
                return null;

            try
            {
                var config = m_instrument.ConfigurationService.UserControls.GetTrayConfigurationPacket();

                if (config != null)
                {
                    return config.ToByteArray();
                }

            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }

            return null;
        }

        public void ImportMethods(string exportedMethods)
        {
            // Forwarded without a guard. The manager gets the exported method text unchanged.
            m_instrument.ImportMethods(exportedMethods);
        }

        /// <summary>
        /// The byte form of SetModuleConfiguration2. Unlike the XML variant, it has no empty-input
        /// check, so a packet that cannot be rebuilt fails inside the try and is logged.
        /// </summary>
        void ITriPlusIIVirtualInstrument.SetModuleConfiguration(byte[] value)
        {
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: ITriPlusIIVirtualInstrument.SetModuleConfiguration");
            if (IsInstrumentStatusAlive() == false)
                return;

            try
            {
                var config = UserControlDataPacket.FromByteArray(value);
                m_instrument.ConfigurationService.UserControls.SaveUserControlData(config);
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }


        /// <summary>
        /// Returns the manager's client configuration bytes, or null when the instrument is not
        /// alive or the call throws.
        /// </summary>
        byte[] ITriPlusIIVirtualInstrument.GetClientConfiguration()
        {
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: ITriPlusIIVirtualInstrument.GetClientConfiguration");
            if (IsInstrumentStatusAlive() == false) 
                return null;

            try
            {
                return m_instrument.GetClientConfiguration();
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }

            return null;
        }

        byte[] ITriPlusIIVirtualInstrument.GetSchedulerControlCollectorDataPackage()
        {
            try
            {
                if (IsInstrumentStatusAlive() == false) return null;

                // The collector data is built first and the property is read afterwards, so each
                // call returns data refreshed by this request.
                m_instrument.InitSchedulerControlCollectorData();
                return m_instrument.SchedulerControlCollectorData;
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }

            return null;
        }


        /// <summary>
        /// Looks up the tool mounted on the left head and returns its syringe exchange packet as
        /// bytes. The result is null if no tool is mounted or if there is no packet for the tool's
        /// address.
        /// </summary>
        byte[] ITriPlusIIVirtualInstrument.GetSyringeConfiguration()
        {
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: ITriPlusIIVirtualInstrument.GetSyringeConfiguration");
            if (IsInstrumentStatusAlive() == false)
                return null;

            try
            {
                var module = m_instrument.ConfigurationService.GetMountedToolForHead(PalPlusResourceType.Left);

                if (module != null)
                {
                    var userDataPacket = m_instrument.ConfigurationService.UserControls.GetSyringeExchangeConfigurationPacket(module.Address);
                    if (userDataPacket != null)
                    {
                        var xmlDoc = userDataPacket.ToXml();
                        var xmlStr = xmlDoc.OuterXml;
                        return userDataPacket.ToByteArray();
                    }

                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Saves the syringe configuration first, then reads the tool now mounted on the left head
        /// and announces the exchange. The data stays saved even if the steps after the save fail.
        /// </summary>
        void ITriPlusIIVirtualInstrument.SetSyringeConfiguration(byte[] value, string userName)
        {
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: ITriPlusIIVirtualInstrument.SetSyringeConfiguration");
            if (IsInstrumentStatusAlive() == false)
                return;

            try
            {
                var config = UserControlDataPacket.FromByteArray(value);
                m_instrument.ConfigurationService.UserControls.SaveUserControlData(config);
                var module = m_instrument.ConfigurationService.GetMountedToolForHead(PalPlusResourceType.Left);
                if (module != null)
                {
                    // The "SyringeType" entry must be a ModuleReference. If it is another type,
                    // the cast throws after the save, and the exception is logged with no event
                    // raised.
                    var syringeTypeRef = module["SyringeType"];
                    if (syringeTypeRef != null)
                    {
                        string syringetyperefName = ((Telbezo.Palplus.Integration.Driver.Implementation.ModuleReference)syringeTypeRef).Name;
                        // The SyringeExchanged event carries the user name and the mounted syringe
                        // type name, in that order.
                        if (null != SyringeExchanged)
                        {
                            string[] parameters = { userName,
                                                  syringetyperefName};
                            DataEventArgs args = new DataEventArgs(string.Empty, parameters);
                            SyringeExchanged(this, args);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }

        IEnumerable<string> ITriPlusIIVirtualInstrument.GetMethodNames()
        {
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: ITriPlusIIVirtualInstrument.GetMethodNames");
            if (IsInstrumentStatusAlive() == false) return null;

            try
            {
               // Lists the method names known to the manager's driver service. The result is null
               // when the instrument is not alive or the call fails.
               return m_instrument.DriverService.GetMethodNames();
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Starts an offline run with the caller's method, samples and vials. It is refused when
        /// the instrument is not alive or an operation lock is held.
        /// </summary>
        bool ITriPlusIIVirtualInstrument.StartOfflineRun(string methodName, IDictionary<string, DataValue> methodParameters,
                                                            IDictionary<string, DataValue> sampleParameters,
                                                            string methodScript, string[] vials,
                                                            bool isGetResult, int repetition)
        {
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: ITriPlusIIVirtualInstrument.StartOfflineRun");
            if (IsInstrumentStatusAlive() == false)
                return false;

            // An offline run is refused while an operation lock is held.
            if (m_instrument.OperationLock)
                return false;

            try
            {
                // The seventh argument is fixed at false here. StartReadBarcode passes the overlap
                // state of the stored method in that place instead.
                return m_instrument.StartOfflineRun(methodName,
                                                    methodParameters,
                                                    sampleParameters,
                                                    methodScript,
                                                    vials,
                                                    isGetResult,
                                                    false,
                                                    repetition);
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }

            return false;
        }

        /// <summary>
        /// When the instrument is not alive, this returns false before errMsg is cleared, so the
        /// caller's errMsg and results come back unchanged.
        /// </summary>
        bool ITriPlusIIVirtualInstrument.RunFinish(ref string errMsg, ref SampleResultInfo[] retrieveResults)
        {
            if (IsInstrumentStatusAlive() == false)
                return false;

            // Cleared before the manager runs, so an old message cannot be mistaken for one from
            // this finish.
            errMsg = "";
            bool bRet = true;
            try
            {
                // bRet starts as true, so an exception thrown inside this call leaves true as the
                // result even though the run is then stopped.
                bRet = m_instrument.RunFinish(ref errMsg, ref retrieveResults);

                // The error message is logged only when the manager reports success. On failure
                // errMsg is passed back to the caller untouched.
                if (bRet)
                {
                    if (!String.IsNullOrEmpty(errMsg))
                    {
                        LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService:RunFinish - Error: " + errMsg);
                    }
                    LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: ITriPlusIIVirtualInstrument.RunFinish");
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
                // A fault while finishing stops the run so the instrument is not left mid-run.
                // bRet keeps whatever value it had before the exception.
                m_instrument.StopRun();
            }

            return bRet;
        }
        bool ITriPlusIIVirtualInstrument.IsBarcodeAvailable()
        {
            try
            {
                // Barcode availability needs a live instrument. IsBarcodeDisable below has no such
                // guard and asks the manager directly.
                if (IsInstrumentStatusAlive() == false)
                    return false;

                return m_instrument.IsBarcodeAvailable();
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }

            return false;
        }

        bool ITriPlusIIVirtualInstrument.IsBarcodeDisable()
        {
            try
            {
                return m_instrument.IsBarcodeDisable();
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
            return false;
        }


        double ITriPlusIIVirtualInstrument.GetInjectionVolume()
        {
            try
            {
                // Returns the value cached by the last ExtractInjectionVolumeFromMethod, or -1 if
                // none was found or no extraction has happened yet.
                return m_InjectionVolume;
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }

            return -1;
        }

        bool ITriPlusIIVirtualInstrument.IsOverlappedMethod(string methodName)
        {
            try
            {
                // No connection check. The manager decides from the method name alone.
                return m_instrument.IsOverlappedMethod(methodName);
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
            return false;
        }

        bool ITriPlusIIVirtualInstrument.IsRunningXcaliburSequence()
        {
            try
            {
                // False when the instrument is not alive or the query throws, so failure is
                // reported the same way as "not running".
                if (IsInstrumentStatusAlive() == false)
                    return false;

                return m_instrument.IsRunningXcaliburSequence();
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }

            return false;
        }

        bool ITriPlusIIVirtualInstrument.IsHasSampleIndexParameter(string scriptName, string methodScript)
        {
            try
            {
                if (IsInstrumentValid() == false)
                    return false;

                // Needs only a manager, not a connection, because the check works on the script
                // text passed in.
                return m_instrument.IsHasSampleIndexParameter(scriptName, methodScript);
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }

            return false;
        }

        bool ITriPlusIIVirtualInstrument.GetBarcode2(int vial, ref SampleResultInfo barcode)
        {
            // When the instrument is not alive, the caller's barcode object is returned untouched.
            // After this check it is always replaced by a new empty result before the lookup.
            if (IsInstrumentStatusAlive() == false)
                return false;

            barcode = new SampleResultInfo();
            bool bRet = false;
            try
            {

                List<string> vialList = new List<string>();
                // The vial range is one wide (first equals last), so at most one position string
                // is expected. An unknown vial leaves the list empty and returns false.
                m_instrument.GetVialStrings(vial, vial, ref vialList, m_instrument.m_strVials);
                // Only the first position string is used. When the list is empty, false is
                // returned together with the empty barcode object.
                if (vialList.Count > 0)
                {
                    bRet = m_instrument.GetBarcode(vialList[0], ref barcode);
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
            return bRet;
        }

        /// <summary>
        /// The outcome is carried in vialList. The returned flag starts as true and is not changed.
        /// </summary>
        bool ITriPlusIIVirtualInstrument.GetVialStrings(int firstVial, int lastVial, ref  List<string> vialList)
        {
            if (IsInstrumentStatusAlive() == false)
                return false;

            bool bRet = true;

            try
            {
                m_instrument.GetVialStrings(firstVial, lastVial, ref vialList);
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }

            return bRet;
        }

        /// <summary>
        /// Reads the barcode of one vial by starting a single-repetition offline run, built from
        /// the method stored by the last ValidateMethodForRun.
        /// </summary>
        bool ITriPlusIIVirtualInstrument.StartReadBarcode(string vial)
        {
            if (IsInstrumentStatusAlive() == false)
                return false;

            try
            {
                string[] vialList = new string[1];

                // Turns the caller's vial name into the instrument's position string. The
                // single-element array is the vial list for the offline run.
                vialList[0] = m_instrument.GetVialString(vial);

                string methodName = "";
                string sMethodScript = "";
                bool isGetResult = true;
                IDictionary<string, DataValue> methodParameters = null;
                IDictionary<string, DataValue> sampleParameters = null;

                // Uses the parameters and name kept by the last ValidateMethodForRun. Before that
                // call they are null.
                m_instrument.GetBarcodeInformation(m_methodParameters, ref methodName, ref methodParameters,
                            ref sampleParameters, ref sMethodScript);

                // isGetResult is true and the repetition count is 1. The overlap flag is worked
                // out from the method name stored at validation time, not from the barcode method
                // name returned above.
                if (!m_instrument.StartOfflineRun(methodName,
                                                    methodParameters,
                                                    sampleParameters,
                                                    sMethodScript,
                                                    vialList,
                                                    isGetResult, m_instrument.IsOverlappedMethod(m_methodName),
                                                    1))
                {
                    LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " ITriPlusIIVirtualInstrument.StartReadBarcode - Can't start read barcode", LogUtility.Log.MessageType.Error);
                    return false;
                }

                // The status and flags are set only after the offline run has started, so a run
                // that failed to start leaves them untouched.
                m_instrument.SetVirInstStatus(VirInstStatus.PreInjection);
                m_instrument.TriPlusIIVirInstData.SampleInfo.IsRunOfflineForXcaliburSequence = true;
                m_instrument.TriPlusIIVirInstData.SampleInfo.IsOfflineCommand = false;
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
                // Any exception after a run may have started stops it, so the instrument is not
                // left partly set up for a barcode read.
                m_instrument.StopRun();
                return false;
            }
            // Reached only when the offline run has started.
            return true;
        }


        void ITriPlusIIVirtualInstrument.SetConfiguration(TriPlusIIConfigurationData value)
        {
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: ITriPlusIIVirtualInstrument.SetConfiguration");
            try
            {
                // Only replaces the stored settings. Connect reads them on its next connection
                // attempt, and GetInstStatus reads them on its next call.
                m_configurationData = value;
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }

        /// <summary>
        /// Returns 0 when the vial is valid and 1 when it is not, with the reason left in
        /// VialErrorMessage. The instrument not being alive also gives 0, with no message stored.
        /// </summary>
        uint ITriPlusIIVirtualInstrument.ValidateVial(string strVial, string strTrayName, bool bAcquisition)
        {
            // Returns 0 when the instrument is not alive, which looks the same as a valid vial,
            // and stores no message.
            if (IsInstrumentStatusAlive() == false)
                return 0;

            try
            {
                if (String.IsNullOrEmpty(strVial))
                {
                    // Only used to probe whether vial validation itself is working. Its result is
                    // not a real position.
                    const string dummySamplePositionId = "ABC";
                    ISamplePosition samplePosition;
                    // The position that comes out is not used. Only whether a message comes back
                    // matters here.
                    string message = m_instrument.ConfigurationService.ValidateVial( dummySamplePositionId, out samplePosition);

                    if (String.IsNullOrEmpty(message))
                    {
                        return 0;
                    }

                    // An empty vial is checked against a placeholder position only to learn
                    // whether the configuration can validate at all. A failure stores ValidVial as
                    // the pending message for GetNextVial.
                    VialErrorMessage = ValidVial;
                    return 1;
                }

                // An empty result means the vial name could not be turned into a position. That
                // case gets the range message instead of the configuration's own check.
                string samplePositionId = m_instrument.GetVialString(strVial);

                if (string.IsNullOrEmpty(samplePositionId))
                {
                    // These defaults apply only if GetMinMaxVial leaves min and max unchanged. The
                    // range goes into the "valid vial number" error text.
                    int min = 1, max = 2304;
                    // The manager may narrow the range. For example, if it reports 1 to 96, the
                    // message names 1 and 96 instead of the defaults.
                    m_instrument.GetMinMaxVial(ref min, ref max);
                    VialErrorMessage = String.Format(ResourceUtility.GetString("Service_Message_ValidVialNumber"), min, max);
                    return 1;
                }
                else
                {
                    ISamplePosition convertedSmplPos = null;

                    // The configuration checks the resolved position. A non-empty message is both
                    // the failure result and the text GetNextVial later passes back.
                    string message = m_instrument.ConfigurationService.ValidateVial(samplePositionId, out convertedSmplPos);

                    if (!String.IsNullOrEmpty(message))
                    {
                        VialErrorMessage = message;
                        return 1;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
                // An exception reports the vial as invalid without storing a new message, so any
                // earlier pending message stays in VialErrorMessage.
                return 1;
            }

            // A valid vial leaves VialErrorMessage as it was. It does not clear a message from an
            // earlier failed check.
            return 0;
        }

        /// <summary>
        /// Always returns 0. The outcome travels only through strNextVial, and ValidVial is the
        /// fallback whenever no next position can be found.
        /// </summary>
        uint ITriPlusIIVirtualInstrument.GetNextVial(ref string strNextVial, string strCurrentVial, string strTrayName)
        {
            // When the instrument is not alive, this returns at once and leaves strNextVial as the
            // caller passed it.
            LogUtility.LogMessage("InstID:" + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: IVirtualInstrument.GetNextVial");
            if (IsInstrumentStatusAlive() == false)
                return 0;

            try
            {
                // An empty current vial right after ValidateVial has stored a message returns that
                // message through strNextVial. The message is then cleared, so it is delivered
                // only once.
                if (String.IsNullOrEmpty(strCurrentVial) && !String.IsNullOrEmpty(VialErrorMessage))
                {
                    try
                    {
                        strNextVial = VialErrorMessage;
                        VialErrorMessage = "";
                        return 0;

                    }
                    catch (Exception ex)
                    {
                        LogUtility.LogError(ex);
                        strNextVial = ValidVial;
                        return 0;

                    }
                }
                // An empty current vial with no pending message fails this parse and goes on to
                // the tray lookup below.
                int nCurVial = -1;
                // Purely numeric vials are stepped arithmetically. Other names are resolved
                // through the tray configuration's own vial order.
                if (Int32.TryParse(strCurrentVial, out nCurVial))
                {
                    int nMinVial = 1;
                    int nMaxVial = 2304;
                    // The same defaults as in ValidateVial, 1 to 2304, apply unless the manager
                    // supplies its own range.
                    m_instrument.GetMinMaxVial(ref nMinVial, ref nMaxVial);

                    // The upper bound is exclusive because the next vial must stay within range.
                    // With the defaults 1..2304, vial 2303 gives 2304, while 2304 or anything out
                    // of range leaves strNextVial unchanged.
                    if (nCurVial >= nMinVial && nCurVial < nMaxVial)
                    {
                        strNextVial = (++nCurVial).ToString();
                        return 0;
                    }
                    else
                    {
                        return 0;
                    }
                }
                // If the current vial is unknown or has no successor, strNextVial ends up empty
                // and is then replaced by ValidVial.
                ISamplePosition currentValue = m_instrument.ConfigurationService.GetVial(strCurrentVial);
                // Named positions are looked up in the tray configuration, and the configuration
                // decides which position comes next.
                ISamplePosition nextValue = null;
                if(currentValue != null)
                { 
                    nextValue = m_instrument.ConfigurationService.GetNextVial(currentValue);
                }

                strNextVial = nextValue != null ? nextValue.Location : string.Empty;
                
                if (string.IsNullOrEmpty(strNextVial))
                {
                    // ValidVial stands in for "no next vial" so that the caller always receives a
                    // non-empty string.
                    strNextVial = ValidVial;
                }
               
            }
            catch
            {
                // Any failure in the lookup falls back to ValidVial without logging, so the caller
                // always receives a non-empty string.
                strNextVial = ValidVial;
            }

            return 0;
        }

        IDictionary<string, TriPlusIIParameterDefinition> ITriPlusIIVirtualInstrument.ReadMethodScript(string methodName,
                                                                                                       string fileName,
                                                                                                       ref string cycleName, 
                                                                                                       ref string methodDescription)
        {
            try
            {
                // Reads a method script from a file through the manager. The result is null on any
                // error, and cycleName and methodDescription are only changed by the manager.
                return m_instrument.ReadMethodScript(methodName, fileName, ref cycleName, ref methodDescription);
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
            return null;
        }

        byte[] ITriPlusIIVirtualInstrument.ReadMethodEditorData(string methodName, string fileName, ref string cycleName, ref string methodDescription)
        {
            try
            {
                // Same pattern as ReadMethodScript, but returns the editor data as bytes. The
                // result is null on error.
                return m_instrument.ReadMethodEditorData(methodName, fileName, ref cycleName, ref methodDescription);
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
            return null;
        }

        string ITriPlusIIVirtualInstrument.GetRouterServiceAddress(List<IPAddress> ipAddressList)
        {
            try
            {
                // The manager chooses the router service address from the given IP list. The
                // choice is logged, and a failure gives an empty string.
                var sRouterServer = m_instrument.GetRouterServiceAddress(ipAddressList);
                LogUtility.LogMessage("InstID: " + m_instrument.AppEnvironment.InstID.ToString() + " TriPlusIIVirInstService: ITriPlusIIVirtualInstrument.RouterServiceAddress " + sRouterServer);
                return sRouterServer;
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }

            return string.Empty;
        }

        string ITriPlusIIVirtualInstrument.IsReadyForDirectCommand()
        {
            // Returns the manager's readiness text directly, with no guard or error handling.
            return m_instrument.IsReadyForDirectCommand();
        }

        TriPlusIIStatusData ITriPlusIIVirtualInstrument.GetInstStatus()
        {
            // A new status object is filled on each call. If a read throws partway through, the
            // fields already set are returned and the rest keep their defaults.
            TriPlusIIStatusData instStatus = new TriPlusIIStatusData();

            try
            {
                // Instances from 2 upward get their number added to the device name so that
                // several samplers can be told apart.
                if (m_instrument.AppEnvironment.InstanceID >= 2)
                {
                    // For example, instance 3 gets the device name followed by " (3)". Instances 0
                    // and 1 use the plain name.
                    instStatus.DeviceName = GenericUtilities.GetDeviceName(m_configurationData.TriPlusType) + " (" + m_instrument.AppEnvironment.InstanceID.ToString() + ")";
                }
                else
                {
                    instStatus.DeviceName = GenericUtilities.GetDeviceName(m_configurationData.TriPlusType);
                }

                // The remaining fields are copied from the manager's cached state and are not read
                // from the hardware at this point.
                instStatus.VirInstStatus = m_instrument.TriPlusIIVirInstData.eStatus;
                instStatus.IsAlive = m_instrument.IsAlive;
                instStatus.IsNotInSequenceRun = m_instrument.TriPlusIIVirInstData.SampleInfo.IsNotInSequenceRun;
                instStatus.IsPreviousSampleInjected = m_instrument.TriPlusIIVirInstData.SampleInfo.IsPreviousSampleInjected;
                instStatus.IsPreviousSampleDone = m_instrument.TriPlusIIVirInstData.SampleInfo.IsPreviousSampleDone;
                instStatus.ErrorMessage = m_instrument.TriPlusIIVirInstData.SampleInfo.ErrorMessage;
                instStatus.IsHasErrorInSequenceRun = m_instrument.TriPlusIIVirInstData.SampleInfo.IsHasErrorInSequenceRun;
                instStatus.FirmwareVersion = m_instrument.TriPlusIIVirInstData.Version.FWVersion;
                instStatus.HardwareVersion = m_instrument.TriPlusIIVirInstData.Version.HWVersion;
                instStatus.StatusMessage = m_instrument.TriPlusIIVirInstData.StatusMessage;
                instStatus.LastError = m_instrument.TriPlusIIVirInstData.SampleInfo.LastRunError;
                instStatus.IsRunningBatch = m_instrument.TriPlusIIVirInstData.SampleInfo.IsRunningBatch;
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }

            return instStatus;
        }

        IEnumerable<string> ITriPlusIIVirtualInstrument.GetTrayContainerNames()
        {
            // The tray, agitator, status and vial-range calls below are plain pass-throughs with
            // no guard or exception handling.
            return m_instrument.GetTrayContainerNames();
        }

        IEnumerable<Telbezo.Palplus.Integration.Driver.Modules.ITray> ITriPlusIIVirtualInstrument.GetTraysForContainerName(string trayContainerName)
        {
            return m_instrument.GetTraysForContainerName(trayContainerName);
        }

        IModule ITriPlusIIVirtualInstrument.GetAgitatorModule()
        {
            return m_instrument.GetAgitatorModule();
        }
        VirInstStatus2 ITriPlusIIVirtualInstrument.GetStatus2()
        {
            return m_instrument.GetStatus2();
        }

        void ITriPlusIIVirtualInstrument.GetMinMaxVial(ref int min, ref int max)
        {
            m_instrument.GetMinMaxVial(ref min, ref max);
        }

        /// <summary>
        /// Adds a monitor while holding the monitor lock. The one-minute timer runs again only if
        /// monitors are set up after the change.
        /// </summary>
        void ITriPlusIIVirtualInstrument.AddClientMonitor(string name, eMonitorType type)
        {
            try
            {
                // The timer is stopped before the list changes so that an elapsed tick cannot
                // check a list that is half updated. The timer is restarted only if monitors
                // remain.
                m_timerClientMonitor.Enabled = false;
                lock (m_timerClientMonitor)
                {
                    m_instrument.AddClientMonitor(name, type);
                    if (m_instrument.IsSetupClientMonitor())
                    {
                        m_timerClientMonitor.Enabled = true;
                        m_timerClientMonitor.Start();
                    }
                } 
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }

        /// <summary>
        /// Mirrors AddClientMonitor. When the last monitor is removed, IsSetupClientMonitor is
        /// false, and the timer stays off until a monitor is added again.
        /// </summary>
        void ITriPlusIIVirtualInstrument.RemoveClientMonitor(string name, eMonitorType type)
        {
            try
            {
                m_timerClientMonitor.Enabled = false;
                lock (m_timerClientMonitor)
                {
                    m_instrument.RemoveClientMonitor(name, type);
                    if (m_instrument.IsSetupClientMonitor())
                    {
                        m_timerClientMonitor.Enabled = true;
                        m_timerClientMonitor.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }

        void ITriPlusIIVirtualInstrument.SetClientAlive(string name)
        {
            try
            {
                // Marks a client as alive in the manager. Failures are only logged.
                m_instrument.SetClientAlive(name);
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }
        #endregion

        #region Eventhandler from m_instrument
        /// <summary>
        /// Subscriber exceptions are caught and logged here, so a failing service client cannot
        /// throw back into the manager's event source. The same pattern is used in the handlers
        /// below.
        /// </summary>
        private void m_instrument_SampleInjected(object sender, DataEventArgs args)
        {
            try
            {
                if (null != SampleInjected)
                {
                    SampleInjected(sender, args);
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }

        /// <summary>
        /// Passes the manager's sender and sample arguments on unchanged, so subscribers see the
        /// manager as the sender.
        /// </summary>
        private void m_instrument_SampleMethodScriptDone(object sender, Brimerel.TriPlusII.Definitions.SampleEventArgs args)
        {
            try
            {
                if (null != SampleMethodScriptDone)
                {
                    SampleMethodScriptDone(sender, args);
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }

        /// <summary>
        /// Status messages from the sampler reach clients only while a handler is attached, and
        /// otherwise they are dropped.
        /// </summary>
        private void m_instrument_SamplerStatusMessage(object sender, DataEventArgs args)
        {
            try
            {
                if (null != SamplerStatusMessage)
                {
                    SamplerStatusMessage(sender, args);
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }


        /// <summary>
        /// Barcode results from the manager, including those from runs started by StartReadBarcode,
        /// reach clients through this handler.
        /// </summary>
        private void m_instrument_SampleBarcodeRead(object sender, DataEventArgs args)
        {
            try
            {
                if (null != SampleBarcodeRead)
                {
                    SampleBarcodeRead(sender, args);
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }
        #endregion
    }
}
