using System;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    /// <summary>
    /// Flags: Overlappable = 8, HasToWaitForChromatographBeforeStart = 4,
    /// HasToWaitForCdsBeforeStart = 2, CollectReturnValueAndProcessRobotResource = 1; for example,
    /// 12 means overlappable and must wait for the chromatograph.
    /// </summary>
    [Flags]
    public enum JobProcessingInstruction
    {
        None = 0,
        Overlappable = 1 << 3,
        HasToWaitForChromatographBeforeStart = 1 << 2,
        HasToWaitForCdsBeforeStart = 1 << 1,

        /// <summary>
        /// Set by the local terminal (013 SampleCreator) on the jobs it creates itself: their
        /// return value is collected and the robot resource is handled by the terminal. No
        /// scheduling behaviour of the sample library depends on it.
        /// </summary>
        CollectReturnValueAndProcessRobotResource = 1 << 0,

        // Other names that callers use for the flags above.
        WaitForChromatograph = HasToWaitForChromatographBeforeStart,
        WaitForCds = HasToWaitForCdsBeforeStart,
        NoOverlap = Overlappable
    }
}
