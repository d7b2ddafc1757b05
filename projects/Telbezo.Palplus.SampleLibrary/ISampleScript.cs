namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.Collections.Generic;
    using Telbezo.Palplus.SampleLibrary.TimingInformation;

    /// <summary>
    /// Script of a sample, with method identity, parameters and timing calculation.
    /// </summary>
    public interface ISampleScript : IPalScript, IValidatable, IDisposable
    {
        /// <summary>
        /// Name of the method this script belongs to.
        /// </summary>
        string MethodName { get; }

        /// <summary>
        /// Hash identifying the method.
        /// </summary>
        string MethodHash { get; }

        /// <summary>
        /// Parameters coming from the method.
        /// </summary>
        IEnumerable<IScriptParameter> MethodParameters { get; }

        /// <summary>
        /// Parameters coming from the sample list.
        /// </summary>
        IEnumerable<IScriptParameter> SampleListParameters { get; }

        /// <summary>
        /// Returns false when no timing information could be calculated; the out value is set
        /// either way.
        /// </summary>
        bool CalculateTimingInformation(ISampleContext context, out ISampleTimingInformationEx timingInformation);

        /// <summary>
        /// Provides dynamic information about whether or not the script has at least one wait-overlapped instruction.
        /// </summary>
        bool HasOverlappingWaits { get; set; }
    }
}
