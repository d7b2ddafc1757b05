/*
 * Lets a collection announce additions, removals and clearing to subscribers through its own
 * handler delegate.
 */
namespace Telbezo.Palplus.Scheduler.Execution
{
    public enum CollectionChangedAction {  Add, Remove, Clear }

    public delegate void CollectionChangedEventHandler(object sender, CollectionChangedEventArgs eventArgs);
    public interface ICollectionChanged
    {
        event CollectionChangedEventHandler CollectionChanged;
    }
}
