/*
 * Receives status and error message text updates while a job executes.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.LocalTerminal.Application.Main.JobExecution
{
    public interface IJobObservingScreen
    {
        void OnStatusMessageChanged(string statusMessage);
        void OnErrorMessageChanged(string message);
    }
}
