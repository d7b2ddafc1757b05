using System;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// Status of the machine: status messages, notifications and data logging subscriptions.
	/// </summary>
	public interface IMachineStatusService : IService
	{
		event EventHandler<StatusEventArgs> StatusMessageChanged;

		event EventHandler<NotificationEventArgs> NotificationReceived;

		/// <summary>
		/// Subscribes to data logging topics.
		/// </summary>
		/// <returns>The id of the subscription (greater than 0), or a value below 1 if it failed.</returns>
		int AddDataLoggingSubscription(Guid clientId, StatusSubscriptionData subscription);

		void RemoveDataLoggingSubscription(int subscriptionId);

		/// <summary>
		/// Sends a status message to the clients of the machine.
		/// </summary>
		/// <param name="sessionId">The activity session the message belongs to, 0 for none.</param>
		/// <param name="message">The message.</param>
		void EmitStatusMessage(uint sessionId, StatusMessage message);
	}
}
