using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusApi.Offline
{
	/// <summary>
	/// The status of the in-memory machine: status messages, notifications, and data logging. Each change of a
	/// logged parameter of a machine object (a temperature, an axis position, a state, a signal, a counter) is sent as
	/// a <see cref="DataLoggingPacket"/> to the subscriptions of its topic.
	/// </summary>
	internal sealed class OfflineMachineStatusService : IMachineStatusService
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(OfflineMachineStatusService).FullName);

		/// <summary>
		/// A data logging subscription.
		/// </summary>
		private sealed class Subscription
		{
			internal Guid ClientId;
			internal StatusSubscriptionData Data;
		}

		/// <summary>
		/// A logged parameter of a description and its topic.
		/// </summary>
		private sealed class LoggedParameter
		{
			internal IParameterDescription Description;
			internal SubscriptionTopics Topic;
		}

		private readonly OfflineMachine machine;
		private readonly object syncRoot = new object();
		private readonly Dictionary<int, Subscription> subscriptions = new Dictionary<int, Subscription>();
		private readonly Dictionary<Guid, Dictionary<string, object>> loggedValues = new Dictionary<Guid, Dictionary<string, object>>();
		private readonly Dictionary<IParameterDescriptionContainer, List<LoggedParameter>> loggedParameters = new Dictionary<IParameterDescriptionContainer, List<LoggedParameter>>();
		private int nextSubscriptionId = 1;

		/// <summary>
		/// Initializes the status of a machine; it follows the changes of the machine objects from now on.
		/// </summary>
		internal OfflineMachineStatusService(OfflineMachine machine)
		{
			if (machine == null)
			{
				throw new ArgumentNullException("machine");
			}
			this.machine = machine;
			machine.MachineObjectChanged += HandleMachineObjectChanged;
			machine.Loaded += HandleMachineLoaded;
			if (machine.IsLoaded)
			{
				HandleMachineLoaded(machine, EventArgs.Empty);
			}
		}

		public event EventHandler<StatusEventArgs> StatusMessageChanged;

		public event EventHandler<NotificationEventArgs> NotificationReceived;

		#region Data logging subscriptions

		public int AddDataLoggingSubscription(Guid clientId, StatusSubscriptionData subscription)
		{
			if (subscription == null || subscription.Endpoint == null || subscription.Topics == 0)
			{
				logger.Warn("Data logging subscription of client {0} refused: no endpoint or no topic.", clientId);
				return -1;
			}
			lock (syncRoot)
			{
				var id = nextSubscriptionId++;
				subscriptions.Add(id, new Subscription { ClientId = clientId, Data = subscription });
				logger.Debug("Data logging subscription {0} of client {1} for {2} added.", id, clientId, subscription.Topics);
				return id;
			}
		}

		public void RemoveDataLoggingSubscription(int subscriptionId)
		{
			lock (syncRoot)
			{
				if (!subscriptions.Remove(subscriptionId))
				{
					logger.Debug("Data logging subscription {0} does not exist.", subscriptionId);
				}
			}
		}

		/// <summary>
		/// Removes the subscriptions of a client.
		/// </summary>
		internal void RemoveDataLoggingSubscriptions(Guid clientId)
		{
			lock (syncRoot)
			{
				foreach (var id in subscriptions.Where(s => s.Value.ClientId == clientId).Select(s => s.Key).ToList())
				{
					subscriptions.Remove(id);
				}
			}
		}

		/// <summary>
		/// Sends a packet to the subscriptions of its topic.
		/// </summary>
		internal void Publish(DataLoggingPacket packet)
		{
			List<Subscription> receivers;
			lock (syncRoot)
			{
				receivers = subscriptions.Values.Where(s => (s.Data.Topics & packet.Topic) != 0).ToList();
			}
			foreach (var receiver in receivers)
			{
				receiver.Data.Endpoint.Deliver(packet);
			}
		}

		#endregion

		#region Status messages and notifications

		public void EmitStatusMessage(uint sessionId, StatusMessage message)
		{
			if (message == null)
			{
				throw new ArgumentNullException("message");
			}
			logger.Debug("Status message (session {0}): {1}", sessionId, message.Message ?? message.LocalizationKey);
			var handler = StatusMessageChanged;
			if (handler != null)
			{
				handler(this, new StatusEventArgs(message));
			}
		}

		/// <summary>
		/// Sends a notification to the clients.
		/// </summary>
		internal void Notify(Notification notification)
		{
			var handler = NotificationReceived;
			if (handler != null)
			{
				handler(this, new NotificationEventArgs(notification));
			}
		}

		#endregion

		#region Logged parameters

		private void HandleMachineLoaded(object sender, EventArgs e)
		{
			lock (syncRoot)
			{
				loggedValues.Clear();
				loggedParameters.Clear();
				foreach (var machineObject in machine.Objects)
				{
					loggedValues[machineObject.ObjectId] = ReadLoggedValues(machineObject).ToDictionary(v => v.Key.Description.Name, v => v.Value);
				}
			}
		}

		private void HandleMachineObjectChanged(object sender, MachineObjectEventArgs e)
		{
			var machineObject = e.ModifiedMachineObject;
			if (machineObject == null)
			{
				return;
			}
			var packets = new List<DataLoggingPacket>();
			lock (syncRoot)
			{
				if (e.ChangedType == MachineObjectChangedType.Deleted)
				{
					loggedValues.Remove(machineObject.ObjectId);
					return;
				}
				Dictionary<string, object> previous;
				if (!loggedValues.TryGetValue(machineObject.ObjectId, out previous))
				{
					previous = new Dictionary<string, object>();
					loggedValues[machineObject.ObjectId] = previous;
				}
				var now = AppEnvironment.CurrentTime;
				foreach (var logged in ReadLoggedValues(machineObject))
				{
					var name = logged.Key.Description.Name;
					object old;
					var known = previous.TryGetValue(name, out old);
					previous[name] = logged.Value;
					if (e.ChangedType == MachineObjectChangedType.Created || (known && Equals(old, logged.Value)))
					{
						continue;
					}
					var data = ToPacketData(logged.Key.Description, logged.Value);
					if (data != null)
					{
						packets.Add(new DataLoggingPacket(machineObject.ObjectId, now, name, logged.Key.Topic, data));
					}
				}
			}
			foreach (var packet in packets)
			{
				Publish(packet);
			}
		}

		/// <summary>
		/// Reads the values of the logged parameters of an object; a parameter without a value is left out.
		/// </summary>
		private IEnumerable<KeyValuePair<LoggedParameter, object>> ReadLoggedValues(IMachineObjectData machineObject)
		{
			var descriptions = machineObject.DescriptionContainer;
			if (descriptions == null)
			{
				yield break;
			}
			foreach (var logged in LoggedParametersOf(descriptions))
			{
				object value;
				try
				{
					value = machineObject.GetValue(logged.Description.Name);
				}
				catch (Exception)
				{
					continue;
				}
				if (value != null)
				{
					yield return new KeyValuePair<LoggedParameter, object>(logged, value);
				}
			}
		}

		private List<LoggedParameter> LoggedParametersOf(IParameterDescriptionContainer descriptions)
		{
			List<LoggedParameter> result;
			if (!loggedParameters.TryGetValue(descriptions, out result))
			{
				result = new List<LoggedParameter>();
				var isSignal = descriptions.DescriptionName != null && descriptions.DescriptionName.Contains("Signal");
				foreach (var description in descriptions.ParameterDescriptions)
				{
					var topic = TopicOf(description, isSignal);
					if (topic.HasValue)
					{
						result.Add(new LoggedParameter { Description = description, Topic = topic.Value });
					}
				}
				loggedParameters[descriptions] = result;
			}
			return result;
		}

		/// <summary>
		/// Gets the topic a parameter is logged under, null for a parameter that is not logged (a setting of the
		/// configuration). Values of the hardware are logged: temperatures, axis positions, states and signals,
		/// counters and other actual values; a parameter whose description marks it as loggable is logged as a state
		/// unless its name says otherwise.
		/// </summary>
		internal static SubscriptionTopics? TopicOf(IParameterDescription description, bool isSignal)
		{
			var type = description.ValueType;
			if (type != typeof(double) && type != typeof(int) && type != typeof(bool) && type != typeof(float))
			{
				return null;
			}
			var name = description.Name;
			if (name == "ActualPosition")
			{
				return SubscriptionTopics.AxisPositions;
			}
			if (name.Contains("Temperature") && type != typeof(bool))
			{
				return SubscriptionTopics.Temperatures;
			}
			if (isSignal && type == typeof(bool))
			{
				return SubscriptionTopics.Signal;
			}
			if (name.EndsWith("Count", StringComparison.Ordinal) || name.EndsWith("Counter", StringComparison.Ordinal) || name.Contains("Strokes")
				|| name.StartsWith("Actual", StringComparison.Ordinal) || name == "WearLevel")
			{
				return SubscriptionTopics.Counters;
			}
			if (name.EndsWith("State", StringComparison.Ordinal) || name.EndsWith("Present", StringComparison.Ordinal) || name == "DeviceError"
				|| (name.Length > 2 && name.StartsWith("Is", StringComparison.Ordinal) && type == typeof(bool) && char.IsUpper(name, 2)) || description.IsDataLoggable)
			{
				return SubscriptionTopics.State;
			}
			return null;
		}

		/// <summary>
		/// Gets the value as a packet carries it: a value with a unit in SI units (as parameters keep it) as a double,
		/// others as they are.
		/// </summary>
		private static object ToPacketData(IParameterDescription description, object value)
		{
			if (value is Quantity)
			{
				return ((Quantity)value).ValueSI;
			}
			if (value is double || value is int || value is bool || value is float)
			{
				return value;
			}
			if (value is Enum)
			{
				return Convert.ToInt32(value);
			}
			return null;
		}

		#endregion
	}
}
