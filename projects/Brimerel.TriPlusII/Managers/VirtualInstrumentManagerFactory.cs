/*
 * Builds a VirtualInstrumentManager with direct access over TCP to localhost and a default
 * AppEnvironment, and initializes it before returning it.
 */
using Brimerel.TriPlusII.DataObjects;



namespace Brimerel.TriPlusII.Managers
{
    public class VirtualInstrumentManagerFactory
    {
        public VirtualInstrumentManagerFactory()
        {
        }

        /// <summary>
        /// The fields are set before Initialize because it reads them: with VirInstService null and
        /// IsUseNetService false it takes the net.tcp path.
        /// </summary>
        public VirtualInstrumentManager Create()
        {
            VirtualInstrumentManager manager = new VirtualInstrumentManager();
            manager.AppEnvironment = new AppEnvironment();

            manager.IsDirectAccessServer = true;
            manager.IsUseNetService = false;
            manager.VirInstService = null;
            manager.ServerName = "localhost";
            manager.Initialize();
            return manager;
        }
    }
}
