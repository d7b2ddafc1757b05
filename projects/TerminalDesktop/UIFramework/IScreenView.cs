/*
 * A view bound to a screen model that can be set, with a navigation flag and an edit-mode flag.
 */
namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    public interface IScreenView
    {
        IScreenModel ScreenModel { get; set; }
        bool UseScreenControlNavigation { get; set; }
        bool EditMode { get; }
    }
}
