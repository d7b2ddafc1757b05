/*
 * Gives read-only access to the application workflow that a screen model runs.
 */
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public interface IScreenModelRunningWorkflow
    {
		ApplicationWorkflowBase Workflow { get; }
    }
}
