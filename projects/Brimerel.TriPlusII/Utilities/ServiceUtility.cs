using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;

namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// Builds the WCF channel factories of the clients and the service hosts of the services.
    /// Named pipes (net.pipe) or TCP (net.tcp); a secure TCP endpoint uses transport security,
    /// the other TCP endpoint (the "SecurityNone" one) none, with text encoding. Mono has no
    /// Windows transport security (and its binary TCP encoding fails with concurrent clients):
    /// there every TCP endpoint is the text encoded one.
    /// </summary>
    public class ServiceUtility
    {
        private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// A channel factory for the service at the address; with a callback object a duplex
        /// factory. The factory is opened, so it can be used from several threads at once.
        /// </summary>
        /// <param name="address">the endpoint address</param>
        /// <param name="callback">the callback object of a duplex contract, or null</param>
        /// <param name="timeOut">open, close, send and receive timeout</param>
        /// <param name="isNetPipe">true for a net.pipe address, false for net.tcp</param>
        /// <param name="secure">true for TCP with transport security</param>
        public static ChannelFactory<T> CreateChannelFactory<T>(string address, object callback, TimeSpan timeOut, bool isNetPipe, bool secure)
        {
            Binding binding = CreateBinding(timeOut, isNetPipe, secure);
            EndpointAddress endpointAddress = new EndpointAddress(address);

            ChannelFactory<T> channelFactory;
            if (callback != null)
            {
                // Callbacks go to the thread pool, not to the caller's UI context, so a UI thread
                // that waits in a call does not block its own callback.
                InstanceContext callbackInstance = new InstanceContext(callback) { SynchronizationContext = new SynchronizationContext() };
                channelFactory = new DuplexChannelFactory<T>(callbackInstance, binding, endpointAddress);
            }
            else
            {
                channelFactory = new ChannelFactory<T>(binding, endpointAddress);
            }

            channelFactory.Open();
            return channelFactory;
        }

        /// <summary>
        /// A service host for the service object (a single instance) with one endpoint of the
        /// contract, at baseAddress + "/" + endpointName. The host is not opened.
        /// </summary>
        public static ServiceHost CreateServiceHost(object serviceInstance, string baseAddress, Type contractType, string endpointName, bool isNetPipe, bool secure)
        {
            ServiceHost host = new ServiceHost(serviceInstance, new Uri(baseAddress));
            host.AddServiceEndpoint(contractType, CreateBinding(TimeSpan.FromSeconds(300), isNetPipe, secure), endpointName);
            return host;
        }

        /// <summary>
        /// The binding of both sides; all size limits are at their maximum so large replies
        /// (configurations, method data) pass.
        /// </summary>
        private static Binding CreateBinding(TimeSpan timeOut, bool isNetPipe, bool secure)
        {
            Binding binding;
            if (isNetPipe)
            {
                NetNamedPipeBinding pipeBinding = new NetNamedPipeBinding();
                pipeBinding.MaxReceivedMessageSize = int.MaxValue;
                pipeBinding.MaxBufferPoolSize = int.MaxValue;
                pipeBinding.MaxBufferSize = int.MaxValue;
                SetReaderQuotas(pipeBinding.ReaderQuotas);
                binding = pipeBinding;
            }
            else if (secure && !IsMono)
            {
                NetTcpBinding tcpBinding = new NetTcpBinding(SecurityMode.Transport);
                tcpBinding.MaxReceivedMessageSize = int.MaxValue;
                tcpBinding.MaxBufferPoolSize = int.MaxValue;
                tcpBinding.MaxBufferSize = int.MaxValue;
                SetReaderQuotas(tcpBinding.ReaderQuotas);
                binding = tcpBinding;
            }
            else
            {
                TextMessageEncodingBindingElement encoding = new TextMessageEncodingBindingElement();
                SetReaderQuotas(encoding.ReaderQuotas);
                TcpTransportBindingElement transport = new TcpTransportBindingElement();
                transport.MaxReceivedMessageSize = int.MaxValue;
                transport.MaxBufferPoolSize = int.MaxValue;
                transport.MaxBufferSize = int.MaxValue;
                binding = new CustomBinding(encoding, transport);
            }

            binding.OpenTimeout = timeOut;
            binding.CloseTimeout = timeOut;
            binding.SendTimeout = timeOut;
            binding.ReceiveTimeout = timeOut;
            return binding;
        }

        private static void SetReaderQuotas(System.Xml.XmlDictionaryReaderQuotas quotas)
        {
            quotas.MaxStringContentLength = int.MaxValue;
            quotas.MaxArrayLength = int.MaxValue;
            quotas.MaxBytesPerRead = int.MaxValue;
            quotas.MaxNameTableCharCount = int.MaxValue;
            quotas.MaxDepth = 256;
        }
    }
}
