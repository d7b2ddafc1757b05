using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// The description of an activity: its input parameter descriptions (the container), its output
	/// parameter descriptions and its characteristics.
	/// </summary>
	public interface IActivityDescriptionData : IParameterDescriptionContainer
	{
		/// <summary>
		/// The name of the activity, e.g. "AspirateSyringe".
		/// </summary>
		string ActivityName { get; }

		/// <summary>
		/// The descriptions of the parameters the activity returns.
		/// </summary>
		IEnumerable<IParameterDescription> OutputParameterDescriptions { get; }

		/// <summary>
		/// The capabilities the activity belongs to.
		/// </summary>
		IEnumerable<string> Capabilities { get; }

		/// <summary>
		/// The access level needed to run the activity.
		/// </summary>
		AccessLevels AccessLevel { get; }

		/// <summary>
		/// Where the activity is shown.
		/// </summary>
		VisibilityLevels Visibility { get; }

		/// <summary>
		/// Creates a new activity of this description.
		/// </summary>
		IActivityData Create();

		/// <summary>
		/// True if the activity has the characteristic.
		/// </summary>
		bool HasCharacteristic(ActivityCharacteristics characteristic);

		/// <summary>
		/// True if the activity belongs to the capability.
		/// </summary>
		bool HasCapability(string capability);

		/// <summary>
		/// Gets the display name of the activity, or null if it has none.
		/// </summary>
		string GetDisplayName();
	}
}
