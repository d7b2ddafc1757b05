/*
 * Bundles the access points for resources, configuration, the machine layer, cleanup control and
 * fake-injection control behind one object.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    public interface ISchedulerController
    {
        IResourceAccess ResourceAccess { get; }
        IConfigurationAccess Configuration { get; }
        IMachineLayerAccess MachineAccess { get; }
        ICleanupControl Cleanup { get; }
        IFakeInjectionControl FakeInjection { get; }
    }
}
