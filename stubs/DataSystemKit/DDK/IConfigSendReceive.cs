// Stand-in for the data system's driver kit: the channel from a configuration dialog to its driver.
namespace Dionex.Chromeleon.DDK
{
    /// <summary>
    /// Passes a request of the configuration plug-in to the driver's
    /// <see cref="IDriverSendReceive.OnSendReceive"/> and returns its answer.
    /// </summary>
    public interface IConfigSendReceive
    {
        void SendReceiveEx(string inputString, ref string outputString);
    }
}
