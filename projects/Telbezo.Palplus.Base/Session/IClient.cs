#pragma warning disable 1591

using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base.Session;

namespace Telbezo.Palplus.Base.Session
{
    /// <summary>
    /// interface to information about a client session
    /// </summary>
    public interface IClient
    {
        /// <summary>
        /// Id of client
        /// </summary>
        Guid ClientId { get; }
        /// <summary>
        /// Is it in process or a remote process
        /// </summary>
        ClientLocation Location { get; }
        /// <summary>
        /// Role of the client UserInterface or Robot 
        /// </summary>
        string Role { get; }
        /// <summary>
        /// Description text of the session
        /// </summary>
        string Description { get; }
        /// <summary>
        /// register a resource that catches some client side activity (i.e. tasks or requests that still need to run until the client returns a final answer) 
        /// using IDisposable pattern (Dispose() release the resource).
        /// Resources are always IDisposable
        /// </summary>        
        void Register(object value);
        /// <summary>
        /// Unregister a resurce. The client session will nolt terminate until all resources are released or disposed
        /// </summary>
        void Unregister(object value);
        /// <summary>
        /// list of running IDisposables that were registered via Register(object)
        /// </summary>
        IEnumerable<object> Resources { get; }
        /// <summary>
        /// Register any data logging event you are interested in 
        /// </summary>
        void RegisterEventTypes(IEnumerable<string> eventTypes);
        /// <summary>
        /// All registered event types
        /// </summary>
        IEnumerable<string> SupportedEventTypes { get; }
        /// <summary>
        /// Age of the client
        /// </summary>
        TimeSpan Age { get; }
        /// <summary>
        /// Age since the client session is closed/invalid
        /// </summary>
        TimeSpan TimedOutSince { get; }

    }
}
