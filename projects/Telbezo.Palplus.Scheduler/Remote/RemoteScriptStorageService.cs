/*
 * Gives access to the script, method and job storage of a scheduler webservice on a remote machine
 * through a SOAP client proxy. The connection follows the machine's remote service. The
 * constructor takes that service's transport factory binding and subscribes to its connection
 * state. Connecting builds the scheduler endpoint from the machine's connected host and port. Most
 * implemented members first call CheckConnected and then forward one proxy call through Call.
 * GetScript and GetMethod turn the returned XML into description objects. Several members throw
 * NotImplementedException. Dispose closes the proxy, or aborts it if it has faulted or fails to
 * close.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Linq;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Scheduler.Implementation;
using Dto = Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.JobExecution;
using Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice;

using Scheduler=Telbezo.Palplus.Scheduler;

namespace Telbezo.Palplus.Scheduler.Remote
{
    /// <summary>Implements the script storage service of a scheduler on a remote machine.</summary>
    public class RemoteScriptStorageService : RemoteServiceBase, IScriptStorageService
    {
        /// <summary>
        /// Holds the proxy to the scheduler webservice. It stays null until Connect, OpenProxy or a
        /// connection event creates one, and it is reached through ClientProxy.
        /// </summary>
        private PalPlusSchedulerWebserviceSoapClient soapClient;

        /// <summary>
        /// Makes Dispose idempotent: the proxy is closed or aborted at most once.
        /// </summary>
        private bool disposed;
        private readonly IMachineRemoteService remoteService;
        /// <summary>
        /// Set by Connect and ConnectSchedulerService and cleared when the remote service reports
        /// Disconnected; IsConnected returns it.
        /// </summary>
        private bool connected;
        /// <summary>
        /// Only OpenProxy assigns this, so it stays null until that path has run, even after
        /// Connect has built a proxy.
        /// </summary>
        private Uri connectedEndpoint;

        /// <summary>The transport factory defines which protocol is used in the remote layer to connect.</summary>
        private readonly ITransportFactory transportFactory;

        /// <summary>The binding object that defines how the communication with the remote endpoint is done.</summary>
        private readonly Binding binding;

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteScriptStorageService"/> class.
        /// </summary>
        /// <param name="remoteService">The remote service.</param>.
        public RemoteScriptStorageService(IMachineRemoteService remoteService)
        {
            // The remote service is needed for its transport factory, its connected endpoint and
            // its connection events, so a null one is rejected before anything is set.
            if (remoteService == null)
            {
                throw new ArgumentNullException("remoteService");
            }
            this.remoteService = remoteService;

            // Connect uses this stored factory, while ConnectSchedulerService reads the factory
            // from remoteService again.
            this.transportFactory = remoteService.TransportFactory;

            // configure binding
            this.binding = this.transportFactory.CreateBinding();

            // Subscribing here lets the proxy follow the machine connection without an explicit
            // Connect call.
            remoteService.ConnectionStateChanged += this.HandleConnectionStateChanged;
        }

        private void HandleConnectionStateChanged(object sender, ConnectionStateEventArgs e)
        {
            // Only a move from Disconnected straight to Connected opens the proxy; a Connected
            // state reached from any other previous state leaves it as it is.
            if (e.State == ConnectionState.Connected && e.PreviousState == ConnectionState.Disconnected)
            {
                // The remote service's current endpoint supplies the host and port of the
                // scheduler webservice.
                this.ConnectSchedulerService(this.remoteService.ConnectedEndpoint);
            }
            else if (e.State == ConnectionState.Disconnected)
            {
                // Only the flag is cleared here; the existing proxy object is kept until it is
                // replaced or disposed.
                this.connected = false;
            }
        }

        private void ConnectSchedulerService(Uri endPoint)
        {
            // Uses the connected flag, so a second Connected event does not create a second proxy.
            if (!this.IsConnected)
            {
                // Only the host and port of the machine endpoint are kept; the transport factory
                // combines them with the webservice name into the scheduler URI.
                Uri endpointAndService = this.remoteService.TransportFactory.GetEndpointUri(endPoint.Host, endPoint.Port, "PalPlusSchedulerWebservice");
                // OpenProxy also records the endpoint in connectedEndpoint, which Connect does not
                // do.
                this.OpenProxy(endpointAndService);
                this.connected = true;
            }
        }

        private PalPlusSchedulerWebserviceSoapClient ClientProxy
        {
            get
            {
                return this.soapClient;
            }
            set
            {
                this.soapClient = value;
            }
        }

        /// <summary>
        /// Gets the currently connected endpoint.
        /// </summary>
        /// <value>The connected endpoint.</value>
        public override Uri ConnectedEndpoint
        {
            get
            {
                return this.connectedEndpoint;
            }
        }

        /// <summary>
        /// Replaces any earlier proxy with a new one for the given endpoint; the earlier one is not
        /// closed here.
        /// </summary>
        protected internal override void OpenProxy(Uri endpoint)
        {
            this.ClientProxy = new PalPlusSchedulerWebserviceSoapClient(this.binding, new EndpointAddress(endpoint));
            
            // Recorded so ConnectedEndpoint reports the address this proxy was created for.
            this.connectedEndpoint = endpoint;
        }

        protected internal override void CloseProxy()
        {
            // A local copy keeps the null check and the Close call on the same proxy object.
            PalPlusSchedulerWebserviceSoapClient proxy = this.ClientProxy;

            // Aborted or faulted communication objects are ignored here; any other exception from
            // Close reaches the caller.
            try
            {
                if (proxy != null)
                {
                    proxy.Close();
                }
            }
            catch (CommunicationObjectAbortedException)
            {
                // do nothing
            }
            catch (CommunicationObjectFaultedException)
            {
                // do nothing
            }
        }

        #region IConnectable Members

        /// <summary>Establish the connection to the scheduler on the remote machine.</summary>        
        public void Connect()
        {
            // Precondition: the machine's remote service must be connected first, because its
            // endpoint is the base for the scheduler URI.
            if (!remoteService.IsConnected)
            {
                throw new PalInvalidOperationException(
                    "RemoteService has to be connected before the scheduler connects to the endpoint.");
            }
            // If already connected, the call does nothing, so Connect may be called again without
            // creating another proxy.
            if (!this.connected)
            {
                Uri endpoint = remoteService.ConnectedEndpoint;

                // Example: a remote endpoint with host h and port p gives the URI that the
                // transport factory builds for h, p and the scheduler webservice name.
                Uri endpointAddress = this.transportFactory.GetEndpointUri(endpoint.Host, endpoint.Port, "PalPlusSchedulerWebservice");

                // This proxy uses the binding created in the constructor from the transport factory.
                this.ClientProxy = new PalPlusSchedulerWebserviceSoapClient(this.binding, new EndpointAddress(endpointAddress));

                // The flag is set only after the proxy exists, so IsConnected never reports true
                // without a proxy from this path.
                this.connected = true;
            }
        }

        /// <summary>Gets a value indicating if the scheduler is currently connected to a cds.</summary>
        /// <value>
        /// 	<see langword="true"/> if this scheduler service is currently connected; otherwise, <see langword="false"/>.
        /// </value>
        public override bool IsConnected
        {
            get
            {
                return this.connected;
            }
        }
        #endregion
        #region IExecutingService Members


        public void Store(IScript scriptToStore)
        {
            throw new NotImplementedException();
        }



        public bool RemoveCycleScript(string scriptToRemove)
        {
            throw new NotImplementedException();
        }

        public bool RemoveMethodScript(string scriptToRemove)
        {
            throw new NotImplementedException();
        }


        public IScript GetMethodScript(string methodName)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<string> AllStoredScriptNames
        {
            // Every read of this property makes a new remote call; the names are not cached.
            get { return GetAllStoredScriptNames(); }
        }

        public IEnumerable<string> AllStoredMethodNames
        {
            // Goes through GetAllStoredMethodNames(), which asks the server with
            // containsScriptNames set to true.
            get { return GetAllStoredMethodNames(); }
        }
        #endregion
        #region IScriptStorageService Members

        public bool HasScript(string cdsId, string scriptName, string version)
        {
            throw new NotImplementedException();
        }

        public bool HasScript(string cdsId, string scriptName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The Guid client id goes over the wire as its default string form; the string-id
        /// overloads below pass their id unchanged.
        /// </summary>
        public bool HasScript(Guid clientId, string scriptName)
        {
            CheckConnected();
            return Call(() => ClientProxy.HasScript(clientId.ToString(), scriptName));
        }

        public bool HasMethod(Guid clientId, string methodName)
        {
            CheckConnected();
            return Call(() => ClientProxy.HasMethod(clientId.ToString(), methodName));
        }

        public bool HasJob(Guid clientId, string jobName)
        {
            CheckConnected();
            return Call(() => ClientProxy.HasJob(clientId.ToString(), jobName));
        }

        public bool CanDeleteScript(string clientId, string scriptName)
        {
            CheckConnected();
            return Call(() => ClientProxy.CanDeleteScript(clientId, scriptName));
        }

        public bool CanDeleteMethod(string clientId, string methodName)
        {
            CheckConnected();
            return Call(() => ClientProxy.CanDeleteMethod(clientId, methodName));
        }

        public bool CanDeleteJob(string clientId, string jobName)
        {
            CheckConnected();
            return Call(() => ClientProxy.CanDeleteJob(clientId, jobName));
        }

        public ScriptDescription GetScript(string scriptName)
        {
            CheckConnected();
            // The server returns the script as XML text.
            var scriptXml = Call(() => ClientProxy.GetScript(scriptName));
            // The text must be a well-formed XML document, or XDocument.Parse throws; the
            // requested name becomes the script's name.
            return ScriptDescription.FromXDocument(XDocument.Parse(scriptXml), scriptName);
        }

        public MethodDescription GetMethod(string methodName)
        {
            CheckConnected();
            // ToMethodDescription builds the script and the method from the same reply and maps a
            // null reply to null.
            return ToMethodDescription(Call(() => ClientProxy.GetMethod(methodName)));
        }

        public void DeleteScript(string clientId, string scriptName, string version)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<string> GetAllStoredScriptNames()
        {
            CheckConnected();
            return Call(() => ClientProxy.GetAllStoredScriptNames());
        }

        public IEnumerable<string> GetAllStoredMethodNames()
        {
            // By default the listing includes script names as well.
            return GetAllStoredMethodNames(true);
        }

        public IEnumerable<string> GetAllStoredJobNames()
        {
            CheckConnected();
            return Call(() => ClientProxy.GetAllStoredJobNames());
        }

        public void CreateMethod(string scriptName, string methodName)
        {
            CheckConnected();
            Call(() => ClientProxy.CreateMethod(scriptName, methodName));
        }

        public void CopyMethod(string sourceMethodName, string destinationMethodName)
        {
            CheckConnected();
            Call(() => ClientProxy.CopyMethod(sourceMethodName, destinationMethodName));
        }

        public void DeleteMethod(string methodName)
        {
            CheckConnected();
            Call(() => ClientProxy.DeleteMethod(methodName));
        }

        public void CreateJob(string methodName, string jobName)
        {
            CheckConnected();
            Call(() => ClientProxy.CreateJob(methodName, jobName));
        }

        public JobDescription GetJob(string jobName)
        {
            CheckConnected();
            // The wire object is returned as it is, with no conversion.
            return Call(() => ClientProxy.GetJob(jobName));
        }

        public void MoveJob(string jobName, int desiredIndex)
        {
            CheckConnected();
            Call(() => ClientProxy.MoveJob(jobName, desiredIndex));
        }

        public void SaveJob(JobDescription jobDescription)
        {
            CheckConnected();
            Call(() => ClientProxy.SaveJob(jobDescription));
        }

        public void DeleteJob(string jobName)
        {
            CheckConnected();
            Call(() => ClientProxy.DeleteJob(jobName));
        }

        public void CopyJob(string sourceJobName, string destinationJobName)
        {
            CheckConnected();
            Call(() => ClientProxy.CopyJob(sourceJobName, destinationJobName));
        }

        public IEnumerable<string> GetJobQueue()
        {
            CheckConnected();
            return Call(() => ClientProxy.GetJobQueue());
        }

        public IEnumerable<string> GetScriptFilesOnUsbDisk()
        {
            CheckConnected();
            return Call(() => ClientProxy.GetScriptFilesOnUsbDisk());
        }

        public void ImportScriptFile(string fileName)
        {
            CheckConnected();
            Call(() => ClientProxy.ImportScriptFile(fileName));
        }

        /// <summary>
        /// Casting to the interface calls the explicit implementation below, which does the
        /// connection check and remote call; the string it returns is dropped here.
        /// </summary>
        public void ImportScriptXml(string scriptName, string scriptXml)
        {
            ((IScriptStorageService)this).ImportScriptXml(scriptName, scriptXml);
        }

        public void DeleteScript(string scriptName)
        {
            CheckConnected();
            Call(() => ClientProxy.DeleteScript(scriptName));
        }

        public void SetJobQueue(IEnumerable<string> jobQueue)
        {
            throw new NotImplementedException();
        }

        public void SaveMethod(MethodDescription methodDescription)
        {
            // The argument check comes before the connection check, so a null description fails
            // even when no connection exists.
            if (methodDescription == null)
            {
                throw new ArgumentNullException("methodDescription");
            }

            CheckConnected();
            // The description is converted to its wire type before the call, so a failed
            // conversion sends nothing to the server.
            var method = MethodDataType.FromMethodDescription(methodDescription);
            Call(() => ClientProxy.SaveMethod(method));
        }

        public void DeleteAllMethods()
        {
            throw new NotImplementedException();
        }   

        public bool HasSpaceForOneScript()
        {
            throw new NotImplementedException();
        }

        public IEnumerable<string> GetAllStoredScriptNames(string cdsId)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<string> GetAllStoredVersions(string cdsId, string scriptName)
        {
            throw new NotImplementedException();
        }        
        #endregion
        #region IDisposable Members

        /// <summary>Performs object-defined tasks associated with freeing, releasing, or  resetting unmanaged resources.</summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Dispose(true) has already released the proxy, so finalization is suppressed.
            GC.SuppressFinalize(this);
        }

        /// <summary>Releases unmanaged and - optionally - managed resources.</summary>
        /// <param name="disposing">
        /// <see langword="true"/> to release both managed and unmanaged resources; <see langword="false"/> to release only unmanaged resources.
        /// </param>
        private void Dispose(bool disposing)
        {
            // Once disposed, later calls do nothing.
            if (!this.disposed)
            {
                // Close is called only on a managed dispose. A faulted proxy, or one whose Close
                // fails with a communication or timeout error, is aborted instead.
                if (disposing && ClientProxy != null)
                {                    
                    try
                    {
                        // A faulted proxy is aborted without trying Close, since WCF does not
                        // allow a faulted channel to close cleanly.
                        if (ClientProxy.State == CommunicationState.Faulted)
                        {
                            ClientProxy.Abort();
                        }
                        else
                        {
                            ClientProxy.Close();
                        }
                    }
                    catch (CommunicationException)
                    {
                        // If Close fails with a communication or timeout error, Abort still tears
                        // the channel down.
                        ClientProxy.Abort();
                    }
                    catch (TimeoutException)
                    {
                        ClientProxy.Abort();
                    }
                }

                // The flag is set whatever the value of disposing, so the proxy is never handled
                // twice.
                this.disposed = true;
            }
        }

        #endregion

        #region Not implemented functions
        /// <summary>
        /// containsScriptNames is passed to the server unchanged; the parameterless overload passes
        /// true.
        /// </summary>
        public IEnumerable<string> GetAllStoredMethodNames(bool containsScriptNames)
        {
            CheckConnected();
            return Call(() => ClientProxy.GetAllStoredMethodNames(containsScriptNames));
        }

        #endregion


        /// <summary>
        /// Creates the method from its wire form: its script comes with it.
        /// </summary>
        private static MethodDescription ToMethodDescription(MethodDataType method)
        {
            // A missing method on the server gives null, not an exception.
            if (method == null)
            {
                return null;
            }

            // The script travels with the method; its XML is parsed and named with the scriptName
            // the wire object carries.
            var script = ScriptDescription.FromXDocument(XDocument.Parse(method.Script), method.scriptName);
            // The method XML is encoded as UTF-8 into a memory stream, which is disposed after
            // FromXmlStream returns.
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(method.Method)))
            {
                return MethodDescription.FromXmlStream(stream, script);
            }
        }

        /// <summary>
        /// Returns the server's string result, which the public void ImportScriptXml drops.
        /// </summary>
        string IScriptStorageService.ImportScriptXml(string name, string scriptXml)
        {
            CheckConnected();
            return Call(() => ClientProxy.ImportScriptXml(name, scriptXml));
        }   

    }
}
