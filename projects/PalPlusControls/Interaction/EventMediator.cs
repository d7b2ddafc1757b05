using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Controls.Interaction
{
    /// <summary>
    /// Passes named notifications from one view model to all view models that registered for the
    /// name, without them knowing each other (e.g. "MachineObjectChanged" from the robot view
    /// model to every tool view model).
    /// </summary>
    public static class EventMediator
    {
        private static readonly object syncRoot = new object();
        private static readonly Dictionary<string, List<Action<object>>> subscribers = new Dictionary<string, List<Action<object>>>();

        /// <summary>
        /// Calls the callback with the argument of every later notification of the name.
        /// </summary>
        public static void Register(string message, Action<object> callback)
        {
            lock (syncRoot)
            {
                List<Action<object>> callbacks;
                if (!subscribers.TryGetValue(message, out callbacks))
                {
                    callbacks = new List<Action<object>>();
                    subscribers.Add(message, callbacks);
                }
                callbacks.Add(callback);
            }
        }

        /// <summary>
        /// Removes a callback that was registered for the name.
        /// </summary>
        public static void Unregister(string message, Action<object> callback)
        {
            lock (syncRoot)
            {
                List<Action<object>> callbacks;
                if (subscribers.TryGetValue(message, out callbacks))
                {
                    callbacks.Remove(callback);
                    if (callbacks.Count == 0)
                    {
                        subscribers.Remove(message);
                    }
                }
            }
        }

        /// <summary>
        /// Calls every callback registered for the name with the argument, on the calling thread.
        /// </summary>
        public static void NotifySubscribers(string message, object args)
        {
            Action<object>[] callbacks;
            lock (syncRoot)
            {
                List<Action<object>> registered;
                if (!subscribers.TryGetValue(message, out registered))
                {
                    return;
                }
                callbacks = registered.ToArray();
            }
            foreach (var callback in callbacks)
            {
                callback(args);
            }
        }
    }
}
