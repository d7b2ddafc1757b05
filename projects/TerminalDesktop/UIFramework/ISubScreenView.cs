/*
 * View holding a settable reference to its sub-screen model.
 */
namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    public interface ISubScreenView
    {
        ISubScreenModel SubScreenModel { get; set; }
    }
}
