/*
 * Reuses the activity manager to build definitions from activities' output (result) parameters
 * instead of their input parameters. The visibility filter is always off, and only activities with
 * at least one output parameter are listed. Unlike the parent, no capability-based exclusion is
 * applied.
 */
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System.Linq;
using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    internal class DefinitionActivityResultsManager : DefinitionActivityManager
    {
        /// <summary>
        /// Visibility filtering is fixed to false, so result definitions are never hidden by
        /// visibility level.
        /// </summary>
        internal DefinitionActivityResultsManager(IMachineDataService machineDataService, DefinitionCapabilityManager capabilityManager)
            : base(machineDataService, capabilityManager,false)
        {
        }

        protected override IEnumerable<IParameterDescriptionContainer> ProvideDescriptionContainers()
        {
            foreach (var item in machineDataService.GetActivityDescriptions(true))
            {
                // An activity without output parameters yields no container, so it gets no result
                // definition at all.
                if (item.OutputParameterDescriptions.Any())
                    yield return item;
            }
        }
        protected override IEnumerable<IParameterDescription> ProvideParameters(IParameterDescriptionContainer container)
        {
            return ((IActivityDescriptionData)container).OutputParameterDescriptions;
        }
    }
}
