// Stand-in for the data system's driver kit: what the data system hands a configuration dialog, with the channel to the driver.
using System.Windows.Forms;

namespace Dionex.Chromeleon.DDK.Implementation
{
    /// <summary>
    /// The data system's side of a configuration dialog: the owner window, and requests of the
    /// configuration plug-in passed to the loaded driver's <see cref="IDriverSendReceive.OnSendReceive"/>.
    /// </summary>
    public class ConfigDriverExchange : IConfigDriverExchange, IConfigSendReceive
    {
        private readonly IDriverSendReceive m_Driver;
        private readonly DriverKit m_Kit;

        /// <param name="kit">The driver's kit; it is handed to the driver with each request and logs request and answer.</param>
        public ConfigDriverExchange(IWin32Window parentWindow, IDriverSendReceive driver, DriverKit kit)
        {
            ParentWindow = parentWindow;
            m_Driver = driver;
            m_Kit = kit;
        }

        public IWin32Window ParentWindow { get; }

        public void SendReceiveEx(string inputString, ref string outputString)
        {
            m_Kit.WriteLog("[send-receive] -> " + inputString);
            m_Driver.OnSendReceive(m_Kit, inputString, out outputString);
            m_Kit.WriteLog("[send-receive] <- " + outputString);
        }
    }
}
