/*
 * Decides whether user actions are available or executable, and executes them.
 */
namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    public interface IUserActionManager
    {
        bool IsAvailable(IUserAction action);
        bool IsExecutable(IUserAction action);
        void Execute(IUserAction action);
    }
}
