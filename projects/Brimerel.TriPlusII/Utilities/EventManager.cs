/*
 * A publish/subscribe hub keyed by event type and name, which combines handlers into one multicast
 * delegate per key in m_EventTable. PublishEvent notifies the exact-key subscribers first, then
 * those registered for the same type with an empty name, which act as catch-alls for that type.
 * Handlers run one at a time on the publishing thread, each with its own DataEventArgs. An
 * exception from one handler is logged without stopping the rest.
 */
using System;
using System.Collections.Generic;
using Brimerel.TriPlusII.Definitions;
using Brimerel.TriPlusII.Interfaces;

namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// EventManager
    /// </summary>
    public class EventManager : IEventManager
    {
        /// <summary>
        /// Dictionary<string, Delegate>
        /// </summary>
        Dictionary<string, Delegate> m_EventTable;

        /// <summary>
        /// EventManager
        /// </summary>
        public EventManager()
        {
            m_EventTable = new Dictionary<string, Delegate>();
        }

        /// <summary>
        /// Subscribe
        /// </summary>
        /// <param name="type">type</param>
        /// <param name="name">name</param>
        /// <param name="eh">eh</param>
        public void Subscribe(eEventType type, string name, DataEventHandler eh)
        {
            string key = GetKey(type, name);
            bool exist = IsExist(key);
            if (!exist)
            {
                // The key is added with null first so the Combine below has an entry to read;
                // Delegate.Combine(null, eh) yields eh itself.
                m_EventTable.Add(key, null);
            }
            m_EventTable[key] = DataEventHandler.Combine(m_EventTable[key], eh);
        }

        /// <summary>
        /// Unsubscribe
        /// </summary>
        /// <param name="type">type</param>
        /// <param name="name">name</param>
        /// <param name="eh">eh</param>
        public void Unsubscribe(eEventType type, string name, DataEventHandler eh)
        {
            string key = GetKey(type, name);
            bool exist = IsExist(key);
            if (exist)
            {
                // Removing the last handler leaves a null value, but the key stays in the table;
                // HandleEvents skips null delegates.
                m_EventTable[key] = DataEventHandler.Remove(m_EventTable[key], eh);
            }
        }

        /// <summary>
        /// PublishEvent
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="type">type</param>
        /// <param name="name">name</param>
        public void PublishEvent(object sender, eEventType type, string name, object data)
        {
            string key = GetKey(type, name);
            bool exist = IsExist(key);
            if (exist)
            {
                HandleEvents(m_EventTable[key] as DataEventHandler, sender, type, name, data);
            }
            // Catch-all pass: subscribers with an empty name also receive every named event of
            // this type. It is skipped when name is already empty so those subscribers are not
            // called twice.
            if (name != string.Empty)
            {
                key = GetKey(type, string.Empty);
                exist = IsExist(key);
                if (exist)
                {
                    HandleEvents(m_EventTable[key] as DataEventHandler, sender, type, name, data);
                }
            }
        }

        /// <summary>
        /// HandleEvents
        /// </summary>
        /// <param name="eventHandler">eventHandler</param>
        /// <param name="sender">sender</param>
        /// <param name="type">type</param>
        /// <param name="name">name</param>
        /// <param name="data">data</param>
        void HandleEvents(DataEventHandler eventHandler, object sender, eEventType type, string name, object data)
        {
            if (eventHandler != null)
            {
                // Invoking the list one delegate at a time lets the try/catch contain each
                // failure, whereas a single multicast call would stop at the first exception.
                Delegate[] delegateList = eventHandler.GetInvocationList();
                foreach (Delegate del in delegateList)
                {
                    // A fresh DataEventArgs is built for each handler, so changes one handler
                    // makes to its args are not seen by the next.
                    DataEventArgs e = new DataEventArgs();
                    e.Name = name;
                    e.Data = data;
                    DataEventHandler handler = del as DataEventHandler;
                    try
                    {
                        handler(sender, e);
                    }
                    catch (Exception ex)
                    {
                        LogUtility.LogError(ex);
                    }
                }
            }
        }

        /// <summary>
        /// IsExist
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>returns</returns>
        bool IsExist(string key)
        {
            bool retValue = false;
            if (m_EventTable.ContainsKey(key))
                retValue = true;
            return retValue;
        }

        /// <summary>
        /// GetKey
        /// </summary>
        /// <param name="type">type</param>
        /// <param name="name">name</param>
        /// <returns>returns</returns>
        string GetKey(eEventType type, string name)
        {
            // Upper-casing both parts makes lookups case-insensitive: for an enum value named
            // Status, the names "done" and "Done" both give the key STATUSDONE. A null name throws
            // here.
            return type.ToString().ToUpper() + name.ToUpper();
        }

    }
}
