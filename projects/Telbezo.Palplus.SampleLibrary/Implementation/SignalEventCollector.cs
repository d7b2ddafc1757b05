namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.PalPlusApi;

    using NLog;

    /// <summary>
    /// Wraps the event EventOccured
    /// </summary>
    public class SignalEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the signal event.
        /// </summary>
        public SignalEvent SignalEvent { get; set; }
    }

    /// <summary>
    /// Provides a collection of signal-events and is responsible for mapping data-logging packets onto those events.
    /// </summary>
    public class SignalEventCollector : ISignalEventCollection, ISignalEventPublisher
    {
        /// <summary>
        /// In seconds: the notifier polls the queue for 1000 ms and Stop waits 2500 ms for it to
        /// finish.
        /// </summary>
        private const int MinTimeBetweenSignalEvents = 1;
        private static readonly Logger logger = LogManager.GetLogger(typeof(SignalEventCollector).FullName);
        private static readonly IEqualityComparer<SignalEvent> comparer = new SignalEventEqualityComparer();

        private readonly IMachineLayerAccess machineLayerAccess;
        private readonly Guid clientId;
        /// <summary>
        /// The list keeps every accepted event until it is removed or cleared, and the duplicate
        /// check searches all of it.
        /// </summary>
        private readonly IList<SignalEvent> signalEvents = new SafeList<SignalEvent>();
        
        private BlockingQueue<SignalEvent> blockingQueue;
        private Thread notifierThread;
        /// <summary>
        /// -1 means not subscribed; Start and Stop both check for values of 0 or more.
        /// </summary>
        private int subscriptionId = -1;
        /// <summary>
        /// Volatile, so the notifier thread sees the stop flag set by Stop.
        /// </summary>
        private volatile bool stopNotification;

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalEventCollector"/> class.
        /// </summary>
        /// <param name="clientId">The scheduler CDS Id.</param>
        /// <param name="machineLayerAccess">The machine layer access.</param>
        public SignalEventCollector(Guid clientId, IMachineLayerAccess machineLayerAccess)
        {
            this.clientId = clientId;
            this.machineLayerAccess = machineLayerAccess;
        }

        /// <summary>
        /// Occurs when a signal event occurred.
        /// </summary>
        public event EventHandler<SignalEventArgs> SignalEventOccured;

        /// <summary>
        /// Prepares this instance to be ready for the sample-execution.
        /// Use this method to establish the connection to the framework and register the event-handler.
        /// </summary>
        public void Start()
        {
            try
            {
                // A second Start while subscribed does nothing, so only one notifier thread runs.
                if (subscriptionId >= 0)
                {
                    logger.Info("Event-collector already started - nothing to do.");
                    return;
                }

                // Queue and thread are created before subscribing, so packets arriving right after
                // the subscription already have a queue to go into.
                this.blockingQueue = new BlockingQueue<SignalEvent>();
                this.stopNotification = false;
                this.notifierThread = new Thread(DoWork) { Name = "SignalEventNotifier" };
                this.notifierThread.Start();

                var statusSubscriptionData = new StatusSubscriptionData(
                    DataLoggerEndpoint.CreateLocal(OnDataLoggingPacketReceived),
                    SubscriptionTopics.StateChanged | SubscriptionTopics.ParameterChanged);
                this.subscriptionId = machineLayerAccess.AddDataLoggingSubscription(clientId, statusSubscriptionData);
                // A negative id is treated like a failure and logged by the catch below; the
                // notifier thread keeps running without a subscription.
                if (subscriptionId < 0)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, "Invalid subscription id {0}.", subscriptionId);
                    throw new PalOperationFailedException(message);
                }
            }
            catch (PalException exception)
            {
                // the collector won't work with out a subscription id!
                logger.WarnException("Could not start signal event collector.", exception);
            }
        }

        /// <summary>
        /// Invoke to stop the event-collector. After the collector has been stopped, all resources used for pooling and notifying the caller have been released.
        /// </summary>
        public void Stop()
        {
            // Unsubscribing first stops new packets from being put into the queue that is disposed
            // below.
            if (this.subscriptionId >= 0)
            {
                this.machineLayerAccess.RemoveDataLoggingSubscription(this.subscriptionId);
                this.subscriptionId = -1;
            }

            this.stopNotification = true;
            if (this.notifierThread != null)
            {
                // Waits at most 2500 ms; the queue is disposed even if the thread has not ended by
                // then.
                this.notifierThread.Join(MinTimeBetweenSignalEvents * 2500);
            }

            if (this.blockingQueue != null)
            {
                this.blockingQueue.Dispose();
                this.blockingQueue = null;
            }
        }

        /// <summary>
        /// Get a collection of signal-events that are present within the range of time delimited by from and to.
        /// </summary>
        /// <param name="from">Begin of time-range.</param>
        /// <param name="to">End of time-range.</param>
        /// <returns>A collection of signal-events.</returns>
        public IEnumerable<SignalEvent> GetEvents(DateTime from, DateTime to)
        {
            // The lower bound is exclusive and the upper inclusive, so consecutive ranges never
            // return an event twice.
            return this.signalEvents.Where(signalEvent => from < signalEvent.Timestamp && signalEvent.Timestamp <= to).ToArray();
        }

        /// <summary>
        /// Gets a value that indicates whether the collection contains signal-events that match the conditions defined by the delegate.
        /// </summary>
        /// <param name="predicate">A function to test each element.</param>
        /// <returns>True if signal-event were found, otherwise false.</returns>
        public bool Contains(Func<SignalEvent, bool> predicate)
        {
            return this.signalEvents.Any(predicate);
        }

        /// <summary>
        /// Removes the specified signal-event from collection.
        /// </summary>
        /// <param name="signalEvent">The signal-event that shall be removed.</param>
        public void RemoveEvent(SignalEvent signalEvent)
        {
            this.signalEvents.Remove(signalEvent);
        }

        /// <summary>
        /// Removes all signal-events from the collection.
        /// </summary>
        public void Clear()
        {
            this.signalEvents.Clear();
        }

        private void DoWork()
        {
            // The dequeue times out after a second, so the stop flag is checked at least once per
            // second.
            while (!this.stopNotification)
            {
                try
                {
                    var signalEvent = this.blockingQueue.TryDequeue(MinTimeBetweenSignalEvents * 1000);
                    if (signalEvent != null)
                    {
                        this.FireSignalEventOccured(signalEvent);
                    }
                }
                catch (PalException exception)
                {
                    // PalExceptions are logged and the loop continues; every other exception ends
                    // the notifier thread.
                    logger.InfoException("PalException in notifier thread encountered - exception is ignored.", exception);
                }
                catch (ThreadAbortException exception)
                {
                    logger.InfoException("Notifier thread is terminated by an abort request.", exception);

                    throw;
                }
                catch (Exception exception)
                {
                    logger.ErrorException("Unexpected exception in notifier thread.", exception);

                    throw;
                }
            }
        }

        private static bool TryParseSignalEvent(DataLoggingPacket packet, out SignalEvent signalEvent)
        {
            signalEvent = null;

            // Only State or SignalOn packets with boolean data are kept; a false value yields
            // no event, so only switching on is reported.
            if ((packet.ParameterName != "State" && packet.ParameterName != "SignalOn") || !(packet.Data is bool) || !(bool)packet.Data)
            {
                return false;
            }

            var objectId = packet.ObjectId;
            var timestamp = packet.TimeStamp;
            signalEvent = new SignalEvent(objectId, timestamp);
            
            return true;
        }

        private void OnDataLoggingPacketReceived(object data)
        {
            if (data == null)
            {
                return;
            }

            // The cast throws for any payload that is not a DataLoggingPacket.
            var dataLoggingPacket = (DataLoggingPacket)data;
            logger.Trace(string.Format(
                "Data logging packet received: Guid={0} | ParameterName={1} | Data={2} | Timestamp={3}", 
                dataLoggingPacket.ObjectId,
                dataLoggingPacket.ParameterName,
                dataLoggingPacket.Data,
                dataLoggingPacket.TimeStamp));

            SignalEvent signalEvent;
            if (!TryParseSignalEvent(dataLoggingPacket, out signalEvent))
            {
                return;
            }

            // Check if same signal event has been received from the past.
            if (!this.signalEvents.Contains(signalEvent, comparer))
            {
                this.signalEvents.Add(signalEvent);
                // Events are added to the list and then queued, so subscribers are notified on the
                // notifier thread, not on the receiving one.
                this.blockingQueue.Enqueue(signalEvent);
            }
            else
            {
                logger.Info("Duplicated signal-event ({0}/{1}) received - signal-event is discarded", signalEvent.ObjectId, signalEvent.Timestamp);
            }
        }

        /// <summary>
        /// Inform receivers that a signal event occured
        /// </summary>
        /// <param name="signalEvent">The signal event that occurred.</param>
        private void FireSignalEventOccured(SignalEvent signalEvent)
        {
            // A handler that throws an exception other than a PalException ends the notifier
            // thread.
            if (this.SignalEventOccured != null)
            {
                this.SignalEventOccured(this, new SignalEventArgs { SignalEvent = signalEvent });
            }
        }
    }
}
