/*
 * An activity definition is a parameter definition container that also records whether the
 * activity may run on a no-head context, a flag set only inside the assembly.
 */
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
	internal class DriverActivityDefinition : DriverParameterDefinitionContainer, IActivityDefinition
	{
		public DriverActivityDefinition()
		{

		}

		internal DriverActivityDefinition(string name, VisibilityLevels visability) 
			: base(name, visability)
		{

		}

		public bool CanRunOnNoHeadContext
		{
			get;
			internal set;
		}
	}
}
