/*
 * Wraps a TriPlusII virtual-instrument service for the client. Initialize builds a service proxy,
 * either around an in-process ITriPlusIIVirtualInstrument or around a WCF channel over a named
 * pipe or TCP. Later members read status, module data, method parameters and vial information
 * through that proxy, and fall back to locally cached objects when direct access is off or the
 * instrument is not alive. An offline command needs three calls in order:
 * SetOfflineCommandParameters stores the method and parent ID, StartRunOfflineCommandMethod
 * optionally validates and starts the run, and ProcessInProgressCommandMethod polls until the run
 * ends and raises RunOfflineCommandCompletedEvent. Initialize and the two run methods lock on the
 * instance, so on one manager they do not overlap.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Collections;
using System.ServiceModel;

using Brimerel.GCMS.Xcalibur;

using Brimerel.TriPlusII.DataObjects;
using Brimerel.TriPlusII.Services;
using Brimerel.TriPlusII.Definitions;
using Brimerel.TriPlusII.Utilities;
using Brimerel.TriPlusII.Controls;


namespace Brimerel.TriPlusII.Managers
{
    public class VirtualInstrumentManager
    {
        /// <summary>
        /// msg is an empty string on success, otherwise the validation or exception text; result is
        /// the first SampleResultInfo when results were requested, otherwise null.
        /// </summary>
        public delegate void RunOfflineCommandCompleted(string msg, Object result);
        public event RunOfflineCommandCompleted RunOfflineCommandCompletedEvent;
        /// <summary>
        /// When set before Initialize, the proxy calls this service object and no channel is
        /// created.
        /// </summary>
        public ITriPlusIIVirtualInstrument VirInstService;

        /// <summary>
        /// Created by Initialize when IsDirectAccessServer is true; members that call through it
        /// without a null check need that to have happened.
        /// </summary>
        public TriPlusIIVirtualInstrumentServiceProxy TriPlusIIVirtualInstrumentServiceProxy = null;
        public bool IsDirectAccessServer = true;
        public bool IsUseNetService = true;
        public string ServerName = "localhost";

        /// <summary>
        /// InstID offsets the TCP and router ports and is part of the pipe address, so it must be
        /// set before Initialize.
        /// </summary>
        public AppEnvironment AppEnvironment = new AppEnvironment();
        /// <summary>
        /// Last status read; the TriPlusIIStatusData getter refreshes it while a proxy exists, and
        /// GetTriPlusIIStatusData returns it as it is.
        /// </summary>
        public TriPlusIIStatusData m_TriPlusIIStatusData = new TriPlusIIStatusData();

        TriPlusIIInstrumentData m_TriPlusIIInstrumentData = new TriPlusIIInstrumentData();
        CustomMethodParameters m_MethodParameterData = new CustomMethodParameters();

        /// <summary>
        /// Read by both offline run methods; SetOfflineCommandParameters replaces it together with
        /// m_parentID.
        /// </summary>
        CommandParameters m_OfflineCommandParameters = new CommandParameters();
        /// <summary>
        /// Empty means no client monitor is added and no heartbeat is sent while polling.
        /// </summary>
        string m_parentID = "";

        public VirtualInstrumentManager()
        {
        }
        
        /// <summary>
        /// Errors are logged, not thrown, so a failure leaves the proxy property as it was, and
        /// callers only notice through later calls.
        /// </summary>
        public void Initialize()
        {
            lock (this)
            {
                try
                {
                    if (IsDirectAccessServer == true)
                    {
                        LogUtility.LogMessage("VirtualInstrumentManager::Initialize - IsDirectAccessServer = true");
                        TriPlusIIVirtualInstrumentServiceProxy instrumentService = new TriPlusIIVirtualInstrumentServiceProxy();
                        // Copying the in-process service decides the route: a non-null value skips
                        // channel creation entirely.
                        instrumentService.VirInstService = this.VirInstService;

                        if (instrumentService.VirInstService != null)
                        {
                            LogUtility.LogMessage("VirtualInstrumentManager::Initialize - Access using VirInstService");
                        }
                        else
                        {
                            string serviceAddress = "";
                            // Example: InstID 3 gives port 62003; only the TCP branch uses it.
                            int sourcePort = 62000 + AppEnvironment.InstID;

                            if (this.IsUseNetService == true)
                            {
                                // The pipe path includes InstID, e.g. InstID 3 gives
                                // ".../Brimerel.Services.TriPlusII3/ITriPlusIIVirtualInstrument".
                                serviceAddress = "net.pipe://localhost/Brimerel.Services.TriPlusII" + AppEnvironment.InstID.ToString() + "/ITriPlusIIVirtualInstrument";
                                LogUtility.LogMessage("VirtualInstrumentManager::Initialize - Access using NetService serviceAddress = " + serviceAddress);

                                // Every channel built here uses a 300-second (five-minute)
                                // timeout.
                                instrumentService.m_ChannelFactory = ServiceUtility.CreateChannelFactory<ITriPlusIIVirtualInstrument>(serviceAddress, null, new TimeSpan(0, 0, 300), this.IsUseNetService, true);
                            }
                            else
                            {
                                serviceAddress = "net.tcp://" + ServerName + ":" + sourcePort.ToString() + "/Brimerel.Services.TriPlusII/ITriPlusIIVirtualInstrument";
                                LogUtility.LogMessage("VirtualInstrumentManager::Initialize - Access using TcpService serviceAddress = " + serviceAddress);
                                instrumentService.m_ChannelFactory = ServiceUtility.CreateChannelFactory<ITriPlusIIVirtualInstrument>(serviceAddress, null, new TimeSpan(0, 0, 300), this.IsUseNetService, true);

                                // If the proxy reports a communication exception for the first TCP
                                // endpoint, the factory is rebuilt for the SecurityNone path with
                                // its last argument false, and this second attempt is not checked
                                // again.
                                if (instrumentService.IsCommunicationException() == true)
                                {
                                    serviceAddress = "net.tcp://" + ServerName + ":" + sourcePort.ToString() + "/Brimerel.Services.TriPlusII.SecurityNone/ITriPlusIIVirtualInstrument";
                                    LogUtility.LogMessage("VirtualInstrumentManager::Initialize - Access using TcpService serviceAddress = " + serviceAddress);
                                    instrumentService.m_ChannelFactory = ServiceUtility.CreateChannelFactory<ITriPlusIIVirtualInstrument>(serviceAddress, null, new TimeSpan(0, 0, 300), this.IsUseNetService, false);
                                }
                            }
                        }
                        // Assigned only after the route is chosen, so an exception earlier in this
                        // block leaves the property unchanged.
                        this.TriPlusIIVirtualInstrumentServiceProxy = instrumentService;
                    }
                    else
                    {
                        LogUtility.LogMessage("VirtualInstrumentManager::Initialize - IsDirectAccessServer = false");
                    }
                }
                catch (Exception ee)
                {
                    LogUtility.LogError(ee);
                }
            }
        }

        /// <summary>
        /// RouterAddress
        /// </summary>
        /// <returns></returns>
        public string RouterAddress()
        {
            // Example: ServerName "localhost" and InstID 3 give "localhost:63003", 1000 above the
            // TCP service port Initialize uses.
            int routerPort = 63000 + AppEnvironment.InstID;
            return ServerName + ":" + routerPort.ToString();
        }

        /// <summary>
        /// TriPlusIIStatusData
        /// </summary>
        public TriPlusIIStatusData TriPlusIIStatusData
        {
            get
            {
                // Each read with direct access and a proxy makes a service call and overwrites the
                // cache, so repeated reads in one method can see different states.
                if ((this.IsDirectAccessServer == true) && (this.TriPlusIIVirtualInstrumentServiceProxy != null))
                {
                    m_TriPlusIIStatusData = this.TriPlusIIVirtualInstrumentServiceProxy.GetInstStatus();
                }
                return m_TriPlusIIStatusData;
            }
            set
            {
                // Null is replaced with a fresh instance, so a value assigned here is never null.
                if (value != null)
                {
                    m_TriPlusIIStatusData = value;
                }
                else
                {
                    m_TriPlusIIStatusData = new TriPlusIIStatusData();
                }
            }
        }

        /// <summary>
        /// GetTriPlusIIStatusData
        /// </summary>
        /// <returns></returns>
        public TriPlusIIStatusData GetTriPlusIIStatusData()
        {
            // Returns the cached value without contacting the service, unlike the property getter.
            return m_TriPlusIIStatusData;
        }

        /// <summary>
        /// TriPlusIIInstrumentData
        /// </summary>
        public TriPlusIIInstrumentData TriPlusIIInstrumentData
        {
            get
            {
                // When direct access is off, the value last assigned through the setter is
                // returned unchanged.
                if (this.IsDirectAccessServer == true)
                {
                    // IsInstrumentAlive reads the status property itself, so this path makes a
                    // status call before the module call.
                    if (this.IsInstrumentAlive() == true)
                    {
                        string dataAsXml = this.TriPlusIIVirtualInstrumentServiceProxy.GetModules();
                        // A null or empty XML reply keeps the previous cached data instead of
                        // clearing it.
                        if (!string.IsNullOrEmpty(dataAsXml))
                        {
                            m_TriPlusIIInstrumentData = ValueObjectBase.Deserialize(typeof(TriPlusIIInstrumentData), dataAsXml) as TriPlusIIInstrumentData;
                        }
                    }
                    else
                    {
                        // An instrument that is not alive resets the cache to an empty object
                        // instead of keeping the old modules.
                        m_TriPlusIIInstrumentData = new TriPlusIIInstrumentData();
                    }
                }
                return m_TriPlusIIInstrumentData;
            }
            set
            {
                m_TriPlusIIInstrumentData = value;
            }
        }

        /// <summary>
        /// Never returns null: with direct access, an instrument that is not alive or an empty name
        /// or script gives an empty dictionary.
        /// </summary>
        public IDictionary<string, TriPlusIIParameterDefinition> GetParameterDefinitions(string scriptName, string methodScript)
        {
            IDictionary<string, TriPlusIIParameterDefinition> parameterDefinitions = new Dictionary<string, TriPlusIIParameterDefinition>();
            if (this.IsDirectAccessServer == true)
            {
                if (this.IsInstrumentAlive() == true)
                {
                    if (string.IsNullOrEmpty(scriptName) || string.IsNullOrEmpty(methodScript))
                        return parameterDefinitions;

                    // The script is registered with the service and then read back under the same
                    // name; the read passes an empty second argument and discards the returned
                    // path and name.
                    this.TriPlusIIVirtualInstrumentServiceProxy.AddMethodScript(scriptName, methodScript);

                    string methodPath = "";
                    string methodName = "";
                    if (this.TriPlusIIVirtualInstrumentServiceProxy != null)
                    {
                        parameterDefinitions = TriPlusIIVirtualInstrumentServiceProxy.ReadMethodScript(scriptName, "", ref methodPath, ref methodName);
                    }
                }
            }
            else
            {
                // Without direct access, the definitions come from the locally held
                // MethodParameterData.
                parameterDefinitions = MethodParameterData.GetMethodParameters();
            }
            return parameterDefinitions;
        }

        /// <summary>
        /// MethodParameterData
        /// </summary>
        public CustomMethodParameters MethodParameterData
        {
            get
            {
                return m_MethodParameterData;
            }
            set
            {
                m_MethodParameterData = value;
            }
        }

        /// <summary>
        /// Any exception, including one from the remote status read, is logged and yields false.
        /// </summary>
        public bool IsInstrumentAlive()
        {
            bool isAlive = false;
            try
            {
                TriPlusIIStatusData statusData = this.TriPlusIIStatusData;
                // Both conditions must hold, e.g. IsAlive true with ExtensionModuleError status
                // still gives false.
                if (statusData.VirInstStatus != VirInstStatus.ExtensionModuleError && statusData.IsAlive == true)
                {
                    isAlive = true;
                }
            }
            catch (Exception ee)
            {
                LogUtility.LogError(ee);
            }
            return isAlive;
        }

        /// <summary>
        /// Looser than IsInstrumentAlive because IsAlive is ignored: any status other than
        /// ExtensionModuleError counts as alive.
        /// </summary>
        public bool IsServerAlive()
        {
            bool isAlive = false;
            try
            {
                TriPlusIIStatusData statusData = this.TriPlusIIStatusData;
                if (statusData.VirInstStatus != VirInstStatus.ExtensionModuleError)
                {
                    isAlive = true;
                }
            }
            catch (Exception ee)
            {
                LogUtility.LogError(ee);
            }
            return isAlive;
        }

        /// <summary>
        /// Returns the service's code when the instrument is alive, 0 when it is not, and 1 when a
        /// call throws.
        /// </summary>
        public uint ValidateVial(string strVial, string strTrayName, bool bAcquisition)
        {
            try
            {
                if (IsInstrumentAlive())
                {
                    return this.TriPlusIIVirtualInstrumentServiceProxy.ValidateVial(strVial, strTrayName, bAcquisition);
                }
            }
            catch (Exception ee)
            {
                LogUtility.LogError(ee);
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Same return codes as ValidateVial; when the instrument is not alive, strNextVial keeps
        /// its incoming value.
        /// </summary>
        public uint GetNextVial(ref string strNextVial, string strCurrentVial, string strTrayName)
        {
            try
            {
                if (IsInstrumentAlive())
                {
                    return this.TriPlusIIVirtualInstrumentServiceProxy.GetNextVial(ref strNextVial, strCurrentVial, strTrayName);
                }
            }
            catch (Exception ee)
            {
                LogUtility.LogError(ee);
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Call before StartRunOfflineCommandMethod and ProcessInProgressCommandMethod, which read
        /// these two fields.
        /// </summary>
        public void SetOfflineCommandParameters(string parentID, CommandParameters parameters)
        {
            m_parentID = parentID;
            m_OfflineCommandParameters = parameters;
        }

        /// <summary>
        /// Returns an empty string when the run was started; any other text means it was not
        /// started, and holds the validation message, the not-started resource string or an
        /// exception message.
        /// </summary>
        public string StartRunOfflineCommandMethod(bool isValidate)
        {
            lock (this)
            {
                string runResult = "";
                try
                {
                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " ViewID:" + this.AppEnvironment.ViewID.ToString() + " VirtualInstrumentManager:StartRunOfflineCommandMethod");

                    if (isValidate == true)
                    {
                        try
                        {
                            // A non-empty validation reply, or the message of a validation
                            // exception, stops the start below from running.
                            runResult = this.TriPlusIIVirtualInstrumentServiceProxy.ValidateMethod2(m_OfflineCommandParameters.MethodName, m_OfflineCommandParameters.GetMethodParameters(), m_OfflineCommandParameters.MethodScript);
                        }
                        catch (Exception ee)
                        {
                            runResult = ee.Message;
                            LogUtility.LogError(ee);
                        }
                    }

                    if (string.IsNullOrEmpty(runResult))
                    {
                        // A false result from StartOfflineRun becomes the localized
                        // Manager_CannotRunOfflineCommand message.
                        if (!TriPlusIIVirtualInstrumentServiceProxy.StartOfflineRun(m_OfflineCommandParameters.MethodName, m_OfflineCommandParameters.GetMethodParameters(), m_OfflineCommandParameters.GetSampleParameters(), m_OfflineCommandParameters.MethodScript, m_OfflineCommandParameters.Vials, m_OfflineCommandParameters.IsGetResult, m_OfflineCommandParameters.Repetition))
                        {
                            runResult = ResourceUtility.GetString("Manager_CannotRunOfflineCommand");
                            LogUtility.LogMessage(runResult);
                        }
                    }
                }
                catch (Exception ee)
                {
                    runResult = ee.Message;
                    LogUtility.LogError(ee);
                }

                return runResult;
            }
        }

        /// <summary>
        /// Call after StartRunOfflineCommandMethod has returned an empty string. It blocks and
        /// holds the instance lock while polling, so Initialize and StartRunOfflineCommandMethod on
        /// the same manager wait until the run ends.
        /// </summary>
        public void ProcessInProgressCommandMethod()
        {
            SampleResultInfo resultInfo = null;
            string validateErrorMsg = "";
            try
            {
                lock (this)
                {
                    LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " ViewID:" + this.AppEnvironment.ViewID.ToString() + " VirtualInstrumentManager:ProcessInProgressCommandMethod - Begin");

                    SampleResultInfo[] arrResult = new SampleResultInfo[0];
                    bool processEnded = false;

                    if (string.IsNullOrEmpty(m_parentID) == false)
                    {
                        // The monitor is added once before polling; the heartbeat below is sent on
                        // every pass.
                        TriPlusIIVirtualInstrumentServiceProxy.AddClientMonitor(m_parentID, eMonitorType.ClientRefreshUIRequired);
                    }

                    do
                    {
                        if (string.IsNullOrEmpty(m_parentID) == false)
                        {
                            TriPlusIIVirtualInstrumentServiceProxy.SetClientAlive(m_parentID);
                        }

                        // RunFinish fills validateErrorMsg and arrResult through ref. The loop
                        // waits one second between polls and ends only when RunFinish returns true
                        // or a call throws.
                        processEnded = TriPlusIIVirtualInstrumentServiceProxy.RunFinish(ref validateErrorMsg, ref arrResult);
                        Thread.Sleep(1000);

                    } while (processEnded == false);

                    if (string.IsNullOrEmpty(m_parentID) == false)
                    {
                        TriPlusIIVirtualInstrumentServiceProxy.RemoveClientMonitor(m_parentID, eMonitorType.ClientRefreshUIRequired);
                    }

                    // Only the first result is passed on, and only when IsGetResult was set;
                    // otherwise the event receives null.
                    if (m_OfflineCommandParameters.IsGetResult)
                    {
                        if (arrResult.GetLength(0) > 0)
                        {
                            resultInfo = arrResult[0];
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                validateErrorMsg = ee.Message;
                LogUtility.LogError(ee);
            }

            // The event is raised outside the lock, also after a caught exception, in which case
            // msg carries the exception message.
            if (RunOfflineCommandCompletedEvent != null)
            {
                RunOfflineCommandCompletedEvent(validateErrorMsg, resultInfo);
            }
            LogUtility.LogMessage("InstID:" + this.AppEnvironment.InstID.ToString() + " ViewID:" + this.AppEnvironment.ViewID.ToString() + " VirtualInstrumentManager:ProcessInProgressCommandMethod - End");
        }

        /// <summary>
        /// Each status read here may query the service. The run is stopped only when the server is
        /// alive, no sequence run is in progress and no batch is running; otherwise, or on an
        /// exception, the result is false.
        /// </summary>
        public bool StopASOperation()
        {
            try
            {
                if (IsServerAlive() == true && (TriPlusIIStatusData.IsNotInSequenceRun == true) && (TriPlusIIStatusData.IsRunningBatch == false))
                {
                    return TriPlusIIVirtualInstrumentServiceProxy.StopRun();
                }
            }
            catch (Exception ee)
            {
                LogUtility.LogError(ee);
            }
            return false;
        }

        /// <summary>
        /// This and the members below call the proxy directly with no liveness check or exception
        /// handling, so service errors reach the caller.
        /// </summary>
        public void Reset()
        {
            TriPlusIIVirtualInstrumentServiceProxy.Reset();
        }

        public int GetPrepPrepAheadInputSignalCount()
        {
            return TriPlusIIVirtualInstrumentServiceProxy.GetPrepPrepAheadInputSignalCount();
        }

        public void SetPrepPrepAheadInputSignal(bool on)
        {
            TriPlusIIVirtualInstrumentServiceProxy.SetPrepPrepAheadInputSignal(on);
        }

        public void SetConfigurationPackets(Telbezo.Palplus.Integration.Driver.Controls.UserControlDataPacket userControlDataPacket)
        {
            // The packet's XML document is converted to a string because the service call takes
            // text.
            string packetsAsXml = global::TriPlusII.Common.Utilities.XmlUtility.XmlDocument2String(userControlDataPacket.ToXml());

            TriPlusIIVirtualInstrumentServiceProxy.SetConfigurationPacketsAsXml(packetsAsXml);
        }

        internal string RefreshMethodEditorConfigurationAsXml(string methodName, string methodEditorConfigurationAsXml)
        {
            return this.TriPlusIIVirtualInstrumentServiceProxy.RefreshMethodEditorConfigurationAsXml(methodName, methodEditorConfigurationAsXml);
        }

        internal string GetOfflineClientConfigurationAsXml()
        {
            return this.TriPlusIIVirtualInstrumentServiceProxy.GetOfflineClientConfigurationAsXml();
        }
    }
}
