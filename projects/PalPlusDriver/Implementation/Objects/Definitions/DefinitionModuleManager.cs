/*
 * Supplies module definitions to the shared capability-and-filter base by reading machine object
 * descriptions from the machine data service. Each override casts the generic container or
 * parameter back to the machine object description type and reads its visibility, namespace,
 * capabilities or parameters. The capability manager and the visibility flag go straight to the
 * base constructor.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
	internal class DefinitionModuleManager : DefinitionManagerCapabilityAndFilterBase<DriverModuleDefinition>
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(DefinitionModuleManager).FullName);

		internal DefinitionModuleManager(IMachineDataService machineDataService, DefinitionCapabilityManager capabilityManager, bool applyVisabilityFilter)
            : base(machineDataService, capabilityManager, applyVisabilityFilter)
		{
		}

		/// <summary>
		/// An iterator, so the service is queried only when enumeration starts, not when this
		/// method is called.
		/// </summary>
		protected override IEnumerable<IParameterDescriptionContainer> ProvideDescriptionContainers()
		{
			foreach (IMachineObjectDescriptionData moduleDescription in machineDataService.GetMachineObjectDescriptions())
			{
				// GetContainerNamespace never returns null, so Trim cannot fail here; a
				// description without a namespace is still yielded, only a warning is logged.
				if (string.IsNullOrEmpty(GetContainerNamespace(moduleDescription).Trim().ToLower()))
				{
					logger.Warn("Module {0} has no Namespace", moduleDescription.Name);
				}
				yield return moduleDescription;
			}
		}

		protected override VisibilityLevels GetContainerVisability(IParameterDescriptionContainer container)
		{
			return ((IMachineObjectDescriptionData)container).Visibility;
		}

		protected override string GetContainerNamespace(IParameterDescriptionContainer container)
		{
			// Casts to the concrete MachineObjectDescriptionData, not the interface, so any other
			// container type throws InvalidCastException; a null namespace becomes empty.
			return ((MachineObjectDescriptionData)container).Namespace ?? string.Empty;
		}

		protected override IEnumerable<string> ProvideCapabilities(IParameterDescriptionContainer container)
		{
			return ((IMachineObjectDescriptionData)container).Capabilities;
		}

		protected override IEnumerable<IParameterDescription> ProvideParameters(IParameterDescriptionContainer container)
		{
			return container.ParameterDescriptions;
		}

		protected override VisibilityLevels GetParameterVisability(IParameterDescription parameter)
		{
			return parameter.Visibility;
		}

	}
}
