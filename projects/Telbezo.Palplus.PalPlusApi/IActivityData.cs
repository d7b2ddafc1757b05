using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// An activity with its parameter values, ready to be executed.
	/// </summary>
	public interface IActivityData : IParameterContainer
	{
		/// <summary>
		/// The name of the activity, e.g. "AspirateSyringe".
		/// </summary>
		string ActivityName { get; }

		/// <summary>
		/// The description of the activity.
		/// </summary>
		IActivityDescriptionData ActivityDescription { get; }

		/// <summary>
		/// True if a value has been set for the parameter (a parameter that only has a default returns false).
		/// </summary>
		bool IsSet(string parameterName);
	}
}
