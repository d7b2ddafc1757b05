/*
 * Capability definition that answers inheritance and implementation questions using the inherited
 * capability list kept by its container base. A capability implements a name when it has that name
 * itself or lists it among its inherited capabilities. Parameters that any inherited capability
 * also declares count as inherited.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Objects.Definitions;
using System.Linq;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
	internal class DriverCapabilityDefinition : DriverParameterDefinitionContainer, Telbezo.Palplus.Integration.Driver.Objects.Definitions.IDriverCapabilityDefinition
	{
		internal DriverCapabilityDefinition(string name, VisibilityLevels visability)
			: base(name, visability)
		{
		}
        
		public IEnumerable<IParameterDefinition> GetNoneInheritedParameters()
		{
            // Filters this container's own definitions, keeping only those whose name no inherited
            // capability also has.
            return this.Where(param => !this.IsInheritedParameter(param.Name));
		}

		public bool IsInheritedParameter(string parameterName)
		{
			// Reads the raw inheritedCapabilities list, so it must be set; Any on a null list
			// throws ArgumentNullException.
			return this.inheritedCapabilities.Any(
                inheritedCapability => inheritedCapability.HasParameter(parameterName));
		}

		public bool InheritsFrom(string capabilityName)
		{
			if (capabilityName == null)
			{
				throw new ArgumentNullException("capabilityName");
			}
			// InheritedCapabilities yields nothing for a null list, so the result is false then;
			// only names in this capability's own list are matched.
			return this.InheritedCapabilities.Contains(capabilityName);
		}

		public bool InheritsFrom(DriverCapabilityDefinition capabilityDescription)
		{
			if (capabilityDescription == null)
			{
				throw new ArgumentNullException("capabilityDescription");
			}
			return this.InheritsFrom(capabilityDescription.Name);
		}

		public bool Implements(string capabilityName)
		{
			if (capabilityName == null)
			{
				throw new ArgumentNullException("capabilityName");
			}
			// A capability "Injector" whose list holds "Tool" implements both "Injector" and
			// "Tool".
			return this.Name == capabilityName || this.InheritsFrom(capabilityName);
		}

		public bool Implements(DriverCapabilityDefinition capabilityDescription)
		{
			if (capabilityDescription == null)
			{
				throw new ArgumentNullException("capabilityDescription");
			}
			return this.Name == capabilityDescription.Name || this.InheritsFrom(capabilityDescription);
		}

		public bool ImplementedBy(IParameterDefinitionContainer machineObjectDescription)
		{
			if (machineObjectDescription == null)
			{
				throw new ArgumentNullException("machineObjectDescription");
			}
			// Asks the given container whether its inherited capability list contains this
			// capability's name.
			return machineObjectDescription.HasCapability(base.Name);
		}
	}
}
