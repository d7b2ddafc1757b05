/*
 * Flag set of machine conditions an action needs; None means no condition.
 */
using System;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    [Flags]
    public enum RequiredMachineState
    {
        None = 0,
        MachineIdle = 2
    }
}
