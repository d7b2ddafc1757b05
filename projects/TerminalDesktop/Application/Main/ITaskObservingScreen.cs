/*
 * Callbacks for error text, status text and operation-mode changes, each receiving only the new
 * value.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
	public interface ITaskObservingScreen
	{
        void OnErrorMessageChanged(string statusMessage);
        void OnStatusMessageChanged(string statusMessage);
        void OnOperationModeChanged(StateDescription stateDescription);
	}
}
