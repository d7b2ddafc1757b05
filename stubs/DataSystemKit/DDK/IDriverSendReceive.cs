// Stand-in for the data system's driver kit: the request channel from the configuration plug-in to the driver.
namespace Dionex.Chromeleon.DDK
{
    /// <summary>
    /// A driver that answers requests which its configuration plug-in sends through
    /// <see cref="IConfigSendReceive.SendReceiveEx"/>.
    /// </summary>
    public interface IDriverSendReceive
    {
        void OnSendReceive(IDDK cmDDK, string inputString, out string outputString);
    }
}
