// Stand-in for the data system's driver kit: the sampler's injection symbols (IDevice.CreateInjectHandler).
namespace Dionex.Chromeleon.DDK
{
    /// <summary>
    /// The sampler's Volume and Position properties and its Inject command (parameters Position,
    /// Volume and Blank). The data system runs the command for each injection and waits for
    /// <see cref="NotifyInjectResponse"/>.
    /// </summary>
    public interface IInjectHandler
    {
        IDoubleProperty VolumeProperty { get; }

        IIntProperty PositionProperty { get; }

        ICommand InjectCommand { get; }

        /// <summary>The driver tells the data system that the sample has been injected.</summary>
        void NotifyInjectResponse();

        /// <summary>Replaces the data types of volume and position (properties and Inject parameters).</summary>
        void UpdateDataTypes(ITypeDouble volumeType, ITypeInt positionType);
    }
}
