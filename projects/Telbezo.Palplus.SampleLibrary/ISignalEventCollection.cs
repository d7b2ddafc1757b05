/*
 * Access to stored signal events: fetch the events between two times, remove one, clear them all,
 * or test for a match.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System.Collections.Generic;

    using Telbezo.Palplus.SampleLibrary.Implementation;

    public interface ISignalEventCollection
    {
	    IEnumerable<SignalEvent> GetEvents(System.DateTime from, System.DateTime to);

        void RemoveEvent(SignalEvent signalEvent);

        void Clear();

        /// <summary>
        /// Takes a predicate delegate, so a caller can match on any property of SignalEvent.
        /// </summary>
        bool Contains(System.Func<SignalEvent, bool> predicate);
    }
}
