/*
 * A validation message tied to one activity and one of its parameters.
 */
namespace Telbezo.Palplus.Integration.Driver.Direct
{
    public interface IActivityValidationMessage : IValidationMessage
    {
        string ParameterName { get; }
        IActivity Activity { get; }
    }
}
