/*
 * Acts as the Chromeleon DDK driver for an autosampler. The constructor builds a default
 * configuration from an embedded XML resource, and the Configuration setter restores saved
 * settings. Init claims a named mutex for the timebase, starts the service host and creates the
 * TriPlusIIDevice that the host then connects and disconnects. The same service host and virtual
 * instrument are also reached before Init through OnSendReceive commands that test availability,
 * connect, read vial limits and exchange module configuration, so InitServices starts them lazily
 * and only once. OnGenericXmlRequest writes audit entries through the device, service audit
 * messages are mapped onto DDK audit levels, and Exit tears down the device, services and mutex in
 * that order.
 */
#region using

using System;
using System.Text;
using System.Collections.Generic;
using System.IO;

using System.Diagnostics;
using System.Globalization;
using System.Threading;

using Dionex.Chromeleon.Symbols;
using Dionex.Chromeleon.DDK;

using Brimerel.TriPlusII.Utilities;
using Brimerel.TriPlusII.CmDDK.Properties;
using Brimerel.TriPlusII.Services;
using Brimerel.TriPlusII.Managers;
using Brimerel.TriPlusII.ServiceServer;
using Brimerel.TriPlusII.DataObjects;
using Brimerel.TriPlusII.Definitions;
using TriPlusII.CmDDK.Common;
using Microsoft.Win32;
#endregion

namespace Brimerel.TriPlusII.CmDDK
{
	/// <summary>
	/// Registered with the DDK under this identifier. An instance holds the serialized
	/// configuration and the shared settings objects, and after Init also the device, service host
	/// and mutex.
	/// </summary>
	[DriverIDAttribute("Brimerel.LC.TriPlusRSH")]
	public class TriPlusIIDriver : IDriver, IDriverSendReceive, IDriverGenericXmlRequest
    {
        #region Constructors

        /// <summary>
        /// Setting the DWORD value to 1 under this key makes the constructor offer to attach a
        /// debugger before anything else runs. Any other value, no value or no key skips it.
        /// </summary>
        public TriPlusIIDriver()
        {
            // The null-conditional keeps a missing key from throwing. A value that is present but
            // not a DWORD makes the unboxing cast below throw before the try block, so
            // construction fails.
            object regValue = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Brimerel\\Chromeleon")?.GetValue("LCTriPlusRSHAutosamplerDriver_System_Diagnostics_Debugger_Launch");
            if (regValue != null && ((int)regValue) == 1)
            {
                System.Diagnostics.Debugger.Launch();
            }

            // m_AppEnvironment is still the field-initialized instance here, so this logs its
            // default InstID; the random id is assigned further down.
            LogUtility.LogMessage("InstID:" + this.m_AppEnvironment.InstID.ToString() + " TriPlusIIDriver::TriPlusIIDriver" );

            Stream myStream = null;

            try
            {
                // The embedded resource supplies the default configuration that the host sees
                // through the Configuration getter until a saved one is set.
                myStream = GetType().Assembly.GetManifestResourceStream("Brimerel.TriPlusII.CmDDK.DefaultConfig.xml");

                using (StreamReader reader = new StreamReader(myStream))
                {
                    m_Configuration = reader.ReadToEnd();
                }

                // An empty resource leaves m_ConfigurationValue as the field-initialized empty
                // object instead of a parsed one.
                if (!System.String.IsNullOrEmpty(m_Configuration))
                {
                    m_ConfigurationValue = ((ConfigurationValue)(ValueObjectBase.Deserialize(typeof(ConfigurationValue), m_Configuration)));
                }

                // Defaults for a new configuration: handheld control not disabled, barcode reading
                // on, injection volume not taken from the method, and the default TriPlus type.
                m_TriPlusIIConfigurationData.IsDisableHandheldControl = false;
                m_TriPlusIIConfigurationData.IsReadBarcode = true;
                m_TriPlusIIConfigurationData.IsExtractInjectionVolumeFromMethod = false;
                m_TriPlusIIConfigurationData.TriPlusType = TriPlusIIConfigurationData.TriPlusType_Default;

                if (this.m_ConfigurationValue != null)
                {
                    // These defaults are serialized into a "DataInfo" parameter on the first
                    // device, which is where the Configuration setter reads them back.
                    this.m_ConfigurationValue.Driver.Devices[0].Parameters.Add(DeviceParameterValue.New("DataInfo", this.m_TriPlusIIConfigurationData.ToString()));
                }

                m_AppEnvironment = new AppEnvironment();
                // The unchecked cast keeps only the low 32 bits of the tick count as the seed.
                // Next(0, 500) yields an id from 0 to 499 that tags this instance's log lines.
                var random = new Random((int)DateTime.Now.Ticks);
                this.m_AppEnvironment.InstID = random.Next(0, 500);

                // The id is copied into the settings so it travels in the "ConfigurationSettings"
                // parameter, and the Configuration setter can restore the same InstID later.
                this.m_ConfigurationSettingsValue.InstID = this.m_AppEnvironment.InstID;
                if (this.m_ConfigurationValue != null)
                {
                    this.m_ConfigurationValue.Driver.Devices[0].Parameters.Add(DeviceParameterValue.New("ConfigurationSettings", this.m_ConfigurationSettingsValue.ToString()));
                }

                // Re-serializes so that m_Configuration includes both added parameters rather than
                // the raw resource text.
                m_Configuration = m_ConfigurationValue.ToString();
            }
            catch (System.Exception err)
            {
                // Errors are logged and traced, then rethrown so the host sees construction fail.
                LogUtility.LogError(err);

                Trace.WriteLine(err.Message);

                throw err;
            }
            finally
            {
                // Closes the resource stream even when reading or parsing throws.
                if (myStream != null)
                {
                    myStream.Close();
                }
            }
        }

        #endregion

        #region IDriver variables
		/// <summary>
		/// Configuration of the driver
        /// </summary>
        private string m_Configuration;
        /// <summary>
        /// Created lazily by InitServices and cleared by Exit or CLEANUP_SERVICES. Its null state
        /// is what InitServices checks to avoid starting the services twice.
        /// </summary>
        private ServiceHostManager m_ServiceHostManager = null;
        /// <summary>
        /// Built by InitServices around m_VirInst, handed to the device in Init and passed to
        /// availability checks.
        /// </summary>
        private VirtualInstrumentManager m_VirtualInstrumentManager;
        /// <summary>
        /// Virtual instrument obtained from the service host. It is null until InitServices runs,
        /// so commands that use it end in the catch block before then.
        /// </summary>
        private ITriPlusIIVirtualInstrument m_VirInst;

        /// <summary>
        /// Parsed configuration; replaced whenever a non-empty Configuration is set.
        /// </summary>
        private ConfigurationValue m_ConfigurationValue = new ConfigurationValue();
        private ConfigurationSettingsValue m_ConfigurationSettingsValue = new ConfigurationSettingsValue();

        /// <summary>
        /// Carries the InstID used in log lines and is shared with the service host, the virtual
        /// instrument manager and the device.
        /// </summary>
        private AppEnvironment m_AppEnvironment = new AppEnvironment();
        private TriPlusIIConfigurationData m_TriPlusIIConfigurationData = new TriPlusIIConfigurationData();

        /// <summary>
        /// Null before Init and after Exit; CLEANUP_SERVICES only acts while it is null.
        /// </summary>
        private TriPlusIIDevice m_Device;
		/// <summary>
		/// Named mutex owned by the thread that ran Init. While it exists, a second driver instance
		/// on the same timebase fails in Init.
		/// </summary>
		private Mutex m_Mutex;
		/// <summary>
		/// DDK handle stored by Init. While it is null, GetTimebaseName returns an empty name and
		/// AuditMessage drops messages.
		/// </summary>
		private IDDK m_DDK;
		/// <summary>
		/// Set by Connect and cleared by Disconnect, so a repeated Disconnect is a no-op.
		/// </summary>
		private bool m_Connected;

		#endregion

        #region IDriver implementations

        /// <summary>
        /// Uses whatever configuration the fields hold at this point: the device name is read from
        /// m_ConfigurationValue and the device receives the current settings objects.
        /// </summary>
        public void Init(IDDK cmDDK)
        {
            LogUtility.LogMessage("InstID:" + this.m_AppEnvironment.InstID.ToString() + " TriPlusIIDriver::Init");

            // Stored before GetTimebaseName runs, since that method returns an empty name while
            // m_DDK is null.
            this.m_DDK = cmDDK;

            const string mutexName = "Brimerel.LC.TriPlusRSH.Driver - {0}";
            string TimebaseName = GetTimebaseName();
            // Example: a timebase named "HPLC" gives "Brimerel.LC.TriPlusRSH.Driver - HPLC". With
            // no resolvable timebase, every instance uses the same name ending in "- ".
            string mutex = string.Format(CultureInfo.InvariantCulture, mutexName, TimebaseName);

            LogUtility.LogMessage(string.Format("Init of driver: checking for mutex with name: {0}", mutex));

            // Make sure the driver can only be initiziled once for each workstation.
            try
            {
                // If a mutex with this name already exists, another instance holds the timebase.
                // The exception thrown next escapes, because the handler below only matches
                // WaitHandleCannotBeOpenedException.
                Mutex.OpenExisting(mutex, System.Security.AccessControl.MutexRights.ReadPermissions);

                throw new Exception(Resources.ERR_OnlyOneInstance);
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                // Only reached when no such mutex exists. The argument true makes this thread its
                // initial owner, which Exit later releases.
                m_Mutex = new Mutex(true, mutex);

                LogUtility.LogMessage(string.Format("Init of driver: creating mutex with name: {0}", mutex));
            }

            // Create the services
            this.InitServices();

            // Instantiate the device.
            this.m_Device = new TriPlusIIDevice();

            // The device shares the driver's current objects by reference. A later Configuration
            // set replaces the driver's fields, but the device keeps the earlier objects.
            this.m_Device.TriPlusIIConfigurationData = this.m_TriPlusIIConfigurationData;
            this.m_Device.ConfigurationSettingsValue = this.m_ConfigurationSettingsValue;
            this.m_Device.AppEnvironment = this.m_AppEnvironment;
            this.m_Device.VirtualInstrumentManager = this.m_VirtualInstrumentManager;

            // Get device name from Configuration.
            DeviceValue deviceValue = this.m_ConfigurationValue.Driver.GetDevice("LC_TriPlusRSH_Autosampler");

            // The name comes from the "Device Name" parameter of the device entry
            // "LC_TriPlusRSH_Autosampler" in the current configuration.
            string deviceNameValue = deviceValue.GetParValue("Device Name");

            this.m_Device.Create(cmDDK, deviceNameValue);

            this.m_Device.Initialize();
        }

        /// <summary>
        /// Tears down in reverse of Init: device first, then services, then the mutex. Each field
        /// is nulled after its step, so a second Exit skips them.
        /// </summary>
        public void Exit()
        {
            LogUtility.LogMessage("InstID:" + this.m_AppEnvironment.InstID.ToString() + " TriPlusIIDriver::Exit");

            // Clean up
            if(this.m_Device != null)
            {
                this.m_Device.Shutdown();
                this.m_Device = null;
            }

            if (this.m_ServiceHostManager != null)
            {
                this.m_ServiceHostManager.StopServices();
                this.m_ServiceHostManager = null;
            }
            if (this.m_Mutex != null)
            {
                // ReleaseMutex succeeds only on the thread that owns the mutex, so Exit has to run
                // on the thread that called Init.
                this.m_Mutex.ReleaseMutex();
                // Closing the handle removes the named mutex, so a new instance can initialize.
                this.m_Mutex.Close();
                this.m_Mutex = null;
            }
        }

        public void Connect()
        {
            LogUtility.LogMessage("InstID:" + this.m_AppEnvironment.InstID.ToString() + " TriPlusIIDriver::Connect");

            // Needs Init to have created m_Device; before that this call throws a
            // NullReferenceException.
            this.m_Device.OnConnect();

            this.m_Connected = true;
        }

        public void Disconnect()
        {
            // Disconnect before Connect, or twice in a row, skips the device call.
            if (this.m_Connected)
            {
                LogUtility.LogMessage("InstID:" + this.m_AppEnvironment.InstID.ToString() + " TriPlusIIDriver::Disconnect");

                this.m_Device.OnDisconnect();

                this.m_Connected = false;
            }
        }

		/// <summary>
		/// The getter returns the last value set, or the defaults serialized by the constructor.
		/// The setter parses a non-empty value and rebuilds the settings fields from it.
		/// </summary>
		public string Configuration
		{
            get
            {
                return m_Configuration;
            }

            set
            {
                try
                {
                    // A null or empty value is stored as is without touching the parsed fields.
                    // The getter then returns it while the previous settings stay in effect.
                    if (!String.IsNullOrEmpty(value))
                    {
                        this.m_ConfigurationValue = ((ConfigurationValue)(ValueObjectBase.Deserialize(typeof(ConfigurationValue), value)));

                        // Get the DataInfo from Configuration.
                        DeviceValue deviceValue = this.m_ConfigurationValue.Driver.Devices[0];
                        // Both parameters are read from the first device, matching where the
                        // constructor adds them.
                        this.m_TriPlusIIConfigurationData = ((TriPlusIIConfigurationData)(ValueObjectBase.Deserialize(typeof(TriPlusIIConfigurationData), deviceValue.GetParValue("DataInfo"))));
                        this.m_ConfigurationSettingsValue = ((ConfigurationSettingsValue)(ValueObjectBase.Deserialize(typeof(ConfigurationSettingsValue), deviceValue.GetParValue("ConfigurationSettings"))));

                        // Restoring InstID keeps log lines tagged with the id saved in the
                        // configuration instead of the random one drawn in the constructor.
                        this.m_AppEnvironment.InstID = this.m_ConfigurationSettingsValue.InstID;
                    }

                    // Only reached when parsing succeeded, so a value that throws leaves
                    // m_Configuration unchanged.
                    this.m_Configuration = value;
                }
                catch (System.Exception err)
                {
                    LogUtility.LogError(err);

                    Trace.WriteLine(err.Message);

                    throw err;
                }
            }
		}

        #endregion IDriver implementations

        #region IDriverSendReceive implementations
        /// <summary>
        /// Decodes a SendReceiveCmdValue and dispatches on its Type. The reply stays empty for
        /// types not listed and for commands without a reply. Exceptions are logged and not
        /// rethrown, so the reply is whatever was assigned before the failure.
        /// </summary>
        public void OnSendReceive(IDDK cmDDK, string inputString, out string outputString)
        {
            const string TRUE = "true";
            const string FALSE = "false";
            const string AVAILABLE = "Available";

            outputString = "";

            try
            {
                SendReceiveCmdValue cmd = new SendReceiveCmdValue();
                cmd = ((SendReceiveCmdValue)(ValueObjectBase.Deserialize(typeof(SendReceiveCmdValue), inputString)));

                LogUtility.LogMessage("InstID:" + this.m_AppEnvironment.InstID.ToString() + " TriPlusIIDriver::OnSendReceive - Cmd_Type = " + cmd.Type.ToString());

                switch (cmd.Type)
                {
                    case (int)SendReceiveCmdValue.CmdType.CHECK_AVAILABILITY:
                        {
                            outputString = TRUE;

                            TriPlusIIConfigurationData dataInfoInput = ((TriPlusIIConfigurationData)(ValueObjectBase.Deserialize(typeof(TriPlusIIConfigurationData), cmd.Data)));
                            string information = string.Empty;
                            // Only Available becomes "true"; every other CheckAvailabilityResult
                            // becomes "false", and the information text is dropped.
                            bool available = (CheckAvailability(dataInfoInput, out information) == CheckAvailabilityResult.Available);

                            outputString = (available ? TRUE : FALSE);
                        }
                        break;
                    case (int)SendReceiveCmdValue.CmdType.CHECK_AVAILABILITY_TRIPLUS_RSH: // Check available TriPlusRSH
                        {
                            outputString = AVAILABLE;

                            TriPlusIIConfigurationData dataInfoInput = ((TriPlusIIConfigurationData)(ValueObjectBase.Deserialize(typeof(TriPlusIIConfigurationData), cmd.Data)));

                            string information = string.Empty;

                            var result = CheckAvailability(dataInfoInput, out information);

                            // The reply is the result name, a semicolon, the information, then a
                            // semicolon. For example, Available with an empty message gives
                            // "Available;;".
                            var availabilityResult = new StringBuilder();
                            availabilityResult
                                .Append(result.ToString())
                                .Append(';')
                                .Append(information)
                                .Append(';');

                            outputString = availabilityResult.ToString();
                        }
                        break;
                    case (int)SendReceiveCmdValue.CmdType.GET_INSTRUMENT_SETTING:
                        {
                            TriPlusIIConfigurationData dataInfoInput = ((TriPlusIIConfigurationData)(ValueObjectBase.Deserialize(typeof(TriPlusIIConfigurationData), cmd.Data)));

                            // Passed by ref on the field, so the driver's own settings object is
                            // filled or reset and then serialized as the reply.
                            GetInstrumentSettings(dataInfoInput, ref m_ConfigurationSettingsValue);

                            outputString = this.m_ConfigurationSettingsValue.ToString();
                        }
                        break;
                    case (int)SendReceiveCmdValue.CmdType.CONNECT_TO_INSTRUMENT:
                        {
                            TriPlusIIConfigurationData dataInfoInput = ((TriPlusIIConfigurationData)(ValueObjectBase.Deserialize(typeof(TriPlusIIConfigurationData), cmd.Data)));

                            // Services are started first because ConnectToInstrument calls
                            // m_VirInst directly.
                            InitServices();
                            if (ConnectToInstrument(dataInfoInput) == true)
                            {
                                outputString = TRUE;
                            }
                            else
                            {
                                outputString = FALSE;
                            }
                        }
                        break;
                    case (int)SendReceiveCmdValue.CmdType.CLEANUP_SERVICES:
                        {
                            // Cleanup only applies while no device exists, meaning the services
                            // were started by these commands without Init. After Init, Exit does
                            // the teardown.
                            if (this.m_Device == null)
                            {
                                if (this.m_ServiceHostManager != null)
                                {
                                    LogUtility.LogMessage("InstID:" + this.m_AppEnvironment.InstID.ToString() + " TriPlusIIDriver::OnSendReceive() - Cleanup");

                                    // The virtual instrument is disconnected before the services
                                    // stop. Both references are cleared, so the next InitServices
                                    // call starts a new service host and virtual instrument.
                                    this.m_VirInst.Disconnect();
                                    this.m_VirInst = null;
                                    
                                    this.m_ServiceHostManager.StopServices();
                                    this.m_ServiceHostManager = null;
                                }
                            }
                        }
                        break;
                    case (int)SendReceiveCmdValue.CmdType.GET_BASE_COFIG:
                        {
                            // Passes through to the virtual instrument. If the services were never
                            // started, m_VirInst is null and the exception is logged, leaving an
                            // empty reply.
                            outputString = m_VirInst.GetModuleConfiguration2();
                        }
                        break;
                    case (int)SendReceiveCmdValue.CmdType.SET_BASE_CONFIG:
                        {
                            // cmd.Data is handed over unchanged, and there is no reply.
                            m_VirInst.SetModuleConfiguration2(cmd.Data);
                        }
                        break;

                    case (int)SendReceiveCmdValue.CmdType.GET_HOST_NAME:
                        {
                            outputString = System.Environment.MachineName;
                        }
                        break;

                    case (int)SendReceiveCmdValue.CmdType.DISCONNECT:
                        {
                            // Runs the same Disconnect and Exit the host would, releasing the
                            // device, services and mutex.
                            SendReceiveDisconnect();
                        }
                        break;
                }
            }
            catch (System.Exception err)
            {
                LogUtility.LogError(err);
            }
        }
        #endregion IDriverSendReceive implementations

        #region IDriverGenericXmlRequest
        /// <summary>
        /// Handles only AUDIT_TRAIL_MESSAGES. The reply is always empty; exceptions are logged and
        /// not rethrown.
        /// </summary>
        public void OnGenericXmlRequest(IDDK cmDDK, string inputString, out string outputString)
        {
            outputString = "";

            try
            {
                // A plain substring test done before parsing and logging, so polling requests get
                // an empty reply without being deserialized or logged.
                if (inputString.Contains("PollingForConfiguration"))
                {
                    return;
                }

                LogUtility.LogMessage("InstID:" + this.m_AppEnvironment.InstID.ToString() + " TriPlusIIDriver::OnGenericXmlRequest");

                SendReceiveCmdValue cmd = new SendReceiveCmdValue();
                cmd = ((SendReceiveCmdValue)(ValueObjectBase.Deserialize(typeof(SendReceiveCmdValue), inputString)));

                switch (cmd.Type)
                {
                    case (int)SendReceiveCmdValue.CmdType.AUDIT_TRAIL_MESSAGES:
                        {
                            // Nothing is written unless Command is set. Data and DataByte add
                            // further lines only after it.
                            if (!String.IsNullOrEmpty(cmd.Command))
                            {
                                // Writing through m_Device needs Init to have run; otherwise the
                                // exception is caught and logged.
                                this.m_Device.Device.AuditMessage(AuditLevel.Normal, cmd.Command);

                                if (!String.IsNullOrEmpty(cmd.Data))
                                {
                                    this.m_Device.Device.AuditMessage(AuditLevel.Normal, cmd.Data);
                                }

                                if (cmd.DataByte != null)
                                {
                                    // DataByte carries serialized CommandParameters. Their audit
                                    // data is converted into display objects with names and
                                    // property values before writing.
                                    CommandParameters dataInfoInput = MethodUtility.Deserialize<CommandParameters>(cmd.DataByte);
                                    var auditDataInfos = dataInfoInput.GetAuditDataInfos();

                                    var data = Common.CmDDKUtilities.ConvertToCmFormattedDataValue(auditDataInfos);

                                    foreach (ObjectValue vobj in data.ObjectList)
                                    {
                                        this.m_Device.Device.AuditMessage(AuditLevel.Normal, vobj.DisplayName.Value);
                                        foreach (PropertyValue vpro in vobj.PropertyList)
                                        {
                                            // Each property is written under its object's name,
                                            // indented with a tab: a tab followed by "Volume =
                                            // 10", for example.
                                            this.m_Device.Device.AuditMessage(AuditLevel.Normal, "\t" + vpro.DisplayName.Value + " = " + vpro.Value.Value);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            catch (System.Exception err)
            {
                LogUtility.LogError(err);
            }
        }
        #endregion IDriverGenericXmlRequest implementaions

        /// <summary>
        /// Used by the DISCONNECT command. Disconnect runs first so the device is told before Exit
        /// shuts it down and drops the services and mutex.
        /// </summary>
        private void SendReceiveDisconnect()
        {
            Disconnect();
            Exit();
        }

        /// <summary>
        ///  Initialize Services
        /// </summary>
        private void InitServices()
        {
            // The null check lets repeated calls from Init, availability checks and commands reuse
            // one service host.
            if (this.m_ServiceHostManager == null)
            {
                m_ServiceHostManager = new ServiceHostManager();
                m_ServiceHostManager.SetAppEnvironment(this.m_AppEnvironment);
                m_ServiceHostManager.SetIsUseNetService(false);
                // Only the TCP service is enabled; the net service stays off here and on the
                // virtual instrument manager below.
                m_ServiceHostManager.SetIsUseTcpService(true);
                m_ServiceHostManager.SetStatusTimerInterval(1000);
                m_ServiceHostManager.StartServices();

                // This virtual instrument is shared: ConnectToInstrument, the base configuration
                // commands and the manager below all use it.
                this.m_VirInst = this.m_ServiceHostManager.GetTriPlusIIVirtualInstrument();

                this.m_VirtualInstrumentManager = new VirtualInstrumentManager();
                // Service audit messages are routed to AuditMessage, which forwards them to the
                // DDK once Init has stored it.
                this.m_ServiceHostManager.SetAuditMessageCallback(AuditMessage);

                this.m_VirtualInstrumentManager.AppEnvironment = this.m_AppEnvironment;
                // The manager accesses the server directly on this machine by name, through the
                // virtual instrument obtained above.
                this.m_VirtualInstrumentManager.IsDirectAccessServer = true;
                this.m_VirtualInstrumentManager.IsUseNetService = false;
                this.m_VirtualInstrumentManager.ServerName = Environment.MachineName;
                this.m_VirtualInstrumentManager.VirInstService = this.m_VirInst;
                this.m_VirtualInstrumentManager.Initialize();

            }
        }

        #region AuditMessageLogic
        /// <summary>
        ///  Handle Audit message from Service
        /// </summary>
        private void AuditMessage(BrimerelLCTriPlusRSHAuditLevel auditLevel1, string message)
        {
            bool includeStackTrace = false;
            AuditLevel auditLevel2 = AuditLevel.Abort;

            // Each service level maps to the DDK level of the same name, and an unrecognized value
            // is reported as Abort.
            switch (auditLevel1)
            {
                case BrimerelLCTriPlusRSHAuditLevel.Abort:
                    {
                        auditLevel2 = AuditLevel.Abort;
                    }
                    break;

                case BrimerelLCTriPlusRSHAuditLevel.Error:
                    {
                        auditLevel2 = AuditLevel.Error;
                    }
                    break;

                case BrimerelLCTriPlusRSHAuditLevel.Warning:
                    {
                        auditLevel2 = AuditLevel.Warning;
                    }
                    break;

                case BrimerelLCTriPlusRSHAuditLevel.Message:
                    {
                        auditLevel2 = AuditLevel.Message;
                    }
                    break;

                case BrimerelLCTriPlusRSHAuditLevel.Normal:
                    {
                        auditLevel2 = AuditLevel.Normal;
                    }
                    break;

                case BrimerelLCTriPlusRSHAuditLevel.Advanced:
                    {
                        auditLevel2 = AuditLevel.Advanced;
                    }
                    break;

                case BrimerelLCTriPlusRSHAuditLevel.Expert:
                    {
                        auditLevel2 = AuditLevel.Expert;
                        includeStackTrace = false;
                    }
                    break;

                case BrimerelLCTriPlusRSHAuditLevel.Service:
                    {
                        auditLevel2 = AuditLevel.Service;
                        includeStackTrace = false;
                    }
                    break;

                default:
                    {
                        auditLevel2 = AuditLevel.Abort;
                    }
                    break;
            }

            if (includeStackTrace == true)
            {
                var builder = new StringBuilder();
                StackTrace stackTrace = new StackTrace(true);

                builder.AppendLine(message);
                builder.AppendLine();
                builder.AppendLine(stackTrace.ToString());

                if (this.m_DDK != null)
                {
                    this.m_DDK.AuditMessage(auditLevel2, builder.ToString());
                }
            }
            else
            {
                // Messages that arrive while m_DDK is null, such as from services started before
                // Init, are dropped rather than queued.
                if (this.m_DDK != null)
                {
                    this.m_DDK.AuditMessage(auditLevel2, message);
                }
            }
        }
        #endregion AuditMessageLogic

        #region ConfigurationLogic
        /// <summary>
        /// Starts services if needed, then lets UIUtility decide availability with the shared
        /// manager. Any exception becomes NotAvailable instead of propagating, so callers always
        /// get a result.
        /// </summary>
        private CheckAvailabilityResult CheckAvailability(TriPlusIIConfigurationData dataInfo, out string information)
        {
            information = string.Empty;

            CheckAvailabilityResult result = CheckAvailabilityResult.Available;

            try
            {
                LogUtility.LogMessage("InstID:" + this.m_AppEnvironment.InstID.ToString() + " TriPlusIIDriver::CheckAvailability");
                InitServices();
                result = UIUtility.CheckAvailability(this.m_AppEnvironment, dataInfo, m_VirtualInstrumentManager, true, out information);
            }
            catch (System.Exception err)
            {
                LogUtility.LogError(err);

                Trace.WriteLine(err.Message);

                result = CheckAvailabilityResult.NotAvailable;
            }

            return result;
        }

        /// <summary>
        /// On a successful connection, only MinVial and MaxVial are written, passed by ref so the
        /// virtual instrument fills the fields directly. On failure the settings are reset.
        /// Exceptions are only logged, which can leave the settings as they were.
        /// </summary>
        private void GetInstrumentSettings(TriPlusIIConfigurationData configData, ref ConfigurationSettingsValue configurationSettings)
        {
            try
            {
                LogUtility.LogMessage("InstID:" + this.m_AppEnvironment.InstID.ToString() + " TriPlusIIDriver:GetInstrumentSettings");

                // Check the services
                InitServices();

                //Get Instrument Settings
                if (ConnectToInstrument(configData) == true)
                {
                    this.m_VirInst.GetMinMaxVial(
                    ref configurationSettings.MinVial,
                    ref configurationSettings.MaxVial);
                }
                else
                {
                    configurationSettings.Reset();
                }
            }
            catch (System.Exception err)
            {
                LogUtility.LogMessage("InstID:" + this.m_AppEnvironment.InstID.ToString() + " TriPlusIIDriver:GetInstrumentSettings - " + err.Message);
            }
        }

        /// <summary>
        /// Reuses the existing connection when the virtual instrument already has the same address,
        /// port and worker type. Otherwise it disconnects, applies the new configuration and
        /// initializes.
        /// </summary>
        private bool ConnectToInstrument(TriPlusIIConfigurationData configData)
        {
            string workerType = "";
            // Any mode other than LC1 maps to "LC2".
            if (configData.InstrumentMode == eInstrumentMode.LC1)
            {
                workerType = "LC1";
            }
            else
            {
                workerType = "LC2";
            }

            bool IsSameModelConnected = this.m_VirInst.IsSameModelConnected(configData.IPAddress.ToString(), configData.TCPPort, workerType);
            if (IsSameModelConnected == true)
            {
                //the identitical model has been here already.
            }
            else
            {
                this.m_VirInst.Disconnect();

                this.m_VirInst.SetConfiguration(configData);

                string message = string.Empty;
                // The message from Initialize is not inspected; IsConnected below decides the
                // result.
                this.m_VirInst.Initialize(out message);
                
            }

            // Returns the connection state after the steps above, not whether Initialize reported
            // success.
            return this.m_VirInst.IsConnected();
        }
        #endregion ConfigurationLogic

        #region IDriverMethods

        /// <summary>
        /// Get the name of the Timebase
        /// </summary>
        /// <returns></returns>
        private string GetTimebaseName()
        {
            // Called from Init after m_DDK is stored; with no DDK the name is empty.
            if (this.m_DDK == null)
                return string.Empty;

            if (this.m_DDK.InstrumentMap != null)
            {
                InstrumentID? instrumentId = null;
                // The bits are tested from 1 up to 32768, and each match overwrites instrumentId,
                // so the highest listed bit wins. A map of 10 (2 | 8) first picks IC_LC, then
                // IC_AUTOSAMPLER.
                long instrumentMap = (long)this.m_DDK.InstrumentMap;
                if ((instrumentMap & (long)(1)) == ((long)(1)))
                    instrumentId = InstrumentID.IC_TRANSCRIPTOR;
                if ((instrumentMap & (long)(2)) == ((long)(2)))
                    instrumentId = InstrumentID.IC_LC;
                if ((instrumentMap & (long)(4)) == ((long)(4)))
                    instrumentId = InstrumentID.IC_GC;
                if ((instrumentMap & (long)(8)) == ((long)(8)))
                    instrumentId = InstrumentID.IC_AUTOSAMPLER;
                if ((instrumentMap & (long)(16)) == ((long)(16)))
                    instrumentId = InstrumentID.IC_CAMTEST;
                if ((instrumentMap & (long)(32)) == ((long)(32)))
                    instrumentId = InstrumentID.IC_SOLUTIONSPROXY;
                if ((instrumentMap & (long)(64)) == ((long)(64)))
                    instrumentId = InstrumentID.IC_SERIAL;
                if ((instrumentMap & (long)(128)) == ((long)(128)))
                    instrumentId = InstrumentID.IC_TERMINAL;
                if ((instrumentMap & (long)(256)) == ((long)(256)))
                    instrumentId = InstrumentID.IC_SCANNER;
                if ((instrumentMap & (long)(512)) == ((long)(512)))
                    instrumentId = InstrumentID.IC_VIRTUAL;
                if ((instrumentMap & (long)(1024)) == ((long)(1024)))
                    instrumentId = InstrumentID.IC_DETECTOR;
                if ((instrumentMap & (long)(2048)) == ((long)(2048)))
                    instrumentId = InstrumentID.IC_PUMPLC;
                if ((instrumentMap & (long)(4096)) == ((long)(4096)))
                    instrumentId = InstrumentID.IC_IC;
                if ((instrumentMap & (long)(8192)) == ((long)(8192)))
                    instrumentId = InstrumentID.IC_TESTPANEL;
                if ((instrumentMap & (long)(16384)) == ((long)(16384)))
                    instrumentId = InstrumentID.IC_LCCONTROLLER;
                if ((instrumentMap & (long)(32768)) == ((long)(32768)))
                    instrumentId = InstrumentID.IC_CAPTUREDETECTOR;
                // If none of these 16 bits is set, the method falls through to return an empty
                // string.
                if (instrumentId != null)
                    return this.m_DDK.GetInstrumentName(instrumentId.Value);
            }

            return string.Empty;
        }
        #endregion
    }
}
