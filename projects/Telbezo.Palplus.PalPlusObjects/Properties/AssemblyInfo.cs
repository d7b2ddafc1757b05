using System.Runtime.CompilerServices;

// The connect dialog reads and writes the connection settings (Properties.Settings), and the
// integration driver uses the robot helpers' internal members (Specialized.PalSystem).
[assembly: InternalsVisibleTo("Telbezo.Palplus.Integration.Apps.ConnectControl")]
[assembly: InternalsVisibleTo("PalPlusDriver")]
