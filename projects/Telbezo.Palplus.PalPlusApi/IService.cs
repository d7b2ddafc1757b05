namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// Marks a service that a service factory provides.
	/// </summary>
	public interface IService
	{
	}
}
