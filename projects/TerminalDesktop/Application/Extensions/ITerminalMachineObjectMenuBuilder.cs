/*
 * Combines a machine-object extension with a screen menu builder, and exposes a screen model that
 * callers can both read and assign.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.UIFramework.ExtensionFramework;

namespace Telbezo.Palplus.LocalTerminal.Application.Extensions
{
    public interface ITerminalMachineObjectMenuBuilder : ITerminalMachineObjectExtension, IScreenMenuBuilder
    {
        IScreenModel ScreenModel { get; set; }
    }
}
