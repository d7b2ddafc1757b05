namespace Brimerel.GCMS.Services
{
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading;

    /// <summary>
    /// Opens WCF channels to local named-pipe endpoints and closes them again.
    /// </summary>
    public static class ServiceUtil
    {
        public static T Connect<T>(string endPoint)
        {
            return Connect<T>(endPoint, null);
        }

        public static T Connect<T>(string endPoint, object callback)
        {
            // The default timeout is 300 seconds (5 minutes), used for open, close, send and
            // receive alike.
            return Connect<T>(endPoint, callback, new TimeSpan(0, 0, 300));
        }

        public static T Connect<T>(string endPoint, object callback, TimeSpan timeOut)
        {
            // All size limits and reader quotas are raised to int.MaxValue so large replies are
            // not rejected. For buffered transfer MaxBufferSize must equal MaxReceivedMessageSize,
            // and both are 0x7fffffff here.
            NetNamedPipeBinding binding = new NetNamedPipeBinding
            {
                OpenTimeout = timeOut,
                CloseTimeout = timeOut,
                SendTimeout = timeOut,
                ReceiveTimeout = timeOut,
                MaxReceivedMessageSize = 0x7fffffffL,
                MaxBufferPoolSize = 0x7fffffffL,
                MaxBufferSize = 0x7fffffff
            };
            binding.MaxBufferSize = 0x7fffffff;
            binding.ReaderQuotas.MaxStringContentLength = 0x7fffffff;
            binding.ReaderQuotas.MaxArrayLength = 0x7fffffff;
            binding.ReaderQuotas.MaxBytesPerRead = 0x7fffffff;
            binding.ReaderQuotas.MaxNameTableCharCount = 0x7fffffff;
            EndpointAddress remoteAddress = new EndpointAddress(endPoint);
            T local = default(T);
            if (callback != null)
            {
                // A plain SynchronizationContext sends callbacks to the thread pool instead of the
                // caller's UI context. A UI thread blocked inside a service call therefore does
                // not wait on its own callback.
                InstanceContext callbackInstance = new InstanceContext(callback) {
                    SynchronizationContext = new SynchronizationContext()
                };
                local = DuplexChannelFactory<T>.CreateChannel(callbackInstance, binding, remoteAddress);
            }
            else
            {
                local = ChannelFactory<T>.CreateChannel(binding, remoteAddress);
            }
            // Opening here makes a missing or unreachable endpoint fail inside Connect instead of
            // on the first call.
            ICommunicationObject obj2 = local as ICommunicationObject;
            if (obj2 != null)
            {
                obj2.Open();
            }
            return local;
        }

        public static void Disconnect(object service)
        {
            ICommunicationObject obj2 = service as ICommunicationObject;
            // Only an Opened channel is closed; a faulted or already-closed one is left as it is.
            if ((obj2 != null) && (obj2.State == CommunicationState.Opened))
            {
                obj2.Close();
            }
        }
    }
}
