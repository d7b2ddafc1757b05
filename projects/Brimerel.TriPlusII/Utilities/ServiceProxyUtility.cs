using System;
using System.ServiceModel;

namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// Runs one service call on a new channel of a channel factory: the channel is opened, the
    /// code block runs, the channel is closed (aborted when it failed). Errors are logged, not
    /// thrown.
    /// </summary>
    public class ServiceProxyUtility
    {
        /// <summary>
        /// Calls the code block with a channel; true when the call went through.
        /// </summary>
        public bool UseChannelFactory<TInterface>(ChannelFactory<TInterface> channelFactory, TimeSpan timeOut, UseChannelFactoryDelegate<TInterface> codeBlock)
        {
            bool isCommunicationException;
            return UseChannelFactoryEx(channelFactory, timeOut, codeBlock, out isCommunicationException);
        }

        /// <summary>
        /// Calls the code block with a channel; true when the call went through.
        /// isCommunicationException tells whether the service could not be reached (or did not
        /// answer in time).
        /// </summary>
        public bool UseChannelFactoryEx<TInterface>(ChannelFactory<TInterface> channelFactory, TimeSpan timeOut, UseChannelFactoryDelegate<TInterface> codeBlock, out bool isCommunicationException)
        {
            isCommunicationException = false;
            TInterface channel = default(TInterface);
            try
            {
                channel = channelFactory.CreateChannel();
                IContextChannel contextChannel = (IContextChannel)channel;
                contextChannel.OperationTimeout = timeOut;
                contextChannel.Open();

                codeBlock(channel);

                contextChannel.Close();
                return true;
            }
            catch (Exception ex)
            {
                // A fault comes from the service itself: it was reached.
                isCommunicationException = (ex is CommunicationException && !(ex is FaultException)) || ex is TimeoutException;
                LogUtility.LogError(ex);
                if (channel != null)
                {
                    ((ICommunicationObject)channel).Abort();
                }
                return false;
            }
        }
    }
}
