/*
 * Delegate type for handlers that receive the user action involved.
 */
namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    public delegate void ActionEventHandler(IUserAction action);
}
