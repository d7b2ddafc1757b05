/*
 * Extension provider that can also list the extensions meant for the local terminal, as
 * ITerminalExtension instances.
 */
using System.Collections.Generic;
using Telbezo.Palplus.Base.Extensions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.LocalTerminal.UIFramework;

namespace Telbezo.Palplus.LocalTerminal.UIFramework.ExtensionFramework
{
    public interface ITerminalExtensionProvider : IExtensionProvider
    {
        IEnumerable<ITerminalExtension> GetLocalTerminalExtensions();
    }
}
