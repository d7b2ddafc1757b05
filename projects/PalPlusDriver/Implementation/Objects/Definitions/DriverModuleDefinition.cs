/*
 * A module definition is a parameter definition container that adds nothing beyond its two
 * constructors.
 */
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
	internal class DriverModuleDefinition : DriverParameterDefinitionContainer
	{
		public DriverModuleDefinition()
		{

		}

		internal DriverModuleDefinition(string name, VisibilityLevels visability)
			: base(name, visability)
		{

		}
	}
}
