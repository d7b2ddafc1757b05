using CommonServiceLocator;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.UIFramework.ExtensionFramework;

namespace Telbezo.Palplus.LocalTerminal.Application.Extensions
{
	/// <summary>
	/// Extension that supplies its own modification screen for the machine objects named in
	/// Targets, in place of a generic one.
	/// </summary>
	public interface ITerminalCustomMachineObjectScreen : ITerminalMachineObjectExtension
	{
		/// <summary>
        /// Creates a new screen for the modification of a machine object
        /// </summary>
        /// <param name="dataObject">the machine object that should be modified</param>
        /// <param name="screenView">arbitrary view class that will appear in the application shell and the reference to the directly associated screen model</param>
        /// <param name="screenModel">provides only information that are required to determine which optione is displayed in the options sub menu</param>
		void CreateScreen(IMachineObjectData dataObject, out AbstractScreenView screenView, out AbstractScreenModel screenModel);
	}
}
