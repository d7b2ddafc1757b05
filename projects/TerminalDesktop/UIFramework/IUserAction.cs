/*
 * A menu action with name, display text, group and menu path, availability and executability
 * flags, the machine state it needs, a permission check per access level, and a settable
 * ActionMethod delegate alongside Execute.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    public interface IUserAction
    {
        string Name { get; set; }
        string Text { get; set; }
        int Group { get; set; }
        IEnumerable<string> MenuPath { get; }
        bool IsAvailable { get; }
        bool IsExecutable { get; }
        RequiredMachineState ExecutableConditions { get; }
        bool HasPermission(AccessLevels role);
        Action ActionMethod { get; set; }
        void Execute();
    }
}
