/*
 * Terminal extension that uses Targets to declare which machine object references it applies to.
 */
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.UIFramework.ExtensionFramework;

namespace Telbezo.Palplus.LocalTerminal.Application.Extensions
{
    public interface ITerminalMachineObjectExtension : ITerminalExtension
    {
        IEnumerable<MachineObjectReference> Targets { get; }
    }
}
