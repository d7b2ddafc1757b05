/*
 * Two navigation targets: go to the home screen or back one screen.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
    public enum NavigateScreen
    {
		HomeScreen,
		PreviousScreen
    }
}
