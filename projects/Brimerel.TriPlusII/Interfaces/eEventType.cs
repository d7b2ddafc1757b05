/*
 * Kinds of event: data created, changed, deleted, dirty, or custom.
 */
namespace Brimerel.TriPlusII.Interfaces
{
    public enum eEventType
    {
        DataCreated,
        DataChanged,
        DataDeleted,
        DataDirty,
        Custom
    }
}
