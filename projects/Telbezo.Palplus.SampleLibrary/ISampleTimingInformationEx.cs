/*
 * Extends sample timing with the source of the timing data and a hash of the timing parameters.
 */
using System.Collections.Generic;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.SampleLibrary
{
    public interface ISampleTimingInformationEx : ISampleTimingInformation
    {
        TimingInfoSource Source { get; set; }
        string SampleTimingParamsHash { get; set; }
        /// <summary>
        /// Redeclares ActionBlocks with the extended element type and hides the base property.
        /// Callers get the base list or this one depending on the static type they hold.
        /// </summary>
        IList<IActionBlockTimingInformationEx> ActionBlocks { get; }
    }
}
