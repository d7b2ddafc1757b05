// Stand-in for the data system's driver kit: the kit a driver receives in IDriver.Init.
namespace Dionex.Chromeleon.DDK
{
    /// <summary>The data system as a driver sees it: it creates devices and data types and takes audit entries.</summary>
    public interface IDDK
    {
        /// <summary>Creates a device (a named group of properties and commands) of this driver.</summary>
        IDevice CreateDevice(string name, string description);

        /// <summary>A string type of at most <paramref name="maxLength"/> characters.</summary>
        ITypeString CreateString(int maxLength);

        /// <summary>An integer type from <paramref name="minimum"/> to <paramref name="maximum"/>.</summary>
        ITypeInt CreateInt(int minimum, int maximum);

        /// <summary>A floating point type from <paramref name="minimum"/> to <paramref name="maximum"/>, shown with <paramref name="digits"/> decimals.</summary>
        ITypeDouble CreateDouble(double minimum, double maximum, int digits);

        /// <summary>Writes an entry to the audit trail.</summary>
        void AuditMessage(AuditLevel level, string text);

        /// <summary>The driver asks the data system to disconnect it (e.g. the hardware was lost).</summary>
        void Disconnect();

        /// <summary>The instrument categories of the driver's timebase as bits of <see cref="InstrumentID"/>; null when none is known.</summary>
        long? InstrumentMap { get; }

        /// <summary>The name of the instrument of the given category in the driver's timebase.</summary>
        string GetInstrumentName(InstrumentID instrumentID);
    }
}
