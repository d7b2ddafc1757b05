using System;
using Brimerel.TriPlusII.Definitions;
using Brimerel.TriPlusII.Interfaces;

namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// EventUtility class provide the access to Event database. It is responsable 
    /// for publishing the events and subscription or unsubscription.
    /// Examples:
    /// 1. Publish an event to Event database.
    /// EventUtility.PublishEvent(sender, eEventType.Information, "Mass Spectrometer Ready", data);
    /// 2. Subscribe an event from Event database.
    /// EventUtility.SubscribeEvent(eEventType.Information, "Device Status Update", DeviceStatusUpdatedEventHandle);
    /// 3. empty string is allowed as event key, can be used to receive all events.
    /// </summary>
	public class EventUtility
	{
        /// <summary>
        /// Instance returns EventManager singleton.
        /// The EventUtility class use this singleton to call the event manager APIs
        /// </summary>
        private static IEventManager Instance = Singleton<EventManager>.Instance;


        /// <summary>
        /// Publish an event by calling event manager APIs
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="type">Event Type</param>
        /// <param name="name">Event Name, each event has name and can be used as key</param>
        /// <param name="data">Event Data</param>
        public static void PublishEvent(object sender, eEventType type, string name, object data)
        {
            // Instance is set once when the class is first used and never reassigned here; if the
            // singleton is null then, every call in this class does nothing and the event is
            // silently dropped rather than throwing.
            if (Instance != null)
            {
                Instance.PublishEvent(sender, type, name, data);
            }
        }

        /// <summary>
        /// Subscribe an event with handler
        /// </summary>
        /// <param name="type">Event Type</param>
        /// <param name="name">Event Name</param>
        /// <param name="eh">EventHandler delegate, which will be registered</param>
        public static void SubscribeEvent(eEventType type, string name, DataEventHandler eh)
        {
            // To remove this handler later, call UnsubscribeEvent with the same type, name and
            // delegate; with a null Instance nothing is registered, so the handler never runs.
            if (Instance != null)
            {
                Instance.Subscribe(type, name, eh);
            }
        }

        /// <summary>
        /// Unsubscribe an event with handler
        /// </summary>
        /// <param name="type">Event Type</param>
        /// <param name="name">Event Name</param>
        /// <param name="eh">EventHandler delegate, which will be unregistered</param>
        public static void UnsubscribeEvent(eEventType type, string name, DataEventHandler eh)
        {
            // Does nothing when Instance is null, matching the other two methods.
            if (Instance != null)
            {
                Instance.Unsubscribe(type, name, eh);
            }
        }
    }
}
