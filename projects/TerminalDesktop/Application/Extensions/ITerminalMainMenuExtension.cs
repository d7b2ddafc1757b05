/*
 * Terminal extension that returns a user action for the controller it is given, without needing a
 * machine object reference.
 */
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.UIFramework.ExtensionFramework;

namespace Telbezo.Palplus.LocalTerminal.Application.Extensions
{
    public interface ITerminalMainMenuExtension : ITerminalExtension
    {
        IUserAction GetUserAction(ControllerBase controller);
    }
}
