/*
 * Turns the machine data service's activity descriptions into driver activity definitions through
 * the overrides of the capability-and-filter base class. ProvideDescriptionContainers lazily
 * yields every activity description except those carrying the "IInternal" or "IUtilityActivity"
 * capability. The other overrides each cast the generic container or parameter to its activity
 * description type and read one property from it. CreateDefinition keeps the base definition and
 * adds one flag on top.
 */
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    internal class DefinitionActivityManager : DefinitionManagerCapabilityAndFilterBase<DriverActivityDefinition>
    {
        static readonly Logger logger = LogManager.GetLogger(typeof(DefinitionActivityManager).FullName);

        /// <summary>
        /// applyVisabilityFilter is passed through unchanged, so the caller decides whether the
        /// base class filters by visibility.
        /// </summary>
        internal DefinitionActivityManager(IMachineDataService machineDataService, DefinitionCapabilityManager capabilityManager, bool applyVisabilityFilter)
            : base(machineDataService, capabilityManager, applyVisabilityFilter)
        {
        }

        protected override IEnumerable<string> ProvideCapabilities(IParameterDescriptionContainer container)
        {
            return ((IActivityDescriptionData)container).Capabilities;
        }

        protected override IEnumerable<IParameterDescriptionContainer> ProvideDescriptionContainers()
        {
            foreach (var item in machineDataService.GetActivityDescriptions(true))
            {
                // Internal and utility activities are skipped while the sequence is being
                // enumerated, so they never reach the base class as containers.
                if (item.HasCapability("IInternal"))
                    continue;
                if (item.HasCapability("IUtilityActivity"))
                    continue;
                yield return item;
            }
           
        }

        protected override DriverActivityDefinition CreateDefinition(IParameterDescriptionContainer descriptionContainer)
        {
            IActivityDescriptionData activity = (IActivityDescriptionData)descriptionContainer;
            // The base builds the definition first, so this override only adds to it and does not
            // replace what the base set.
            DriverActivityDefinition result = base.CreateDefinition(descriptionContainer);
            // The definition is flagged as able to run without an execution context only when the
            // activity declares that characteristic.
            result.CanRunOnNoHeadContext = activity.HasCharacteristic(ActivityCharacteristics.ActivityCanRunWithoutExecutionContext);
            return result;
        }

        protected override VisibilityLevels GetContainerVisability(IParameterDescriptionContainer container)
        {
            return ((IActivityDescriptionData)container).Visibility;
        }

        protected override string GetContainerNamespace(IParameterDescriptionContainer container)
        {
            // This cast targets the concrete ActivityDescriptionData rather than the interface, so
            // any other implementation throws InvalidCastException here. A null namespace is
            // returned as an empty string.
            return ((ActivityDescriptionData)container).Namespace ?? string.Empty;
        }

        protected override IEnumerable<IParameterDescription> ProvideParameters(IParameterDescriptionContainer container)
        {
            return ((IActivityDescriptionData)container).ParameterDescriptions;
        }

        protected override VisibilityLevels GetParameterVisability(IParameterDescription parameter)
        {
            return ((IParameterDescription)parameter).Visibility;
        }
    }
}
