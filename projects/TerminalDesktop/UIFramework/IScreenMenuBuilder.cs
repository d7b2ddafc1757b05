using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
	/// <summary>
	/// This interface provides additional customizing for screen models
	/// </summary>
	public interface IScreenMenuBuilder
	{
		/// <summary>
		/// Adds menu entries to the screen it belongs to.
		/// </summary>
		void Build();
	}
}
