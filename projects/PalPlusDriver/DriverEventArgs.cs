using System;

using Telbezo.Palplus.Integration.Driver.Direct;

namespace Telbezo.Palplus.Integration.Driver
{
    /// <summary>
    /// Carries the new state of the driver.
    /// </summary>
    public class DriverStatusEventArgs : EventArgs
    {
        internal DriverStatusEventArgs(PalPlusDriverState status)
        {
            Status = status;
        }

        /// <summary>
        /// The driver state.
        /// </summary>
        public PalPlusDriverState Status { get; private set; }
    }

    /// <summary>
    /// Carries a status message.
    /// </summary>
    public class StatusMessageEventArgs : EventArgs
    {
        internal StatusMessageEventArgs(string message)
        {
            Message = message;
        }

        /// <summary>
        /// The status message.
        /// </summary>
        public string Message { get; private set; }
    }

    /// <summary>
    /// Carries a received notification.
    /// </summary>
    public class NotificationEventArgs : EventArgs
    {
        internal NotificationEventArgs(Uri origin, PalPlusNotificationEvent eventType, object value, DateTime timestamp)
        {
            Origin = origin;
            Event = eventType;
            Value = value;
            Timestamp = timestamp;
        }

        /// <summary>
        /// The time of the notification.
        /// </summary>
        public DateTime Timestamp { get; private set; }

        /// <summary>
        /// The origin of the notification.
        /// </summary>
        public Uri Origin { get; private set; }

        /// <summary>
        /// The notification event type.
        /// </summary>
        public PalPlusNotificationEvent Event { get; private set; }

        /// <summary>
        /// The notification value.
        /// </summary>
        public object Value { get; private set; }
    }

    /// <summary>
    /// Connection event information.
    /// </summary>
    internal class DriverConnectionEventArgs : EventArgs
    {
        public DriverConnectionEventArgs()
        {
            // PreConnectRun starts as false; handlers set it through the internal setter.
            PreConnectRun = false;
        }

        internal bool PreConnectRun { get; set; }
    }

    /// <summary>
    /// Carries a direct execution session.
    /// </summary>
    public class DirectSessionEventArgs : EventArgs
    {
        internal DirectSessionEventArgs(IDirectExecutionSession session)
        {
            Session = session;
        }

        /// <summary>
        /// The direct execution session.
        /// </summary>
        public IDirectExecutionSession Session { get; private set; }
    }
}
