/*
 * Wraps one autosampler as a Chromeleon device: Create builds the device and its read-only status
 * properties, and Initialize publishes the host name and instance id. OnConnect hands the
 * configuration to the virtual-instrument proxy and starts a polling timer. Each timer tick copies
 * the manager's current status into the properties and the OneByOneSampler, and drops the
 * Chromeleon connection once the instrument is no longer alive. OnDisconnect and Shutdown stop the
 * polling and close the proxy. The VirtualInstrumentManager and ConfigurationSettingsValue setters
 * must run before Create, because Create passes their current references on to the sampler.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Diagnostics;

using Brimerel.TriPlusII.DataObjects;
using Brimerel.TriPlusII.Managers;
using Brimerel.TriPlusII.Utilities;
using Dionex.Chromeleon.DDK;
using Dionex.Chromeleon.Symbols;
using Brimerel.TriPlusII.Services;
using TriPlusII.CmDDK.Common;

namespace Brimerel.TriPlusII.CmDDK
{
    /// <summary>
    /// Represents a Chromeleon Instrument Device.
    /// Encapsulates a Chromeleon device.
    /// </summary>
    internal class TriPlusIIDevice
    {
        /// <summary>
        /// Kept from Create so the timer thread can call Disconnect on the DDK when the instrument
        /// is lost.
        /// </summary>
        private IDDK m_DDK;

        /// <summary>
        /// Encapsulates the device hardware.
        /// </summary>
        private Brimerel.TriPlusII.Managers.VirtualInstrumentManager m_VirtualInstrumentManager = null;
        /// <summary>
        /// Create passes this reference to the sampler, so assigning a new object through the
        /// setter afterwards does not reach the sampler.
        /// </summary>
        private TriPlusII.DataObjects.TriPlusIIConfigurationData m_TriPlusIIConfigurationData = new TriPlusIIConfigurationData();
        private global::TriPlusII.CmDDK.Common.ConfigurationSettingsValue m_ConfigurationSettingsValue = new ConfigurationSettingsValue();

        /// <summary>
        /// This device object exposed to Chromeleon.
        /// </summary>
        private IDevice m_Device;

        /// <summary>
        /// This device object exposed to Chromeleon.
        /// </summary>
        internal IDevice Device
        {
            get { return m_Device; }
        }

        private IStringProperty m_ConfigDataInfoProperty;
        private IStringProperty m_ServerNameProperty;
        private IIntProperty m_InstIDProperty;
        private IStringProperty m_StatusMessageProperty;
        private IStringProperty m_LastErrorProperty;
        private IStringProperty m_ProductVersionProperty;
        private IStringProperty m_BuildVersionProperty;
        private IIntProperty m_IsDisableHandheldProperty;
        /// <summary>
        /// Volatile because the timer thread reads it while OnConnect and OnDisconnect write it on
        /// other threads.
        /// </summary>
        private volatile bool m_DisconnectOngoing;
        private OneByOneSampler m_Sampler;

        /// <summary>
        /// Any exception is logged and rethrown, so a failed Create leaves the device partly built.
        /// </summary>
        internal IDevice Create(IDDK cmDDK, string name)
        {
            try
            {
                LogUtility.LogMessage("InstID:" + AppEnvironment.InstID + " TriPlusIIDevice::Create");
                m_DDK = cmDDK;
                m_DisconnectOngoing = false;
                // ImmediateNotReady is set here, before any property exists.
                m_Device = cmDDK.CreateDevice(name, "LC TriPlus RSH Autosampler");
                m_Device.ImmediateNotReady = true;

                m_ConfigDataInfoProperty = m_Device.CreateProperty("ConfigurationData", "", cmDDK.CreateString("Configuration Data".Length));
                m_ConfigDataInfoProperty.AuditLevel = unchecked((AuditLevel)(-64));
                m_ConfigDataInfoProperty.Update("Configuration Data");

                m_ServerNameProperty = m_Device.CreateProperty("ServerAddress", "", cmDDK.CreateString(1024));
                m_ServerNameProperty.AuditLevel = unchecked((AuditLevel)(-64));

                // The integer type limits the published instance id to the range 300 to 400.
                m_InstIDProperty = m_Device.CreateProperty("InstID", "", cmDDK.CreateInt(300, 400));
                m_InstIDProperty.AuditLevel = unchecked((AuditLevel)(-64));

                m_StatusMessageProperty = m_Device.CreateProperty("StatusMessage", "Status message", cmDDK.CreateString(1024));
                m_StatusMessageProperty.Writeable = false;

                m_LastErrorProperty = m_Device.CreateProperty("LastError", "Last error", cmDDK.CreateString(1024));
                m_LastErrorProperty.Writeable = false;

                m_ProductVersionProperty = m_Device.CreateProperty("ProductVersion", "Product version", cmDDK.CreateString(1024));
                m_ProductVersionProperty.Writeable = false;

                m_BuildVersionProperty = m_Device.CreateProperty("BuildVersion", "Build version", cmDDK.CreateString(1024));
                m_BuildVersionProperty.Writeable = false;

                // A 0/1 integer type whose named values show as No and Yes in Chromeleon.
                ITypeInt discTypeInt = m_DDK.CreateInt(0, 1);
                discTypeInt.AddNamedValue("No", 0);
                discTypeInt.AddNamedValue("Yes", 1);
                m_IsDisableHandheldProperty = m_Device.CreateProperty("IsDisableHandheld", "Disable hand-held control", discTypeInt);
                m_IsDisableHandheldProperty.Writeable = false;
                // Uses the configuration present at Create time, and the code here does not
                // refresh it later.
                m_IsDisableHandheldProperty.Update(m_TriPlusIIConfigurationData.IsDisableHandheldControl ? 1 : 0);

                // The sampler receives the references held right now, which is why the setters
                // must be called first.
                m_Sampler = new OneByOneSampler();
                m_Sampler.VirtualInstrumentManager = m_VirtualInstrumentManager;
                m_Sampler.ConfigurationSettingsValue = m_ConfigurationSettingsValue;
                m_Sampler.TriPlusIIConfigurationData = m_TriPlusIIConfigurationData;

                m_Sampler.Create(cmDDK, m_Device);
            }
            catch (Exception e)
            {
                LogUtility.LogError(e);
                throw e;
            }

            return m_Device;
        }

        /// <summary>
        /// Every exception is caught and only logged, so callers never see a failure from this
        /// method.
        /// </summary>
        internal void Initialize()
        {
            try
            {
                LogUtility.LogMessage("InstID:" + AppEnvironment.InstID + " TriPlusIIDevice::Initialize");

                // The timer stays off until OnConnect finds the instrument alive.
                m_timer.Enabled = false;
                m_timer.AutoReset = true;
                // The handler runs on a thread-pool thread each time the 10 second interval
                // elapses.
                m_timer.Elapsed += new System.Timers.ElapsedEventHandler(m_timer_Elapsed);

                IAttributeDefinition definition = m_ConfigDataInfoProperty as IAttributeDefinition;
                definition.AddString(293, m_TriPlusIIConfigurationData.ToString());

                m_ServerNameProperty.Update(Environment.MachineName);
                m_InstIDProperty.Update(AppEnvironment.InstID);

                // Store the host name and the instance id.
                string additionalInfo = string.Format("{0}${1}", Environment.MachineName, AppEnvironment.InstID);
                // For example, machine PC1 with InstID 305 is stored as "PC1$305".
                bool ok = m_Device.StoreAdditionalInformation(additionalInfo);

                if (!ok)
                {
                    // Caught by the handler below, so this only produces a log entry.
                    throw new ApplicationException("m_Device.StoreAdditionalInformation returned false");
                }
            }
            catch (Exception e)
            {
                LogUtility.LogError(e);
                Trace.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Does the same work as OnDisconnect; any exception is logged and not rethrown.
        /// </summary>
        internal void Shutdown() 
        {
            try
            {
                LogUtility.LogMessage("InstID:" + AppEnvironment.InstID + " TriPlusIIDevice::Shutdown");

                OnDisconnect();
            }
            catch (Exception e)
            {
                LogUtility.LogError(e);
                Trace.WriteLine(e.Message);
            } 
        }

        /// <summary>
        /// Unlike the other lifecycle methods, this one lets exceptions reach the caller, so a
        /// failed connect shows up as an ApplicationException.
        /// </summary>
        internal void OnConnect()
        {
            LogUtility.LogMessage("InstID:" + AppEnvironment.InstID + " TriPlusIIDevice::OnConnect");
            // Cleared first so timer ticks after a reconnect re-arm the timer again.
            m_DisconnectOngoing = false;

            m_VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.SetConfiguration(m_TriPlusIIConfigurationData);

            string message = string.Empty;
            bool ok = m_VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.Initialize(out message);

            // The match ignores case and spaces, so "Role [LC1] is already taken" is replaced with
            // the localized message about another client.
            if (!string.IsNullOrEmpty(message) &&
                message.ToLower().Replace(" ", "").Contains("role[lc1]isalreadytaken"))
            {
                message = CmDDK.Properties.Resources.ERR_AnotherClientIsConnected;
            }

            // The replaced message is only used when Initialize reports failure.
            if (!ok)
            {
                string error = ResourceUtility.GetString("Configuration_CheckAvailabilityFail3");
                string errorMessage = string.Format(error, message);
                LogUtility.LogMessage("InstID:" + AppEnvironment.InstID + " TriPlusIIDevice::OnConnect - " + errorMessage);
                throw new ApplicationException(errorMessage);
            }
            
            // Polling starts only if the current status counts as alive.
            SetupTimer(m_VirtualInstrumentManager.TriPlusIIStatusData);                            
        }

        internal void OnDisconnect() 
        { 
            try
            {
                LogUtility.LogMessage("InstID:" + AppEnvironment.InstID + " TriPlusIIDevice::OnDisconnect");

                // Set before the timer is stopped so that a tick already running will not re-arm
                // it through SetupTimer.
                m_DisconnectOngoing = true;
                m_timer.Enabled = false;

                // Disconnect is called only when the proxy reports a connection.
                if (m_VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.IsConnected())
                {
                    m_VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.Disconnect();
                }

                // Passing true tells the sampler this update comes from a disconnect.
                UpdateStatus(m_VirtualInstrumentManager.TriPlusIIStatusData, true);
            }
            catch (Exception e)
            {
                LogUtility.LogError(e);
                Trace.WriteLine(e.Message);
            }
        }

        public TriPlusIIConfigurationData TriPlusIIConfigurationData
        {
            get { return m_TriPlusIIConfigurationData; }
            set { m_TriPlusIIConfigurationData = value; }
        }

        public AppEnvironment AppEnvironment
        {
            get { return m_AppEnvironment; }
            set { m_AppEnvironment = value; }
        }

        internal VirtualInstrumentManager VirtualInstrumentManager
        {
            set { m_VirtualInstrumentManager = value; }
        }

        /// <summary>
        /// Field initializers run before the constructor, so AppEnvironment is never null unless a
        /// caller assigns null.
        /// </summary>
        private AppEnvironment m_AppEnvironment = new AppEnvironment();
        internal global::TriPlusII.CmDDK.Common.ConfigurationSettingsValue ConfigurationSettingsValue
        {
            set { m_ConfigurationSettingsValue = value; }
        }

        /// <summary>
        /// Interval in milliseconds.
        /// </summary>
        private System.Timers.Timer m_timer = new System.Timers.Timer(10000);

        private void m_timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Serializes ticks, so two Elapsed calls cannot update the properties at the same
                // time.
                lock (m_timer)
                {
                    // Although AutoReset is on, the timer is turned off for the length of the tick
                    // and turned on again only through SetupTimer.
                    m_timer.Enabled = false;

                    TriPlusIIStatusData status = m_VirtualInstrumentManager.TriPlusIIStatusData;
                    UpdateStatus(status, m_DisconnectOngoing);

                    // The same status snapshot is used for the display update, this check and the
                    // re-arm decision.
                    if (!IsInstrumentAlive(status))
                    {
                        LogUtility.LogMessage("InstID:" + AppEnvironment.InstID + " TriPlusIIDevice::m_timer_Elapsed - Notify Chromeleon of lost connection");
                        m_VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.Disconnect();
                        // Makes Chromeleon treat the device as disconnected.
                        m_DDK.Disconnect();
                    }

                    // If the instrument was found dead, SetupTimer leaves the timer off, so
                    // polling stops until the next OnConnect.
                    if (!m_DisconnectOngoing)
                        SetupTimer(status);
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }

        /// <summary>
        /// Copies four status strings into the Chromeleon properties, then passes the whole status
        /// to the sampler.
        /// </summary>
        private void UpdateStatus(TriPlusIIStatusData status, bool calledDuringDisconnect)
        {
            m_StatusMessageProperty.Update(status.StatusMessage);
            m_LastErrorProperty.Update(status.LastError);
            m_ProductVersionProperty.Update(status.HardwareVersion);
            m_BuildVersionProperty.Update(status.FirmwareVersion);

            m_Sampler.UpdateStatus(status, calledDuringDisconnect);
        }

        /// <summary>
        /// The timer runs only while the status says the instrument is alive, for example off after
        /// a POWER_OFF state.
        /// </summary>
        private void SetupTimer(TriPlusIIStatusData status)
        {
            if (!IsInstrumentAlive(status))
                m_timer.Enabled = false;
            else
                m_timer.Enabled = true;
        }

        /// <summary>
        /// Returns false when reading the status throws, including a null status, after logging the
        /// exception.
        /// </summary>
        public bool IsInstrumentAlive(TriPlusIIStatusData status)
        {
            bool isAlive = false;

            try
            {
                // The client instrument is alive if
                // - Not in the power off state.
                // - and the last status says the connection with instrument is still alive.
                if (status.VirInstStatus != Brimerel.GCMS.Xcalibur.VirInstStatus.POWER_OFF &&
                    status.IsAlive)
                {
                    isAlive = true;
                }
            }
            catch (Exception e)
            {
                LogUtility.LogError(e);
            }

            return isAlive;
        }
    }
}
