using System.Runtime.CompilerServices;

// The integration driver creates the ProtocolFeaturesManager.
[assembly: InternalsVisibleTo("PalPlusDriver")]
// The scheduler's remote services override the protected internal members of RemoteServiceBase.
[assembly: InternalsVisibleTo("Telbezo.Palplus.Scheduler")]
