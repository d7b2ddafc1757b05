using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// The result of an executed activity: the values of its output parameters.
	/// </summary>
	public interface IActivityResultData : IParameterContainer
	{
		/// <summary>
		/// The description of the executed activity.
		/// </summary>
		IActivityDescriptionData ActivityDescription { get; }
	}
}
