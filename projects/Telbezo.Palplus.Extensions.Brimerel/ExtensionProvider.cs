/*
 * Supplies the local terminal with one extension, a ChangeNeedleAndPlungerScreenMenuOption, and
 * reports itself as non-core.
 */
using System.Collections.Generic;
using Telbezo.Palplus.Base.Extensions;
using Telbezo.Palplus.LocalTerminal.Application.Extensions;
using Telbezo.Palplus.LocalTerminal.UIFramework.ExtensionFramework;

namespace Telbezo.Palplus.Extensions.Brimerel
{
    public class ExtensionProvider : ITerminalExtensionProvider, IExtensionProvider
    {
        public IEnumerable<ITerminalExtension> GetLocalTerminalExtensions()
        {
            // Because this is an iterator, each enumeration of the result builds a fresh instance.
            yield return new ChangeNeedleAndPlungerScreenMenuOption();
        }

        public bool IsCoreExtension => false;
    }
}
