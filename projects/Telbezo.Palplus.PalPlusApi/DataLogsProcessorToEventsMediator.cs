/*
 * Turns data-logging packets from the machine status service into
 * MachineObjectChangedDataLogReceive events. Subscribe registers one local endpoint per topic
 * (temperatures, state, signal, counters), each routing packets to HandleSubscriptionDataUpdate
 * tagged with its topic, and then loads the tool entries. Each packet is handled on a new task: a
 * State packet for a tracked controller or slot goes through ToolSystemManager.Process, and every
 * other packet updates a cached machine object through UpdateAndGetValue before the event is
 * raised. Unsubscribe removes the ids that Subscribe stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using NLog;

namespace Telbezo.Palplus.PalPlusApi
{
	internal class DataLogsProcessorToEventsMediator : IDataLogsToEventsMediator, IService
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(DataLogsProcessorToEventsMediator).FullName);

		#region Members

		private readonly IMachineStatusService _statusService;
		private readonly IMachineDataService _dataService;
		/// <summary>
		/// Subscription ids in topic order temperatures, state, signal, counters; null before
		/// Subscribe and after Unsubscribe.
		/// </summary>
		private int[] _subscriptionIds;

		/// <summary>
		/// Shared by all packet tasks; State handling locks on this instance before using it.
		/// </summary>
		private readonly ToolSystemManager _toolSystemManager;
		#endregion

		#region Subscribing methods

		#region Properties


		internal Guid ClientId { get; private set; }

		#endregion

		#region Constructors

		internal DataLogsProcessorToEventsMediator(Guid clientId, IMachineStatusService statusService, IMachineDataService dataService)
		{
			ClientId = clientId;
			_statusService = statusService;
			_dataService = dataService;
			_toolSystemManager = new ToolSystemManager(_dataService);
		}

		#endregion
		#endregion

		#region Data publishing from MachineDataReceived

		#region UpdateableObjects 
		/// <summary>
		/// Machine objects keyed by object id, fetched on the first packet for that id. A null
		/// fetch result is stored as well, so later packets for an unknown id are logged without
		/// fetching again.
		/// </summary>
		private readonly Dictionary<Guid, IMachineObjectData> _updateableObject =
		new Dictionary<Guid, IMachineObjectData>();
		#endregion
		#region Methods

		#region IDataLogsToEventsMediator Members

		public event EventHandler<DataLogMachineObjectEventArgs> MachineObjectChangedDataLogReceive;

		public void Subscribe()
		{
			_subscriptionIds = new int[4];

			var status = new StatusSubscriptionData(DataLoggerEndpoint.CreateLocal(o => HandleSubscriptionDataUpdate(o, SubscriptionTopics.Temperatures), true), SubscriptionTopics.Temperatures);
			_subscriptionIds[0] = _statusService.AddDataLoggingSubscription(ClientId, status);
			// An id below 1 counts as failed and is only logged; the remaining topics are still
			// subscribed.
			if (_subscriptionIds[0] < 1)
			{
				logger.Error("Cannot Subscribe to Temperatures Data Logging Subscription!");
			}

			status = new StatusSubscriptionData(DataLoggerEndpoint.CreateLocal(o => HandleSubscriptionDataUpdate(o, SubscriptionTopics.State), false), SubscriptionTopics.State);
			_subscriptionIds[1] = _statusService.AddDataLoggingSubscription(ClientId, status);
			if (_subscriptionIds[1] < 1)
			{
				logger.Error("Cannot Subscribe to States Data Logging Subscription!");
			}

			status = new StatusSubscriptionData(DataLoggerEndpoint.CreateLocal(o => HandleSubscriptionDataUpdate(o, SubscriptionTopics.Signal), false), SubscriptionTopics.Signal);
			_subscriptionIds[2] = _statusService.AddDataLoggingSubscription(ClientId, status);
			if (_subscriptionIds[2] < 1)
			{
				logger.Error("Cannot Subscribe to Signals Data Logging Subscription!");
			}

			status = new StatusSubscriptionData(DataLoggerEndpoint.CreateLocal(o => HandleSubscriptionDataUpdate(o, SubscriptionTopics.Counters), false), SubscriptionTopics.Counters);
			_subscriptionIds[3] = _statusService.AddDataLoggingSubscription(ClientId, status);
			if (_subscriptionIds[3] < 1)
			{
				logger.Error("Cannot Subscribe to Counters Data Logging Subscription!");
			}
			// Until Init has filled the tool entries, GetEntry finds nothing and State packets
			// take the generic path.
			_toolSystemManager.Init();
		}


		#region HandleSubscriptionDataUpdate
		/// <summary>
		/// Update only the parameter and return the value based on the DataLoggingType only!!!!!!!!
		/// </summary>
		/// <param name="mobjToUpdate"></param>
		/// <param name="packet"></param>
		/// <param name="toolHandlingMode"></param>
		/// <returns></returns>
		internal static object UpdateAndGetValue(IMachineObjectData mobjToUpdate, DataLoggingPacket packet, ToolHandlingTypes toolHandlingMode)
		{
			// Returns the value written into the named parameter, or null when the lookup, cast or
			// write fails; every caller treats null as nothing to report.
			var parameterName = packet.ParameterName;

			try
			{
				var paramDesc = mobjToUpdate.DescriptionContainer.GetParameterDescription(parameterName);
				// Unit-bearing data arrives as an SI double and is converted into the parameter's
				// own unit, so the returned Quantity holds the converted number. A boxed
				// non-double makes the cast throw, which the outer catch turns into null.
				if (paramDesc.HasUnit)
				{
					var siValue = (double)packet.Data;
					var quantityValue = new Quantity(paramDesc.Unit.ConvertFromSI(siValue), paramDesc.Unit);
					mobjToUpdate.SetQuantity(parameterName, quantityValue);
					return quantityValue;
				}
				else
				{
					var newValue = packet.Data;
					try
					{
						// HACK to fix different meanings of same value in packet from controller
						if (toolHandlingMode != ToolHandlingTypes.None
							&& packet.DataType == DataLoggingType.Integer
							&& packet.Topic == SubscriptionTopics.State
							&& packet.ParameterName != ParametersNames.ToolMountingState)
						{
							// With tool handling, an integer State value other than
							// ToolMountingState becomes a bool that is true only for 2; for
							// example, 2 gives true and 0 or 1 gives false.
							// ToolSystemManager.Process depends on receiving this bool.
							newValue = ((int)newValue == 2);
						}

						mobjToUpdate.SetValue(parameterName, newValue);
						return newValue;
					}
					catch (Exception ex)
					{
						// Write failures are logged at Error; lookup and conversion failures fall
						// to the outer catch and are logged only at Debug.
						logger.Error("Cannot set parameter value [{0}] [{1}]! {2}", packet.ParameterName, newValue, ex.Message);
						return null;
					}
				}
			}
			catch (Exception ex)
			{
				logger.DebugException("HandleSubscriptionDataUpdate: " + ex.Message + " Param:" + packet.ParameterName + " =" + packet.Data, ex);
			}
			return null;
		}



		/// <summary>
		/// Update the IMachineObjectData Container 
		/// </summary>
		/// <param name="data"></param>
		private void HandleSubscriptionDataUpdate(object data, SubscriptionTopics topic)
		{
			#region No receivers
			// With no subscribers the packet is dropped before any task starts, so neither the
			// cache nor the tool entries are updated.
			if (MachineObjectChangedDataLogReceive == null)
				return;
			#endregion

			var packet = (DataLoggingPacket)data;

			// start an new task to handle 
			Task.Task.Factory.StartNew(() =>
			{
				#region Init
				logger.Debug("Start HandleSubscriptionDataUpdate [{0}] packed:{1}", topic, packet);

				if (topic == SubscriptionTopics.State)
				{
					// The whole lookup and Process run under this lock, so entry updates from
					// parallel tasks do not interleave.
					lock (_toolSystemManager)
					{
						var toolEntry = _toolSystemManager.GetEntry(packet.ObjectId);
						if (toolEntry != null)
						{
							logger.Debug("Got ToolEntry " + toolEntry + " type:" + SubscriptionTopics.State);
							var eventArgs = _toolSystemManager.Process(toolEntry, packet);
							// A null result ends handling here; the packet never reaches the
							// generic path.
							if (eventArgs == null)
								return;
							logger.Debug("Notify observers of MachineObjectChangedDataLogReceive with :" +
										 toolEntry.ControllerOrSlot);
							MachineObjectChangedDataLogReceive(this, eventArgs);
							return;
						}

					}
				}

				IMachineObjectData mobjToUpdate = null;

				// The cache is read and written under its own lock, since packets run on parallel
				// tasks.
				lock (_updateableObject)
				{
					if (!_updateableObject.TryGetValue(packet.ObjectId, out mobjToUpdate))
					{
						// The fetch runs inside the lock, so other tasks wait while the first
						// packet for an id is being fetched.
						mobjToUpdate = _dataService.GetMachineObject(packet.ObjectId, ParameterFragment.CheckState) as IMachineObjectData;
						_updateableObject.Add(packet.ObjectId, mobjToUpdate);
					}
				}

				if (mobjToUpdate == null)
				{
					logger.Error("Unknown MachineObject: Id={0} Param={1} Data={2}", packet.ObjectId, packet.ParameterName, packet.Data);
					return;
				}

				if (logger.IsTraceEnabled)
					logger.Trace("Got MachineObject: Id={0} Param={1} Data={2} MachineObject={3}", packet.ObjectId, packet.ParameterName, packet.Data, mobjToUpdate);
				#endregion


				var value = UpdateAndGetValue(mobjToUpdate, packet, ToolHandlingTypes.None);
				if (value == null)
				{
					logger.Warn("No valid DataPacket value found!");
					return;
				}

				var dataLogEventArgs
					= new DataLogMachineObjectEventArgs(mobjToUpdate.GetReference(), topic, packet.ParameterName)
					{
						ParameterValue = value
					};
				MachineObjectChangedDataLogReceive(this, dataLogEventArgs);
			});
		}


		#endregion

		#endregion

		#region Unsubscribing methods

		/// <summary>
		/// The first caught communication, IO or timeout failure stops the loop and leaves later
		/// ids registered, but the array is still cleared.
		/// </summary>
		public void Unsubscribe()
		{
			if (_subscriptionIds == null)
				return;
			Exception exception = null;
			foreach (int? subscriptionId in _subscriptionIds)
			{
				if (subscriptionId >= 0)
				{
					try
					{
						_statusService.RemoveDataLoggingSubscription((int)subscriptionId);
					} // ReSharper disable EmptyGeneralCatchClause
					catch (CommunicationException ex) { exception = ex; }
					catch (IOException ex) { exception = ex; }
					catch (TimeoutException ex) { exception = ex; }
					// ReSharper restore EmptyGeneralCatchClause
					if (exception != null)
					{
						// Either RocketLogger is out of tune or process id has been recycled and
						// someone else is listening in with that given subscription.
						logger.ErrorException("Unable to remove subscriptions.", exception);
						break;
					}
				}
			}
			_subscriptionIds = null;
		}
		#endregion

		#endregion

		#endregion

	}
}
