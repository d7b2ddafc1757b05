/*
 * Declares publishing events keyed by an eEventType and a name, and subscribing or unsubscribing
 * handlers for such keys.
 */
using Brimerel.TriPlusII.Definitions;

namespace Brimerel.TriPlusII.Interfaces
{
    public interface IEventManager
    {
        void PublishEvent(object sender, eEventType type, string name, object data);

        void Subscribe(eEventType type, string name, DataEventHandler eh);

        void Unsubscribe(eEventType type, string name, DataEventHandler eh);
    }
}
