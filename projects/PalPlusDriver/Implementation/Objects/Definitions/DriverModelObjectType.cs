/*
 * Tells apart the three kinds of driver model object: activity, module and capability.
 */
namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    public enum DriverModelObjectType
    {
        Activity,
        Module,
        Capability
    }
}
