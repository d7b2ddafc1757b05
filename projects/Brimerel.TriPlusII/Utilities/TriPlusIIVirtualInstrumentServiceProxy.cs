/*
 * Routes each virtual-instrument operation to one of two back ends: when the public VirInstService
 * field holds an ITriPlusIIVirtualInstrument, the call goes straight to it; while it is null, the
 * same arguments go to the VirtualInstrumentServiceProxy helper along with m_ChannelFactory, a
 * factory built for a local named-pipe endpoint when the wrapper is constructed. VirInstService
 * starts null, so the channel path is the default, and the field is read on every call, so
 * assigning or clearing it switches all later calls. Results and out or ref values pass back from
 * whichever back end ran, with only GetStatus casting its result.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using System.Collections;
using System.Net;

using System.ServiceModel;
using Brimerel.TriPlusII.Services;
using Brimerel.GCMS.Xcalibur;


namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// Wrapper Class for TriPlusII Virtual Instrument Service Prxoy
    /// </summary>
    public class TriPlusIIVirtualInstrumentServiceProxy
    {
        /// <summary>
        /// Tri+ channel factory.
        /// </summary>
        public ChannelFactory<ITriPlusIIVirtualInstrument> m_ChannelFactory
            = ServiceUtility.CreateChannelFactory<ITriPlusIIVirtualInstrument>(
            "net.pipe://localhost/Brimerel.Services.TriPlusII/ITriPlusIIVirtualInstrument", null, new TimeSpan( 0, 0, 300 ), true, true );

        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <returns></returns>
        public VirInstStatus2 GetStatus2()
        {
            if ( VirInstService != null )
            {
                return VirInstService.GetStatus2();
            }
            else
            {
                // m_ChannelFactory was created with a TimeSpan of 0 h, 0 min, 300 s, which is five
                // minutes; what that limit applies to is settled inside
                // ServiceUtility.CreateChannelFactory, not in this class.
                return VirtualInstrumentServiceProxy.GetStatus2( m_ChannelFactory );
            }
        }
       
        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <returns></returns>
        public VirInstStatus GetStatus()
        {
            if ( VirInstService != null )
            {
                // Both branches cast to VirInstStatus here, whereas GetStatus2 returns its
                // VirInstStatus2 exactly as received.
                return (VirInstStatus)VirInstService.GetStatus();
            }
            else
            {
                return (VirInstStatus)VirtualInstrumentServiceProxy.GetStatus( m_ChannelFactory );
            }
        }

       

        /// <summary>
        /// Connects the specified information.
        /// </summary>
        /// <param name="information">The information.</param>
        /// <returns></returns>
        public bool Connect( out string information )
        {
            // information is an out parameter, so whichever back end runs must assign it; the
            // wrapper passes it straight through and never writes it itself.
            if ( VirInstService != null )
            {
                return VirInstService.Connect( out information );
            }
            else
            {
                return VirtualInstrumentServiceProxy.Connect( m_ChannelFactory, out information );
            }
        }

        /// <summary>
        /// Disconnects this instance.
        /// </summary>
        /// <returns></returns>
        public bool Disconnect()
        {
            // Disconnecting changes nothing in this wrapper: VirInstService and m_ChannelFactory
            // stay as they were, and only the back end's bool is returned.
            if ( VirInstService != null )
            {
                return VirInstService.Disconnect();
            }
            else
            {
                return VirtualInstrumentServiceProxy.Disconnect( m_ChannelFactory );
            }
        }

        /// <summary>
        /// Initializes the specified information.
        /// </summary>
        /// <param name="information">The information.</param>
        /// <returns></returns>
        public bool Initialize( out string information )
        {
            // Same out pass-through as Connect: the text in information comes only from the back
            // end that handled the call.
            if ( VirInstService != null )
            {
                return VirInstService.Initialize( out information );
            }
            else
            {
                return VirtualInstrumentServiceProxy.Initialize( m_ChannelFactory, out information );
            }
        }

        /// <summary>
        /// Changes the new mode of the operating.
        /// </summary>
        /// <param name="newMode">The new mode.</param>
        /// <returns></returns>
        public bool ChangeOperatingMode( OperatingMode newMode )
        {
            // newMode is forwarded unchecked, so a refused mode shows up only in the returned bool
            // or in whatever the back end throws.
            if ( VirInstService != null )
            {
                return VirInstService.ChangeOperatingMode( newMode );
            }
            else
            {
                return VirtualInstrumentServiceProxy.ChangeOperatingMode( m_ChannelFactory, newMode );
            }
        }

        /// <summary>
        /// Locks this instance.
        /// </summary>
        /// <returns></returns>
        public bool Lock()
        {
            // Lock and Unlock keep no count or flag here; each is a single forward, so pairing the
            // two calls is left to the caller and the back end.
            if ( VirInstService != null )
            {
                return VirInstService.Lock();
            }
            else
            {
                return VirtualInstrumentServiceProxy.Lock( m_ChannelFactory );
            }
        }

        /// <summary>
        /// Unlocks this instance.
        /// </summary>
        /// <returns></returns>
        public bool Unlock()
        {
            if ( VirInstService != null )
            {
                return VirInstService.Unlock();
            }
            else
            {
                return VirtualInstrumentServiceProxy.Unlock( m_ChannelFactory );
            }
        }

        /// <summary>
        /// Runs the injection.
        /// </summary>
        /// <returns></returns>
        public bool RunInjection( byte[] methodDataInfo, bool isReadBarCode, double volume, string namedPosition, int position, ref bool lockError )
        {
            // lockError is by ref, so the caller must initialise it and sees any value the back
            // end writes; on the direct path the back end receives the caller's own methodDataInfo
            // array.
            if ( VirInstService != null )
            {
                return VirInstService.RunInjection( methodDataInfo, isReadBarCode, volume, namedPosition, position, ref lockError );
            }
            else
            {
                return VirtualInstrumentServiceProxy.RunInjection( m_ChannelFactory, methodDataInfo, isReadBarCode, volume, namedPosition, position, ref lockError );
            }
        }

        /// <summary>
        /// Takes the same byte array form of a method as RunInjection and returns the back end's
        /// double; no method data is parsed in this class.
        /// </summary>
        public double ExtractInjectionVolumeFromMethod( byte[] methodDataInfo )
        {
            if ( VirInstService != null )
            {
                return VirInstService.ExtractInjectionVolumeFromMethod( methodDataInfo );
            }
            else
            {
                return VirtualInstrumentServiceProxy.ExtractInjectionVolumeFromMethod( m_ChannelFactory, methodDataInfo );
            }
        }

        /// <summary>
        /// No arguments and no local state, so repeated calls simply repeat the forwarded request.
        /// </summary>
        public bool StopRun()
        {
            if ( VirInstService != null )
            {
                return VirInstService.StopRun();
            }
            else
            {
                return VirtualInstrumentServiceProxy.StopRun( m_ChannelFactory );
            }
        }

        /// <summary>
        /// Instruments the has stopped.
        /// </summary>
        /// <returns></returns>
        public bool InstrumentHasStopped( InstrumentType instType )
        {
            // instType is forwarded without any check of its value.
            if ( VirInstService != null )
            {
                return VirInstService.InstrumentHasStopped( instType );
            }
            else
            {
                return VirtualInstrumentServiceProxy.InstrumentHasStopped( m_ChannelFactory, instType );
            }
        }

        /// <summary>
        /// Address, port and gcName are forwarded as given, with no parsing or range check on port;
        /// information is an out value filled only by the back end.
        /// </summary>
        public CheckAvailabilityResult CheckAvailability( string strAddress, int port, string gcName,
            bool checkAutosamplerEditionCheck, out string information )
        {
            if ( VirInstService != null )
            {
                return VirInstService.CheckAvailability( strAddress, port, gcName, checkAutosamplerEditionCheck, out information );
            }
            else
            {
                return VirtualInstrumentServiceProxy.CheckAvailability( m_ChannelFactory, strAddress, port, gcName,
                  checkAutosamplerEditionCheck, out information );
            }
        }

        /// <summary>
        /// Takes the same address, port and gcName as CheckAvailability but returns only a bool,
        /// with no information text.
        /// </summary>
        public bool IsSameModelConnected( string strAddress, int port, string gcName )
		{
            if ( VirInstService != null )
            {
                return VirInstService.IsSameModelConnected( strAddress, port, gcName );
            }
            else
            {
                return VirtualInstrumentServiceProxy.IsSameModelConnected( m_ChannelFactory, strAddress, port, gcName );
            }
		}

        /// <summary>
        /// IsConnected and IsLogicalConnected are separate calls on both back ends; neither is
        /// derived from the other here.
        /// </summary>
        public bool IsConnected()
		{
            if ( VirInstService != null )
            {
                return VirInstService.IsConnected();
            }
            else
            {
                return VirtualInstrumentServiceProxy.IsConnected( m_ChannelFactory );
            }
		}

        public bool IsCommunicationException()
        {
            if ( VirInstService != null )
            {
                // With VirInstService set this returns false at once and never calls the direct
                // back end, so only the channel path can ever report true.
                return false;
            }
            else
            {
                return VirtualInstrumentServiceProxy.IsCommunicationException( m_ChannelFactory );
            }
        }

        public bool IsLogicalConnected()
        {
            if ( VirInstService != null )
            {
                return VirInstService.IsLogicalConnected();
            }
            else
            {
                return VirtualInstrumentServiceProxy.IsLogicalConnected( m_ChannelFactory );
            }
        }

        /// <summary>
        /// As in RunInjection, lockError travels by ref and must be initialised by the caller;
        /// unlike RunInjection, no method data or position is sent.
        /// </summary>
        public bool Inject( ref bool lockError )
		{
            if ( VirInstService != null )
            {
                return VirInstService.Inject( ref lockError );
            }
            else
            {
                return VirtualInstrumentServiceProxy.Inject( m_ChannelFactory, ref lockError );
            }
		}

        public bool IsStatusMonitorConnected()
        {
            if ( VirInstService != null )
            {
                return VirInstService.IsStatusMonitorConnected();
            }
            else
            {
                return VirtualInstrumentServiceProxy.IsStatusMonitorConnected( m_ChannelFactory );
            }
        }

        /// <summary>
        /// The status monitor setter returns nothing, whereas SetVirtualTerminalConnected below
        /// hands back the back end's bool.
        /// </summary>
        public void SetStatusMonitorConnected( bool value )
		{
            if ( VirInstService != null )
            {
                VirInstService.SetStatusMonitorConnected( value );
            }
            else
            {
                VirtualInstrumentServiceProxy.SetStatusMonitorConnected( m_ChannelFactory, value );
            }
		}

        public bool IsVirtualTerminalConnected()
        {
            if ( VirInstService != null )
            {
                return VirInstService.IsVirtualTerminalConnected();
            }
            else
            {
                return VirtualInstrumentServiceProxy.IsVirtualTerminalConnected( m_ChannelFactory );
            }
        }

        /// <summary>
        /// The bool result lets callers see the back end's answer to the new flag, which the status
        /// monitor setter above does not offer.
        /// </summary>
        public bool SetVirtualTerminalConnected( bool value )
        {
            if ( VirInstService != null )
            {
                return VirInstService.SetVirtualTerminalConnected( value );
            }
            else
            {
                return VirtualInstrumentServiceProxy.SetVirtualTerminalConnected( m_ChannelFactory, value );
            }
        }

        /// <summary>
        /// LockOperation, UnlockOperation and CheckLockOperation are a set apart from Lock and
        /// Unlock; each is a plain forward, with no lock flag kept in this class.
        /// </summary>
        public bool LockOperation()
        {
            if ( VirInstService != null )
            {
                return VirInstService.LockOperation();
            }
            else
            {
                return VirtualInstrumentServiceProxy.LockOperation( m_ChannelFactory );
            }
        }

        public bool UnlockOperation()
        {
            if ( VirInstService != null )
            {
                return VirInstService.UnlockOperation();
            }
            else
            {
                return VirtualInstrumentServiceProxy.UnlockOperation( m_ChannelFactory );
            }
        }

        public bool CheckLockOperation()
        {
            if ( VirInstService != null )
            {
                return VirInstService.CheckLockOperation();
            }
            else
            {
                return VirtualInstrumentServiceProxy.CheckLockOperation( m_ChannelFactory );
            }
        }

        /// <summary>
        /// Nothing is recorded here; RemoveClientMonitor below takes the same value and
        /// eMonitorType pair of arguments.
        /// </summary>
        public void AddClientMonitor( string value, eMonitorType type )
        {
            if ( VirInstService != null )
            {
                VirInstService.AddClientMonitor( value, type );
            }
            else
            {
                VirtualInstrumentServiceProxy.AddClientMonitor( m_ChannelFactory, value, type );
            }
        }

        public void RemoveClientMonitor( string value, eMonitorType type )
        {
            if ( VirInstService != null )
            {
                VirInstService.RemoveClientMonitor( value, type );
            }
            else
            {
                VirtualInstrumentServiceProxy.RemoveClientMonitor( m_ChannelFactory, value, type );
            }
        }

        /// <summary>
        /// Takes only the value string, without a monitor type; every call is forwarded, with no
        /// throttling in this wrapper.
        /// </summary>
        public void SetClientAlive( string value )
        {
            if ( VirInstService != null )
            {
                VirInstService.SetClientAlive( value );
            }
            else
            {
                VirtualInstrumentServiceProxy.SetClientAlive( m_ChannelFactory, value );
            }
        }

        /// <summary>
        /// Sets the reset.
        /// </summary>
        public void Reset()
        {
            // The wrapper holds no instrument state to clear, so VirInstService and
            // m_ChannelFactory survive a reset unchanged.
            if ( VirInstService != null )
            {
                VirInstService.Reset();
            }
            else
            {
                VirtualInstrumentServiceProxy.Reset( m_ChannelFactory );
            }
        }

		public int GetPrepPrepAheadInputSignalCount()
		{
            // Both branches overwrite the -1, so the method returns exactly what the back end
            // reports; if the call throws, the exception propagates instead of -1 being returned.
            int status = -1;
            if ( VirInstService != null )
            {
                status = VirInstService.GetPrepPrepAheadInputSignalCount();
            }
            else
            {
                status = VirtualInstrumentServiceProxy.GetPrepPrepAheadInputSignalCount( m_ChannelFactory );
            }
            return status;
		}

        /// <summary>
        /// The on flag is forwarded as given; the count can be read back through
        /// GetPrepPrepAheadInputSignalCount above.
        /// </summary>
        public void SetPrepPrepAheadInputSignal( bool on )
		{
            if ( VirInstService != null )
            {
                VirInstService.SetPrepPrepAheadInputSignal( on );
            }
            else
            {
                VirtualInstrumentServiceProxy.SetPrepPrepAheadInputSignal( m_ChannelFactory, on );
            }
		}

        /// <summary>
        /// Sets the configuration.
        /// </summary>
        /// <param name="userControlDataPacketAsXml">The user control data packet as XML.</param>
        public void SetConfigurationPacketsAsXml( string userControlDataPacketAsXml )
        {
            // The XML text is forwarded without parsing, so any checking of its content happens in
            // the back end.
            if ( VirInstService != null )
            {
                VirInstService.SetConfigurationPacketsAsXml( userControlDataPacketAsXml );
            }
            else
            {
                VirtualInstrumentServiceProxy.SetConfigurationPacketsAsXml( m_ChannelFactory, userControlDataPacketAsXml );
            }
        }

        /// <summary>
        /// Refreshes the method editor info.
        /// </summary>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="methodEditorConfigurationAsXml">The method editor configuration as XML.</param>
        /// <returns>Result and message.</returns>
        public string RefreshMethodEditorConfigurationAsXml( string methodName, string methodEditorConfigurationAsXml )
        {
            // Both inputs are plain strings, and the returned string comes back untouched; this
            // class does not split it into its result and message parts.
            if ( VirInstService != null )
            {
                return VirInstService.RefreshMethodEditorConfigurationAsXml( methodName, methodEditorConfigurationAsXml );
            }
            else
            {
                return VirtualInstrumentServiceProxy.RefreshMethodEditorConfigurationAsXml( m_ChannelFactory, methodName, methodEditorConfigurationAsXml );
            }
        }

        /// <summary>
        /// Gets the offline client configuration as XML.
        /// </summary>
        /// <returns></returns>
        public string GetOfflineClientConfigurationAsXml()
        {
            if ( VirInstService != null )
            {
                return VirInstService.GetOfflineClientConfigurationAsXml();
            }
            else
            {
                return VirtualInstrumentServiceProxy.GetOfflineClientConfigurationAsXml( m_ChannelFactory );
            }
        }

        /// <summary>
        /// Downloads the method.
        /// </summary>
        public bool DownloadMethod( string methodName, IDictionary<string, DataObjects.DataValue> methodParameters, string methodScript )
        {
            // On the direct path the back end receives the caller's own methodParameters
            // dictionary, so any change it makes there is visible to the caller after the call.
            if ( VirInstService != null )
            {
                return VirInstService.DownloadMethod( methodName, methodParameters, methodScript );
            }
            else
            {
                return VirtualInstrumentServiceProxy.DownloadMethod( m_ChannelFactory, methodName, methodParameters, methodScript );
            }
        }

        /// <summary>
        /// Adds the method script.
        /// </summary>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="methodScript">The method script.</param>
        public void AddMethodScript( string methodName, string methodScript)
        {
            // Returns nothing, so a failure can reach the caller only as an exception.
            if ( VirInstService != null )
            {
                VirInstService.AddMethodScript( methodName, methodScript );
            }
            else
            {
                VirtualInstrumentServiceProxy.AddMethodScript( m_ChannelFactory, methodName, methodScript );
            }
        }

        /// <summary>
        /// Validates the method2.
        /// </summary>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="methodParameters">The method parameters.</param>
        /// <param name="methodScript">The method script.</param>
        /// <returns>Result and message.</returns>
        public string ValidateMethod2( string methodName, IDictionary<string, DataObjects.DataValue> methodParameters, string methodScript )
        {
            // ValidateMethod2 and ValidateMethodForRun take the same name, parameter dictionary
            // and script as DownloadMethod, but each returns the back end's string rather than a
            // bool.
            if ( VirInstService != null )
            {
                return VirInstService.ValidateMethod2( methodName, methodParameters, methodScript );
            }
            else
            {
                return VirtualInstrumentServiceProxy.ValidateMethod2( m_ChannelFactory, methodName, methodParameters, methodScript ); 
            }
        }

        /// <summary>
        /// Imports the methods.
        /// </summary>
        /// <param name="exportedMethods">The exported methods.</param>
        public void ImportMethods( string exportedMethods )
        {
            // exportedMethods is sent whole as one string; it is not split into separate methods
            // here.
            if ( VirInstService != null )
            {
                VirInstService.ImportMethods( exportedMethods );
            }
            else
            {
                VirtualInstrumentServiceProxy.ImportMethods( m_ChannelFactory, exportedMethods );  
            }
        }

		/// <summary>
		/// Validates the method for run.
		/// </summary>
		/// <param name="methodName">Name of the method.</param>
		/// <param name="methodParameters">The method parameters.</param>
		/// <param name="methodScript">The method script.</param>
		/// <returns>Result and message.</returns>
		public string ValidateMethodForRun( string methodName, IDictionary<string, DataObjects.DataValue> methodParameters, string methodScript )
		{
            if ( VirInstService != null )
            {
                return VirInstService.ValidateMethodForRun( methodName, methodParameters, methodScript );
            }
            else
            {
                return VirtualInstrumentServiceProxy.ValidateMethodForRun( m_ChannelFactory, methodName, methodParameters, methodScript ); 
            }
		}

        public string GetModules()
        {
            if ( VirInstService != null )
            {
                return VirInstService.GetModules();
            }
            else
            {
                return VirtualInstrumentServiceProxy.GetModules( m_ChannelFactory ); 
            }
        }

        /// <summary>
        /// All four int arguments are forwarded with no range check, so their accepted values are
        /// decided by the back end.
        /// </summary>
        public bool SendOnOffCommand( int OnOff, int agitatorStatus, int syringStatus, int ActuatorStatus )
        {
            if ( VirInstService != null )
            {
                return VirInstService.SendOnOffCommand( OnOff, agitatorStatus, syringStatus, ActuatorStatus );
            }
            else
            {
                return VirtualInstrumentServiceProxy.SendOnOffCommand( m_ChannelFactory, OnOff, agitatorStatus, syringStatus, ActuatorStatus );
            }
        }

        /// <summary>
        /// GetModuleConfiguration and SetModuleConfiguration exchange a byte array, while the ...2
        /// pair below exchanges a string; the two pairs call different back-end members.
        /// </summary>
        public byte[] GetModuleConfiguration()
        {
            if ( VirInstService != null )
            {
                return VirInstService.GetModuleConfiguration();
            }
            else
            {
                return VirtualInstrumentServiceProxy.GetModuleConfiguration( m_ChannelFactory );
            }
        }

        public void SetModuleConfiguration( byte[] value )
        {
            if ( VirInstService != null )
            {
                VirInstService.SetModuleConfiguration( value );
            }
            else
            {
                VirtualInstrumentServiceProxy.SetModuleConfiguration( m_ChannelFactory, value );
            }
        }

        public string GetModuleConfiguration2()
        {
            if ( VirInstService != null )
            {
                return VirInstService.GetModuleConfiguration2();
            }
            else
            {
                return VirtualInstrumentServiceProxy.GetModuleConfiguration2( m_ChannelFactory );
            }
        }

        public void SetModuleConfiguration2( string value )
        {
            if ( VirInstService != null )
            {
                VirInstService.SetModuleConfiguration2( value );
            }
            else
            {
                VirtualInstrumentServiceProxy.SetModuleConfiguration2( m_ChannelFactory, value );
            }
        }

        public byte[] GetClientConfiguration()
        {
            if ( VirInstService != null )
            {
                return VirInstService.GetClientConfiguration();
            }
            else
            {
                return VirtualInstrumentServiceProxy.GetClientConfiguration( m_ChannelFactory );
            }
        }

        /// <summary>
        /// Gets the scheduler control collector data package.
        /// </summary>
        /// <returns></returns>
        public byte[] GetSchedulerControlCollectorDataPackage()
        {
            if ( VirInstService != null )
            {
                return VirInstService.GetSchedulerControlCollectorDataPackage();
            }
            else
            {
                return VirtualInstrumentServiceProxy.GetSchedulerControlCollectorDataPackage( m_ChannelFactory );
            }
        }

        /// <summary>
        /// Loads the syringe configuration.
        /// </summary>
        /// <returns></returns>
        public byte[] GetSyringeConfiguration()
        {
            if ( VirInstService != null )
            {
                return VirInstService.GetSyringeConfiguration();
            }
            else
            {
                return VirtualInstrumentServiceProxy.GetSyringeConfiguration( m_ChannelFactory );
            }
        }

        /// <summary>
        /// Saves the syringe configuration.
        /// </summary>
        public void SetSyringeConfiguration( byte[] value, string userName )
        {
            // Takes the byte array form that GetSyringeConfiguration returns, plus a userName that
            // the getter does not need.
            if ( VirInstService != null )
            {
                VirInstService.SetSyringeConfiguration( value, userName );
            }
            else
            {
                VirtualInstrumentServiceProxy.SetSyringeConfiguration( m_ChannelFactory, value, userName );
            }
        }

        /// <summary>
        /// The back end's IEnumerable is returned as it is, so if it is lazily evaluated, the work
        /// happens when the caller enumerates it, after this method returns.
        /// </summary>
        public IEnumerable<string> GetMethodNames()
        {
            if ( VirInstService != null )
            {
                return VirInstService.GetMethodNames();
            }
            else
            {
                return VirtualInstrumentServiceProxy.GetMethodNames( m_ChannelFactory );
            }
        }

        /// <summary>
        /// Starts the offline run.
        /// </summary>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="methodParameters">The method parameters.</param>
        /// <param name="sampleParameters">The sample parameters.</param>
        /// <param name="methodScript">The method script.</param>
        /// <param name="vials">The vials.</param>
        /// <param name="isGetResult">if set to <c>true</c> [is get result].</param>
        /// <returns></returns>
        public bool StartOfflineRun( string methodName, IDictionary<string, DataObjects.DataValue> methodParameters,
            IDictionary<string, DataObjects.DataValue> sampleParameters,
            string methodScript, string[] vials, bool isGetResult, int repetition )
        {
            // Method and sample parameters travel as two separate dictionaries; vials, isGetResult
            // and repetition are forwarded unchecked, so an empty vials array or a zero repetition
            // reaches the back end as is.
            if ( VirInstService != null )
            {
                return VirInstService.StartOfflineRun( methodName, methodParameters, sampleParameters, methodScript, vials, isGetResult, repetition );
            }
            else
            {
                return VirtualInstrumentServiceProxy.StartOfflineRun( m_ChannelFactory, methodName, methodParameters, sampleParameters,
                    methodScript, vials, isGetResult, repetition );
            }
        }

        /// <summary>
        /// Both arguments are by ref: the back end may replace errMsg and the retrieveResults
        /// array, so callers must initialise them and read them after the call.
        /// </summary>
        public bool RunFinish( ref string errMsg, ref SampleResultInfo[] retrieveResults )
        {
            if ( VirInstService != null )
            {
                return VirInstService.RunFinish( ref errMsg, ref retrieveResults );
            }
            else
            {
                return VirtualInstrumentServiceProxy.RunFinish( m_ChannelFactory, ref errMsg, ref retrieveResults );
            }
        }

        /// <summary>
        /// StartReadBarcode names the vial as a string, while GetBarcode2 takes an int vial and
        /// fills a ref SampleResultInfo; no conversion between the two forms happens here.
        /// </summary>
        public bool StartReadBarcode( string vial )
        {
            if ( VirInstService != null )
            {
                return VirInstService.StartReadBarcode( vial );
            }
            else
            {
                return VirtualInstrumentServiceProxy.StartReadBarcode( m_ChannelFactory, vial );
            }
        }

        public bool GetBarcode2( int vial, ref SampleResultInfo barcode )
        {
            if ( VirInstService != null )
            {
                return VirInstService.GetBarcode2( vial, ref barcode );
            }
            else
            {
                return VirtualInstrumentServiceProxy.GetBarcode2( m_ChannelFactory, vial, ref barcode );
            }
        }

        public bool IsBarcodeAvailable()
        {
            if ( VirInstService != null )
            {
                return VirInstService.IsBarcodeAvailable();
            }
            else
            {
                return VirtualInstrumentServiceProxy.IsBarcodeAvailable( m_ChannelFactory );
            }
        }

        public bool IsBarcodeDisable()
        {
            if ( VirInstService != null )
            {
                return VirInstService.IsBarcodeDisable();
            }
            else
            {
                return VirtualInstrumentServiceProxy.IsBarcodeDisable( m_ChannelFactory );
            }
        }
        
        /// <summary>
        /// Takes no method data, unlike ExtractInjectionVolumeFromMethod; the double comes straight
        /// from the back end.
        /// </summary>
        public double GetInjectionVolume()
        {
            if ( VirInstService != null )
            {
                return VirInstService.GetInjectionVolume();
            }
            else
            {
                return VirtualInstrumentServiceProxy.GetInjectionVolume( m_ChannelFactory );
            }
        }

        public bool IsOverlappedMethod( string methodName )
        {
            if ( VirInstService != null )
            {
                return VirInstService.IsOverlappedMethod( methodName );
            }
            else
            {
                return VirtualInstrumentServiceProxy.IsOverlappedMethod( m_ChannelFactory, methodName );
            }
        }
        
        /// <summary>
        /// IsOverlappedMethod needs only the method name, while this check also sends the method
        /// script.
        /// </summary>
        public bool IsHasSampleIndexParameter( string methodName, string methodScript )
        {
            if ( VirInstService != null )
            {
                return VirInstService.IsHasSampleIndexParameter( methodName, methodScript );
            }
            else
            {
                return VirtualInstrumentServiceProxy.IsHasSampleIndexParameter( m_ChannelFactory, methodName, methodScript );
            }
        }

		public bool IsRunningXcaliburSequence()
		{
            if ( VirInstService != null )
            {
                return VirInstService.IsRunningXcaliburSequence();
            }
            else
            {
                return VirtualInstrumentServiceProxy.IsRunningXcaliburSequence( m_ChannelFactory );
            }
		}

        /// <summary>
        /// Takes the typed configuration object, alongside the XML text form sent through
        /// SetConfigurationPacketsAsXml.
        /// </summary>
        public void SetConfiguration( DataObjects.TriPlusIIConfigurationData value )
        {
            if ( VirInstService != null )
            {
                VirInstService.SetConfiguration( value );
            }
            else
            {
                VirtualInstrumentServiceProxy.SetConfiguration( m_ChannelFactory, value );
            }
        }

        /// <summary>
        /// Validates the vial.
        /// </summary>
        /// <param name="strVial"></param>
        /// <param name="strTrayName"></param>
        /// <param name="bAcquisition"></param>
        /// <returns></returns>
        public uint ValidateVial( string strVial, string strTrayName, bool bAcquisition )
        {
            // Returns a uint code rather than a bool, so callers compare it against the back end's
            // codes; strVial and strTrayName are passed unparsed.
            if ( VirInstService != null )
            {
                return VirInstService.ValidateVial( strVial, strTrayName, bAcquisition );
            }
            else
            {
                return VirtualInstrumentServiceProxy.ValidateVial( m_ChannelFactory, strVial, strTrayName, bAcquisition );
            }
        }
        
        /// <summary>
        /// strNextVial is by ref and carries the result; the uint return is the back end's code, as
        /// in ValidateVial.
        /// </summary>
        public uint GetNextVial( ref string strNextVial, string strCurrentVial, string strTrayName )
        {
            if ( VirInstService != null )
            {
                return VirInstService.GetNextVial( ref strNextVial, strCurrentVial, strTrayName );
            }
            else
            {
                return VirtualInstrumentServiceProxy.GetNextVial( m_ChannelFactory, ref strNextVial, strCurrentVial, strTrayName );
            }
        }

        /// <summary>
        /// ReadMethodScript and ReadMethodEditorData take the same arguments; cycleName and
        /// methodDescription are by ref, so values the back end writes replace the caller's.
        /// </summary>
        public IDictionary<string, DataObjects.TriPlusIIParameterDefinition> ReadMethodScript( string methodName, string fileName,
            ref string cycleName, ref string methodDescription )
        {
            if ( VirInstService != null )
            {
                return VirInstService.ReadMethodScript( methodName, fileName, ref cycleName, ref methodDescription );
            }
            else
            {
                return VirtualInstrumentServiceProxy.ReadMethodScript( m_ChannelFactory, methodName, fileName, ref cycleName, ref methodDescription );
            }
        }

        public byte[] ReadMethodEditorData( string methodName, string fileName,
            ref string cycleName, ref string methodDescription )
        {
            if ( VirInstService != null )
            {
                return VirInstService.ReadMethodEditorData( methodName, fileName, ref cycleName, ref methodDescription );
            }
            else
            {
                return VirtualInstrumentServiceProxy.ReadMethodEditorData( m_ChannelFactory, methodName, fileName, ref cycleName, ref methodDescription );
            }
        }

        /// <summary>
        /// On the direct path the back end gets the caller's own List object, so any change it
        /// makes to the list is visible to the caller.
        /// </summary>
        public string GetRouterServiceAddress( List<IPAddress> ipAddressList )
        {
            if ( VirInstService != null )
            {
                return VirInstService.GetRouterServiceAddress( ipAddressList );
            }
            else
            {
                return VirtualInstrumentServiceProxy.GetRouterServiceAddress( m_ChannelFactory, ipAddressList );
            }
        }

        /// <summary>
        /// Returns a string despite the Is prefix, and the string is passed back unchanged.
        /// </summary>
        public string IsReadyForDirectCommand()
        {
            if ( VirInstService != null )
            {
                return VirInstService.IsReadyForDirectCommand();
            }
            else
            {
                return VirtualInstrumentServiceProxy.IsReadyForDirectCommand( m_ChannelFactory );
            }
        }

        public TriPlusIIStatusData GetInstStatus()
        {
            if ( VirInstService != null )
            {
                return VirInstService.GetInstStatus();
            }
            else
            {
                return VirtualInstrumentServiceProxy.GetInstStatus( m_ChannelFactory );
            }
        }

        /// <summary>
        /// min and max are by ref, so they keep the caller's values unless the back end writes
        /// them.
        /// </summary>
        public void GetMinMaxVial( ref int min, ref int max )
        {
            if ( VirInstService != null )
            {
                VirInstService.GetMinMaxVial( ref min, ref max );
            }
            else
            {
                VirtualInstrumentServiceProxy.GetMinMaxVial( m_ChannelFactory, ref min, ref max );
            }
        }

        /// <summary>
        /// vialList is by ref, so the back end may fill the caller's list or replace it with
        /// another; firstVial and lastVial are not checked for order here.
        /// </summary>
        public void GetVialStrings( int firstVial, int lastVial, ref List<string> vialList )
        {
            if ( VirInstService != null )
            {
                VirInstService.GetVialStrings( firstVial, lastVial, ref vialList );
            }
            else
            {
                VirtualInstrumentServiceProxy.GetVialStrings( m_ChannelFactory, firstVial, lastVial, ref vialList );
            }
        }

        /// <summary>
        /// Has no setter logic, so an assignment takes effect on the very next call;
        /// m_ChannelFactory stays alive and unused while this is set.
        /// </summary>
        public ITriPlusIIVirtualInstrument VirInstService;

        /// <summary>
        /// The field shares its type's name, so under C# rules each VirtualInstrumentServiceProxy.X
        /// call above binds to this instance or to a static member of the type, depending on how X
        /// is declared. One instance is created for each wrapper.
        /// </summary>
        VirtualInstrumentServiceProxy VirtualInstrumentServiceProxy = new VirtualInstrumentServiceProxy();
    }
}
