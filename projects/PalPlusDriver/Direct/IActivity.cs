
/*
 * An activity exposes its definition, its result, and equality with another activity.
 */
namespace Telbezo.Palplus.Integration.Driver.Direct
{
    public interface IActivity : IDriverObject
    {
        IActivityResult Result { get; }
        bool Equals(IActivity other);
        IActivityDefinition Definition { get; }
    }
}
