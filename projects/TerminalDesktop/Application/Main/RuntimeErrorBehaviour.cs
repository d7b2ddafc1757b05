/*
 * Bit flags: combining both show flags gives 3; the value 0 ignores the error.
 */
using System;

namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
    [Flags]
    public enum RuntimeErrorBehaviour
    {
        OnErrorIgnore = 0x000,
        OnErrorShowMessageBox = 0x0001,
        OnErrorShowStatusMessage = 0x0002
    }
}
