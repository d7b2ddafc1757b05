/*
 * Creates and opens WCF channels over named pipes, choosing a duplex channel when a callback
 * object is given, and closes them again. The shorter Connect overloads fill in a null callback
 * and a 300-second (five-minute) timeout that applies to open, close, send and receive.
 */
namespace Brimerel.GCMS.Services
{
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading;

    public static class ServiceUtil
    {
        public static T Connect<T>(string endPoint)
        {
            return Connect<T>(endPoint, null);
        }

        public static T Connect<T>(string endPoint, object callback)
        {
            return Connect<T>(endPoint, callback, new TimeSpan(0, 0, 300));
        }

        public static T Connect<T>(string endPoint, object callback, TimeSpan timeOut)
        {
            // All size limits and reader quotas are raised to int.MaxValue so large replies are
            // not rejected. For buffered transfer MaxBufferSize must equal MaxReceivedMessageSize,
            // and both are int.MaxValue here.
            NetNamedPipeBinding binding = new NetNamedPipeBinding
            {
                OpenTimeout = timeOut,
                CloseTimeout = timeOut,
                SendTimeout = timeOut,
                ReceiveTimeout = timeOut,
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferPoolSize = int.MaxValue,
                MaxBufferSize = int.MaxValue
            };
            binding.MaxBufferSize = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
            binding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
            EndpointAddress remoteAddress = new EndpointAddress(endPoint);
            T channel = default(T);
            if (callback != null)
            {
                // The base SynchronizationContext dispatches callbacks on thread-pool threads
                // instead of the calling thread's context, so callbacks can run while the caller
                // is blocked waiting on a reply.
                InstanceContext callbackInstance = new InstanceContext(callback) {
                    SynchronizationContext = new SynchronizationContext()
                };
                channel = DuplexChannelFactory<T>.CreateChannel(callbackInstance, binding, remoteAddress);
            }
            else
            {
                channel = ChannelFactory<T>.CreateChannel(binding, remoteAddress);
            }
            // The channel is opened here so connection failures surface from Connect rather than
            // on the first call.
            ICommunicationObject communicationObject = channel as ICommunicationObject;
            if (communicationObject != null)
            {
                communicationObject.Open();
            }
            return channel;
        }

        public static void Disconnect(object service)
        {
            ICommunicationObject communicationObject = service as ICommunicationObject;
            // Only an opened channel is closed; a faulted, closed or non-WCF object is left as it
            // is, and Close itself can still throw or time out.
            if ((communicationObject != null) && (communicationObject.State == CommunicationState.Opened))
            {
                communicationObject.Close();
            }
        }
    }
}
