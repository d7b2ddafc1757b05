/*
 * Looks up the resources a scheduler can reach. Data systems are added and fetched by client id,
 * and chromatographs are fetched by name. The remaining members list the available resources and
 * the overlapping targets.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.Collections.Generic;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.SampleLibrary.Resources;

    public interface IResourceAccess
    {
        /// <summary>
        /// AddDataSystem and GetDataSystem both use the client id string as their key.
        /// </summary>
        DataSystem AddDataSystem(string clientId);

        DataSystem GetDataSystem(string clientId);

        IEnumerable<Resource> GetAvailableResources();

        /// <summary>
        /// Marked obsolete, so each call still compiles but raises a warning that points to
        /// GetOverlappingTargets.
        /// </summary>
        [Obsolete("See GetOverlappingTargets()")]
        IEnumerable<Resource> GetAvailableIncubators();

        IChromatograph GetChromatograph(string name);

        IEnumerable<Resource> GetOverlappingTargets();
    }
}
