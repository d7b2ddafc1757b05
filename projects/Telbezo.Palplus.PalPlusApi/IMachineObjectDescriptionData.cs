using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// The description of a kind of machine object: its parameter descriptions and its capabilities.
	/// </summary>
	public interface IMachineObjectDescriptionData : IParameterDescriptionContainer
	{
		/// <summary>
		/// The name of the description, e.g. "AgitatorDescription" (the same as DescriptionName).
		/// </summary>
		string Name { get; }

		/// <summary>
		/// The names of the capabilities the described objects have, e.g. "ITool".
		/// </summary>
		IEnumerable<string> Capabilities { get; }

		/// <summary>
		/// The access level needed to change the described objects.
		/// </summary>
		AccessLevels AccessLevel { get; }

		/// <summary>
		/// Where the described objects are shown.
		/// </summary>
		VisibilityLevels Visibility { get; }

		/// <summary>
		/// The module category of the described objects, e.g. "Tools" or "Trays"; "Unknown" when it has none.
		/// </summary>
		string Category { get; }

		/// <summary>
		/// True if the described objects have the capability.
		/// </summary>
		bool HasCapability(string capability);

		/// <summary>
		/// Gets a reference to this description.
		/// </summary>
		MachineObjectReference GetReference();

		/// <summary>
		/// Gets the display name of the description, or null if it has none.
		/// </summary>
		string GetDisplayName();

		/// <summary>
		/// Gets the display text of the category (see <see cref="Category"/>), or the category itself if it has none.
		/// </summary>
		string GetDisplayCategoryName();
	}
}
