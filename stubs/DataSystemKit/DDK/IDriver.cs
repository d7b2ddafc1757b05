// Stand-in for the data system's driver kit: the interface an instrument driver implements.
namespace Dionex.Chromeleon.DDK
{
    /// <summary>
    /// An instrument driver as the data system loads it: the configuration is assigned, then
    /// <see cref="Init"/>, <see cref="Connect"/>, <see cref="Disconnect"/> and <see cref="Exit"/>.
    /// </summary>
    public interface IDriver
    {
        /// <summary>Creates the driver's devices through the kit handed in.</summary>
        void Init(IDDK cmDDK);

        /// <summary>Releases everything <see cref="Init"/> created.</summary>
        void Exit();

        /// <summary>Connects the driver to its hardware.</summary>
        void Connect();

        /// <summary>Disconnects the driver from its hardware.</summary>
        void Disconnect();

        /// <summary>The driver's configuration as the data system stores it (XML).</summary>
        string Configuration { get; set; }
    }
}
