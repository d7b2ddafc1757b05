// Stand-in for the data system's driver kit: the instrument categories of a timebase.
namespace Dionex.Chromeleon.DDK
{
    /// <summary>
    /// The instrument categories of a timebase. Each is one bit of <see cref="IDDK.InstrumentMap"/>.
    /// </summary>
    public enum InstrumentID
    {
        IC_TRANSCRIPTOR = 1,
        IC_LC = 2,
        IC_GC = 4,
        IC_AUTOSAMPLER = 8,
        IC_CAMTEST = 16,
        IC_SOLUTIONSPROXY = 32,
        IC_SERIAL = 64,
        IC_TERMINAL = 128,
        IC_SCANNER = 256,
        IC_VIRTUAL = 512,
        IC_DETECTOR = 1024,
        IC_PUMPLC = 2048,
        IC_IC = 4096,
        IC_TESTPANEL = 8192,
        IC_LCCONTROLLER = 16384,
        IC_CAPTUREDETECTOR = 32768
    }
}
