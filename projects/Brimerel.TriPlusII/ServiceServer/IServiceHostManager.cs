/*
 * Declares starting and stopping hosted services, switches for net and TCP use, the app
 * environment, and access to the virtual instrument.
 */
using Brimerel.TriPlusII.DataObjects;
using Brimerel.TriPlusII.Services;

namespace Brimerel.TriPlusII.ServiceServer
{
    public interface IServiceHostManager
    {
        bool StartServices();

        void StopServices();
		
        void SetIsUseNetService(bool value);

        void SetIsUseTcpService(bool value);

        void SetAppEnvironment(AppEnvironment value);

        ITriPlusIIVirtualInstrument GetTriPlusIIVirtualInstrument();

    }
}
