using System;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    /// <summary>
    /// Flags: Overlappable = 8, HasToWaitForChromatographBeforeStart = 4,
    /// HasToWaitForCdsBeforeStart = 2; for example, 12 means overlappable and must wait for the
    /// chromatograph.
    /// </summary>
    [Flags]
    public enum JobProcessingInstruction
    {
        None = 0,
        Overlappable = 1 << 3,
        HasToWaitForChromatographBeforeStart = 1 << 2,
        HasToWaitForCdsBeforeStart = 1 << 1
    }
}
