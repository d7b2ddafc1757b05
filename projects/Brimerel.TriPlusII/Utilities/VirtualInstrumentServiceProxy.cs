/*
 * Forwards calls to a TriPlusII virtual instrument service through a WCF ChannelFactory that the
 * caller supplies, so callers get plain return values and do not handle channels themselves.
 * Nearly every method follows one pattern: check the factory for null, hand the shared
 * ServiceProxyUtility a delegate that makes a single call on the ITriPlusIIVirtualInstrument
 * channel, then return what that delegate captured or copy it into ref/out parameters. All calls
 * share one 300-second timeout and one helper instance. The proxy holds no instrument state of its
 * own, so methods can be called in any order the remote service accepts. Each method starts from a
 * typed default, which it returns when the factory is null or the delegate assigns nothing.
 */
namespace Brimerel.TriPlusII.Utilities
{
    using Brimerel.GCMS.Xcalibur;
    using Brimerel.TriPlusII.DataObjects;
    using Brimerel.TriPlusII.Services;
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.ServiceModel;

    /// <summary>
    /// Each method takes the ChannelFactory as its first argument instead of storing one, so a
    /// single proxy instance can address different endpoints. The factory is only passed on to
    /// ServiceProxyUtility. This class never creates or keeps one.
    /// </summary>
    public class VirtualInstrumentServiceProxy
    {
        /// <summary>
        /// TimeSpan(hours, minutes, seconds) with 300 seconds normalises to 00:05:00, a five-minute
        /// limit. Every UseChannelFactory and UseChannelFactoryEx call in this class passes this
        /// same value, so changing it changes the timeout for all remote operations at once.
        /// </summary>
        private TimeSpan m_TimeOut = new TimeSpan(0, 0, 300);
        /// <summary>
        /// A single helper instance is reused by every method. Each call hands it the factory, the
        /// timeout and a delegate that receives the ITriPlusIIVirtualInstrument channel and
        /// performs one remote operation. The field has the same name as its type, so member access
        /// here goes through this.
        /// </summary>
        private ServiceProxyUtility ServiceProxyUtility = new ServiceProxyUtility();

        /// <summary>
        /// The result starts as ServerFailed and is replaced only when the delegate assigns the
        /// service's answer. A null factory therefore looks the same to the caller as a server
        /// failure.
        /// </summary>
        public VirInstStatus GetStatus(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            VirInstStatus retValue = VirInstStatus.ServerFailed;
            if (channelFactory != null)
            {
                // The anonymous method captures the local retValue in a closure, so the assignment
                // made inside it is visible here after UseChannelFactory returns. The methods
                // below rely on this same mechanism.
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.GetStatus();
                });
            }
            return retValue;
        }

        /// <summary>
        /// Same shape as GetStatus, but the default is VirInstStatus2.NotConnected. With a null
        /// factory the caller is told the instrument is not connected, not that the server failed.
        /// </summary>
        public VirInstStatus2 GetStatus2(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            VirInstStatus2 retValue = VirInstStatus2.NotConnected;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.GetStatus2();
                });
            }
            return retValue;
        }

        /// <summary>
        /// The out parameter is set to an empty string first because C# requires out parameters to
        /// be definitely assigned on every path, including the null-factory path that skips the
        /// remote call.
        /// </summary>
        public bool Connect(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, out string information)
        {
            information = string.Empty;
            bool retValue = false;
            if (channelFactory != null)
            {
                // C# does not allow ref or out parameters to be used inside an anonymous method.
                // The service's out value is therefore written to this captured local and copied
                // to information once the delegate has finished.
                string temp = string.Empty;
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.Connect(out temp);
                });
                // If the delegate did not assign temp, information ends up as the empty string it
                // started with. Callers cannot tell that case apart from an empty message returned
                // by the service.
                information = temp;
            }
            return retValue;
        }

        /// <summary>
        /// Returns false both when the factory is null and when the service reports false.
        /// </summary>
        public bool Disconnect(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.Disconnect();
                });
            }
            return retValue;
        }

        /// <summary>
        /// Uses the same out-through-local pattern as Connect. information is empty unless the
        /// remote Initialize writes text into temp.
        /// </summary>
        public bool Initialize(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, out string information)
        {
            information = string.Empty;
            bool retValue = false;
            if (channelFactory != null)
            {
                string temp = string.Empty;
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.Initialize(out temp);
                });
                information = temp;
            }
            return retValue;
        }

        /// <summary>
        /// newMode is captured by the delegate and forwarded unchanged. Any check on whether the
        /// mode change is allowed happens on the service side, not here.
        /// </summary>
        public bool ChangeOperatingMode(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, OperatingMode newMode)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.ChangeOperatingMode(newMode);
                });
            }
            return retValue;
        }

        /// <summary>
        /// Forwards to the service's Lock operation. It returns false when the factory is null, so
        /// a false result does not prove that the service refused the lock.
        /// </summary>
        public bool Lock(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.Lock();
                });
            }
            return retValue;
        }

        /// <summary>
        /// Counterpart of Lock. It forwards to the remote Unlock and uses the same false default.
        /// </summary>
        public bool Unlock(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.Unlock();
                });
            }
            return retValue;
        }

        /// <summary>
        /// lockError is a ref parameter. When the factory is null it keeps whatever value the
        /// caller passed in. Otherwise it is overwritten with the value the service wrote back, or
        /// with false if nothing was written.
        /// </summary>
        public bool RunInjection(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, byte[] methodDataInfo, bool isReadBarCode, double volume, string namedPosition, int position, ref bool lockError)
        {
            // Declared without a value because the compiler only requires it to be definitely
            // assigned where it is read. That happens solely inside the null check, after it has
            // been set to false.
            bool lockError2;
            bool retValue = false;
            if (channelFactory != null)
            {
                // Starts at false so that if the delegate does not run the remote call, lockError
                // is cleared to false rather than left unassigned.
                lockError2 = false;
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    // Forwards all six arguments in their declared order. The method data travels
                    // as a raw byte array, and lockError2 stands in for the ref parameter that the
                    // anonymous method cannot capture.
                    retValue = virInst.RunInjection(methodDataInfo, isReadBarCode, volume, namedPosition, position, ref lockError2);
                });
                lockError = lockError2;
            }
            return retValue;
        }

        /// <summary>
        /// -1.0 is the result when no volume comes back, either because the factory is null or
        /// because the delegate did not assign one.
        /// </summary>
        public double ExtractInjectionVolumeFromMethod(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, byte[] methodDataInfo)
        {
            double retValue = -1.0;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.ExtractInjectionVolumeFromMethod(methodDataInfo);
                });
            }
            return retValue;
        }

        /// <summary>
        /// Forwards to the remote StopRun. It returns false when the factory is null.
        /// </summary>
        public bool StopRun(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.StopRun();
                });
            }
            return retValue;
        }

        /// <summary>
        /// instType selects which instrument the service is asked about. The value is passed
        /// through as-is.
        /// </summary>
        public bool InstrumentHasStopped(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, InstrumentType instType)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.InstrumentHasStopped(instType);
                });
            }
            return retValue;
        }

        /// <summary>
        /// Defaults to Not_Available with an empty information string. Both are replaced only when
        /// the factory is non-null and the delegate assigns them, using the same out-through-local
        /// copying as Connect.
        /// </summary>
        public CheckAvailabilityResult CheckAvailability(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, string strAddress, int port, string gcName, bool checkAutosamplerEditionCheck, out string information)
        {
            information = string.Empty;
            CheckAvailabilityResult retValue = CheckAvailabilityResult.Not_Available;
            if (channelFactory != null)
            {
                string temp = string.Empty;
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    // The address, port, GC name and edition-check flag are forwarded unchanged.
                    // The out text goes to temp because the out parameter information cannot be
                    // used inside the delegate.
                    retValue = virInst.CheckAvailability(strAddress, port, gcName, checkAutosamplerEditionCheck, out temp);
                });
                information = temp;
            }
            return retValue;
        }

        /// <summary>
        /// Takes the same address, port and GC name arguments as CheckAvailability but returns only
        /// a bool, with false for a null factory.
        /// </summary>
        public bool IsSameModelConnected(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, string strAddress, int port, string gcName)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.IsSameModelConnected(strAddress, port, gcName);
                });
            }
            return retValue;
        }

        /// <summary>
        /// False covers both "service says not connected" and "no factory supplied". Use GetStatus2
        /// or IsCommunicationException when the two cases must be told apart.
        /// </summary>
        public bool IsConnected(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.IsConnected();
                });
            }
            return retValue;
        }

        /// <summary>
        /// The only method here that goes through UseChannelFactoryEx, which also reports a bool
        /// through an out parameter. That reported flag, not the instrument's answer, becomes the
        /// result.
        /// </summary>
        public bool IsCommunicationException(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                // C# does not allow an out argument to be written straight into a variable that
                // the delegate captures by closure in this pattern, so the flag is collected here
                // first.
                bool temp = false;
                this.ServiceProxyUtility.UseChannelFactoryEx<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.IsConnected();
                }, out temp);
                // This replaces whatever IsConnected returned inside the delegate. The method's
                // result is therefore only the out flag from UseChannelFactoryEx, and false when
                // the factory is null.
                retValue = temp;
            }
            return retValue;
        }

        /// <summary>
        /// Asks the service for its logical connection state, which is a separate remote operation
        /// from IsConnected. It returns false with a null factory.
        /// </summary>
        public bool IsLogicalConnected(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.IsLogicalConnected();
                });
            }
            return retValue;
        }

        /// <summary>
        /// Like RunInjection, the lock-error flag comes back through a ref parameter. Here, though,
        /// the local starts at false on every path, and lockError is touched only when the factory
        /// is non-null.
        /// </summary>
        public bool Inject(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, ref bool lockError)
        {
            bool error = false;
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.Inject(ref error);
                });
                // Copied after the delegate has finished. If the remote Inject did not change
                // error, the caller receives false.
                lockError = error;
            }
            return retValue;
        }

        /// <summary>
        /// Reads the status-monitor flag from the service. The matching setter below returns
        /// nothing, so a caller that needs to confirm a change has to read the flag back through
        /// this method.
        /// </summary>
        public bool IsStatusMonitorConnected(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.IsStatusMonitorConnected();
                });
            }
            return retValue;
        }

        /// <summary>
        /// A void call: with a null factory nothing is sent and the caller gets no indication of
        /// that.
        /// </summary>
        public void SetStatusMonitorConnected(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, bool value)
        {
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    virInst.SetStatusMonitorConnected(value);
                });
            }
        }

        /// <summary>
        /// Reads the virtual-terminal flag. It defaults to false.
        /// </summary>
        public bool IsVirtualTerminalConnected(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.IsVirtualTerminalConnected();
                });
            }
            return retValue;
        }

        /// <summary>
        /// Unlike SetStatusMonitorConnected, this setter returns the service's bool. A null factory
        /// gives false.
        /// </summary>
        public bool SetVirtualTerminalConnected(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, bool value)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.SetVirtualTerminalConnected(value);
                });
            }
            return retValue;
        }

        /// <summary>
        /// Forwards to the LockOperation service call, which is a separate remote operation from
        /// Lock. It defaults to false.
        /// </summary>
        public bool LockOperation(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.LockOperation();
                });
            }
            return retValue;
        }

        /// <summary>
        /// Counterpart of LockOperation. It forwards to UnlockOperation and defaults to false.
        /// </summary>
        public bool UnlockOperation(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.UnlockOperation();
                });
            }
            return retValue;
        }

        /// <summary>
        /// Queries the operation-lock state. A null factory gives false, which is the same value
        /// the service would return for an unlocked state.
        /// </summary>
        public bool CheckLockOperation(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.CheckLockOperation();
                });
            }
            return retValue;
        }

        /// <summary>
        /// Registers a client monitor under a string value and a monitor type. It returns nothing,
        /// so the caller cannot see whether the service accepted the registration.
        /// </summary>
        public void AddClientMonitor(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, string value, eMonitorType type)
        {
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    virInst.AddClientMonitor(value, type);
                });
            }
        }

        /// <summary>
        /// Takes the same string and eMonitorType pair as AddClientMonitor and forwards both to the
        /// remote RemoveClientMonitor.
        /// </summary>
        public void RemoveClientMonitor(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, string value, eMonitorType type)
        {
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    virInst.RemoveClientMonitor(value, type);
                });
            }
        }

        /// <summary>
        /// Forwards the client string to SetClientAlive on the service. A null factory makes this a
        /// silent no-op.
        /// </summary>
        public void SetClientAlive(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, string value)
        {
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    virInst.SetClientAlive(value);
                });
            }
        }

        /// <summary>
        /// Unlike most methods here, there is no null check. The factory, null or not, goes
        /// straight to UseChannelFactory, so a null factory is handled by that helper.
        /// </summary>
        public void Reset(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                virInst.Reset();
            });
        }

        /// <summary>
        /// No null check here either. ret starts at -1, and that value comes back whenever the
        /// delegate does not assign a count from the service.
        /// </summary>
        public int GetPrepPrepAheadInputSignalCount(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            int ret = -1;
            this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                ret = virInst.GetPrepPrepAheadInputSignalCount();
            });
            return ret;
        }

        /// <summary>
        /// The on flag is passed through. With no null check, a null factory is left to
        /// ServiceProxyUtility.
        /// </summary>
        public void SetPrepPrepAheadInputSignal(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, bool on)
        {
            this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                virInst.SetPrepPrepAheadInputSignal(on);
            });
        }

        /// <summary>
        /// The XML string is forwarded unchanged, without a null check on the factory.
        /// </summary>
        public void SetConfigurationPacketsAsXml(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, string userControlDataPacketAsXml)
        {
            this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                virInst.SetConfigurationPacketsAsXml(userControlDataPacketAsXml);
            });
        }

        /// <summary>
        /// Internal, so it can be called only from within this assembly. It returns an empty string
        /// when the factory is null or no XML comes back.
        /// </summary>
        internal string RefreshMethodEditorConfigurationAsXml(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, string methodName, string methodEditorConfigurationAsXml)
        {
            string retValue = "";
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.RefreshMethodEditorConfigurationAsXml(methodName, methodEditorConfigurationAsXml);
                });
            }
            return retValue;
        }

        /// <summary>
        /// Internal like RefreshMethodEditorConfigurationAsXml. An empty string is the result when
        /// the factory is null.
        /// </summary>
        internal string GetOfflineClientConfigurationAsXml(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            string retValue = "";
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.GetOfflineClientConfigurationAsXml();
                });
            }
            return retValue;
        }

        /// <summary>
        /// Sends the method name, parameter dictionary and script to the service in one call. The
        /// dictionary reference is handed over as-is, and the bool result defaults to false.
        /// </summary>
        public bool DownloadMethod(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, string methodName, IDictionary<string, DataValue> methodParameters, string methodScript)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.DownloadMethod(methodName, methodParameters, methodScript);
                });
            }
            return retValue;
        }

        /// <summary>
        /// Forwards the name and script pair. It returns nothing, so a null factory and a rejected
        /// script both look like plain completion to the caller.
        /// </summary>
        public void AddMethodScript(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, string methodName, string methodScript)
        {
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    virInst.AddMethodScript(methodName, methodScript);
                });
            }
        }

        /// <summary>
        /// The result is the service's string answer, or an empty string if the factory is null or
        /// nothing is assigned. Takes the same three method arguments as DownloadMethod.
        /// </summary>
        public string ValidateMethod2(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, string methodName, IDictionary<string, DataValue> methodParameters, string methodScript)
        {
            string retValue = "";
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.ValidateMethod2(methodName, methodParameters, methodScript);
                });
            }
            return retValue;
        }

        /// <summary>
        /// Passes the exported-methods string to the service as-is. It is a no-op when the factory
        /// is null.
        /// </summary>
        public void ImportMethods(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, string exportedMethods)
        {
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    virInst.ImportMethods(exportedMethods);
                });
            }
        }

        /// <summary>
        /// Same inputs and empty-string default as ValidateMethod2, but it calls the service's
        /// ValidateMethodForRun operation instead.
        /// </summary>
        public string ValidateMethodForRun(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, string methodName, IDictionary<string, DataValue> methodParameters, string methodScript)
        {
            string retValue = "";
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.ValidateMethodForRun(methodName, methodParameters, methodScript);
                });
            }
            return retValue;
        }

        /// <summary>
        /// Returns the module text from the service, or an empty string when the factory is null.
        /// </summary>
        public string GetModules(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            string retValue = "";
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.GetModules();
                });
            }
            return retValue;
        }

        /// <summary>
        /// The four integer flags are forwarded in the same order they are received. Their meaning
        /// is decided by the service.
        /// </summary>
        public bool SendOnOffCommand(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, int OnOff, int agitatorStatus, int syringStatus, int ActuatorStatus)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.SendOnOffCommand(OnOff, agitatorStatus, syringStatus, ActuatorStatus);
                });
            }
            return retValue;
        }

        /// <summary>
        /// String form of the module configuration. The paired setter is SetModuleConfiguration2,
        /// and the byte-array form is GetModuleConfiguration.
        /// </summary>
        public string GetModuleConfiguration2(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            string retValue = "";
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.GetModuleConfiguration2();
                });
            }
            return retValue;
        }

        /// <summary>
        /// Sends the string module configuration. It returns nothing and does nothing when the
        /// factory is null.
        /// </summary>
        public void SetModuleConfiguration2(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, string value)
        {
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    virInst.SetModuleConfiguration2(value);
                });
            }
        }

        /// <summary>
        /// Byte-array counterpart of GetModuleConfiguration2. It returns null, not an empty array,
        /// when the factory is null, so callers must check before reading its length.
        /// </summary>
        public byte[] GetModuleConfiguration(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            byte[] retValue = null;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.GetModuleConfiguration();
                });
            }
            return retValue;
        }

        /// <summary>
        /// Sends the byte-array module configuration unchanged.
        /// </summary>
        public void SetModuleConfiguration(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, byte[] value)
        {
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    virInst.SetModuleConfiguration(value);
                });
            }
        }

        /// <summary>
        /// Returns null when the factory is null or the delegate does not assign an array.
        /// </summary>
        public byte[] GetClientConfiguration(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            byte[] retValue = null;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.GetClientConfiguration();
                });
            }
            return retValue;
        }

        /// <summary>
        /// Same null default as the other byte-array getters.
        /// </summary>
        public byte[] GetSchedulerControlCollectorDataPackage(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            byte[] retValue = null;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.GetSchedulerControlCollectorDataPackage();
                });
            }
            return retValue;
        }

        /// <summary>
        /// Returns the syringe configuration bytes, or null with a null factory.
        /// </summary>
        public byte[] GetSyringeConfiguration(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            byte[] retValue = null;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.GetSyringeConfiguration();
                });
            }
            return retValue;
        }

        /// <summary>
        /// Unlike the other configuration setters, this one also forwards a user name alongside the
        /// bytes.
        /// </summary>
        public void SetSyringeConfiguration(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, byte[] value, string userName)
        {
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    virInst.SetSyringeConfiguration(value, userName);
                });
            }
        }

        /// <summary>
        /// Returns null rather than an empty sequence when there is no answer. Enumerating the
        /// result without a null check throws when the factory is null.
        /// </summary>
        public IEnumerable<string> GetMethodNames(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            IEnumerable<string> retValue = null;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.GetMethodNames();
                });
            }
            return retValue;
        }

        /// <summary>
        /// Forwards all seven arguments in declared order: name, method and sample parameter
        /// dictionaries, script, vial array, result flag and repetition count.
        /// </summary>
        public bool StartOfflineRun(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, string methodName, IDictionary<string, DataValue> methodParameters, IDictionary<string, DataValue> sampleParameters, string methodScript, string[] vials, bool isGetResult, int repetition)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.StartOfflineRun(methodName, methodParameters, sampleParameters, methodScript, vials, isGetResult, repetition);
                });
            }
            return retValue;
        }

        /// <summary>
        /// Both ref parameters are replaced whenever the factory is non-null. If the delegate
        /// assigns nothing, errMsg becomes an empty string and retrieveResults becomes an empty
        /// array, not the values the caller passed in.
        /// </summary>
        public bool RunFinish(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, ref string errMsg, ref SampleResultInfo[] retrieveResults)
        {
            string error = "";
            // A zero-length array rather than null, so a caller that iterates retrieveResults
            // after a non-null-factory call sees no elements instead of a null reference.
            SampleResultInfo[] results = new SampleResultInfo[0];
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.RunFinish(ref error, ref results);
                });
                errMsg = error;
                retrieveResults = results;
            }
            return retValue;
        }

        /// <summary>
        /// min and max are left exactly as the caller passed them when the factory is null.
        /// Otherwise they receive the service's values, or the starting values below if those are
        /// not changed.
        /// </summary>
        public void GetMinMaxVial(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, ref int min, ref int max)
        {
            if (channelFactory != null)
            {
                // The starting values 1 and 0x900 are sent as the ref arguments and are what the
                // caller gets back if the remote call leaves them unchanged or the delegate does
                // not run.
                int min1 = 1;
                int max1 = 0x900;
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    virInst.GetMinMaxVial(ref min1, ref max1);
                });
                min = min1;
                max = max1;
            }
        }

        /// <summary>
        /// vialList is replaced with a new List only when the factory is non-null. A null factory
        /// leaves the caller's list reference untouched and returns false.
        /// </summary>
        public bool GetVialStrings(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, int firstVial, int lastVial, ref List<string> vialList)
        {
            List<string> vialList1 = new List<string>();
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    // firstVial and lastVial are forwarded as given. vialList1 stands in for the
                    // ref parameter, which cannot be captured inside the delegate.
                    retValue = virInst.GetVialStrings(firstVial, lastVial, ref vialList1);
                });
                vialList = vialList1;
            }
            return retValue;
        }

        /// <summary>
        /// Asks the service to start reading the barcode of the named vial. Here the vial is a
        /// string, while GetBarcode2 takes an int.
        /// </summary>
        public bool StartReadBarcode(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, string vial)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.StartReadBarcode(vial);
                });
            }
            return retValue;
        }

        /// <summary>
        /// barcode starts as a new SampleResultInfo and overwrites the caller's value only when the
        /// factory is non-null. With a null factory the caller's object is kept and false is
        /// returned.
        /// </summary>
        public bool GetBarcode2(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, int vial, ref SampleResultInfo barcode)
        {
            SampleResultInfo barcode1 = new SampleResultInfo();
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.GetBarcode2(vial, ref barcode1);
                });
                barcode = barcode1;
            }
            return retValue;
        }

        /// <summary>
        /// Reports barcode availability. It defaults to false.
        /// </summary>
        public bool IsBarcodeAvailable(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.IsBarcodeAvailable();
                });
            }
            return retValue;
        }

        /// <summary>
        /// Reports the barcode-disabled state. A null factory also gives false, which here means
        /// "not disabled".
        /// </summary>
        public bool IsBarcodeDisable(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.IsBarcodeDisable();
                });
            }
            return retValue;
        }

        /// <summary>
        /// Returns -1.0, like ExtractInjectionVolumeFromMethod, when no volume is obtained.
        /// </summary>
        public double GetInjectionVolume(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            double retValue = -1.0;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.GetInjectionVolume();
                });
            }
            return retValue;
        }

        /// <summary>
        /// The method name is forwarded. False is returned both for a non-overlapped method and for
        /// a null factory.
        /// </summary>
        public bool IsOverlappedMethod(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, string methodName)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.IsOverlappedMethod(methodName);
                });
            }
            return retValue;
        }

        /// <summary>
        /// Forwards the method name and script. It defaults to false.
        /// </summary>
        public bool IsHasSampleIndexParameter(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, string methodName, string methodScript)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.IsHasSampleIndexParameter(methodName, methodScript);
                });
            }
            return retValue;
        }

        /// <summary>
        /// Asks whether an Xcalibur sequence is running. It defaults to false.
        /// </summary>
        public bool IsRunningXcaliburSequence(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            bool retValue = false;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.IsRunningXcaliburSequence();
                });
            }
            return retValue;
        }

        /// <summary>
        /// Passes the configuration object to the service. It returns nothing and is a no-op when
        /// the factory is null.
        /// </summary>
        public void SetConfiguration(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, TriPlusIIConfigurationData value)
        {
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    virInst.SetConfiguration(value);
                });
            }
        }

        /// <summary>
        /// The result is a uint that defaults to 0 when the factory is null or the delegate does
        /// not assign it.
        /// </summary>
        public uint ValidateVial(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, string strVial, string strTrayName, bool bAcquisition)
        {
            uint retValue = 0;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.ValidateVial(strVial, strTrayName, bAcquisition);
                });
            }
            return retValue;
        }

        /// <summary>
        /// strNextVial is overwritten only when the factory is non-null, with an empty string if
        /// the service does not set it. The uint result defaults to 0.
        /// </summary>
        public uint GetNextVial(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, ref string strNextVial, string strCurrentVial, string strTrayName)
        {
            string nextVial = "";
            uint retValue = 0;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.GetNextVial(ref nextVial, strCurrentVial, strTrayName);
                });
                strNextVial = nextVial;
            }
            return retValue;
        }

        /// <summary>
        /// Returns the parameter definitions read from the script, or null. cycleName and
        /// methodDescription are updated only when the factory is non-null, each through its own
        /// captured local.
        /// </summary>
        public IDictionary<string, TriPlusIIParameterDefinition> ReadMethodScript(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, string methodName, string fileName, ref string cycleName, ref string methodDescription)
        {
            string tempMethodDescription = "";
            string tempCycleName = "";
            IDictionary<string, TriPlusIIParameterDefinition> retValue = null;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.ReadMethodScript(methodName, fileName, ref tempCycleName, ref tempMethodDescription);
                });
                // With a non-null factory, both ref strings are replaced even if the service did
                // not set them. In that case they become empty.
                methodDescription = tempMethodDescription;
                cycleName = tempCycleName;
            }
            return retValue;
        }

        /// <summary>
        /// Same shape as ReadMethodScript, but it returns raw editor bytes, or null, instead of a
        /// definition dictionary.
        /// </summary>
        public byte[] ReadMethodEditorData(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, string methodName, string fileName, ref string cycleName, ref string methodDescription)
        {
            string tempMethodDescription = "";
            string tempCycleName = "";
            byte[] retValue = null;
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.ReadMethodEditorData(methodName, fileName, ref tempCycleName, ref tempMethodDescription);
                });
                methodDescription = tempMethodDescription;
                cycleName = tempCycleName;
            }
            return retValue;
        }

        /// <summary>
        /// The list of IP addresses is handed to the service as-is. An empty string comes back when
        /// the factory is null.
        /// </summary>
        public string GetRouterServiceAddress(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory, List<IPAddress> ipAddressList)
        {
            string retValue = "";
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.GetRouterServiceAddress(ipAddressList);
                });
            }
            return retValue;
        }

        /// <summary>
        /// Returns the service's string answer, or an empty string. A string is returned even
        /// though the name reads like a yes/no query.
        /// </summary>
        public string IsReadyForDirectCommand(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            string retValue = "";
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.IsReadyForDirectCommand();
                });
            }
            return retValue;
        }

        /// <summary>
        /// The default is a newly constructed TriPlusIIStatusData rather than null, so with a null
        /// factory the caller still receives an object, not a null reference.
        /// </summary>
        public TriPlusIIStatusData GetInstStatus(ChannelFactory<ITriPlusIIVirtualInstrument> channelFactory)
        {
            TriPlusIIStatusData retValue = new TriPlusIIStatusData();
            if (channelFactory != null)
            {
                this.ServiceProxyUtility.UseChannelFactory<ITriPlusIIVirtualInstrument>(channelFactory, this.m_TimeOut, delegate (ITriPlusIIVirtualInstrument virInst) {
                    retValue = virInst.GetInstStatus();
                });
            }
            return retValue;
        }
    }
}
