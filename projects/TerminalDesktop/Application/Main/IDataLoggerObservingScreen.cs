/*
 * Callback for data changes, keyed by object id and parameter name, which also reports whether
 * UI-thread synchronisation is expected.
 */
using System;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
	public interface IDataLoggerObservingScreen
	{
		bool ExpectsUIThreadSynchronisation { get; }
		void OnDataChanged(Guid objectId, string parameterName, object value, SubscriptionTopics subscriptionTopic);
	}
}
