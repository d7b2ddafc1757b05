using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// The description of a capability (e.g. "ITool"): the capabilities it inherits and the parameters it brings.
	/// </summary>
	public interface ICapabilityDescriptionData : IParameterDescriptionContainer
	{
		/// <summary>
		/// The name of the capability.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// All capabilities this capability inherits from, directly or indirectly.
		/// </summary>
		IEnumerable<string> InheritedCapabilities { get; }

		/// <summary>
		/// Where the capability is shown.
		/// </summary>
		VisibilityLevels Visibility { get; }

		/// <summary>
		/// True if this capability is the given capability or inherits from it.
		/// </summary>
		bool Implements(string capability);

		/// <summary>
		/// True if this capability is the given capability or inherits from it.
		/// </summary>
		bool InheritsFrom(string capability);

		/// <summary>
		/// Gets a capability reference to this capability.
		/// </summary>
		MachineObjectReference GetReference();
	}
}
