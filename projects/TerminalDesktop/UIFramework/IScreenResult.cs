namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// Marks the values a screen hands back to the screen below it when it is left
    /// (<see cref="ControllerBase.ActivatePreviousScreen(IScreenResult)"/>,
    /// <see cref="ControllerBase.CloseWorkflow"/>); the screen below finds them in
    /// <see cref="ScreenEventArgs.Result"/> when it is activated again.
    /// </summary>
    public interface IScreenResult
    {
    }
}
