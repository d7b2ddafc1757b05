using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// A subscription to data logging topics: where the packets go and which topics are wanted.
	/// </summary>
	public class StatusSubscriptionData
	{
		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		/// <param name="endpoint">The endpoint that receives the packets.</param>
		/// <param name="topics">The topics to receive.</param>
		public StatusSubscriptionData(DataLoggerEndpoint endpoint, SubscriptionTopics topics)
		{
			Endpoint = endpoint;
			Topics = topics;
		}

		public DataLoggerEndpoint Endpoint { get; private set; }

		public SubscriptionTopics Topics { get; private set; }
	}
}
