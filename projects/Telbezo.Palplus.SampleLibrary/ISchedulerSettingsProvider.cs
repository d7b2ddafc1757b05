/*
 * Reads the scheduler settings and writes new ones; the write call also returns a settings object.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    public interface ISchedulerSettingsProvider
    {
        ISchedulerSettings ReadSettings();

        ISchedulerSettings WriteSettings(ISchedulerSettings newSettings);
    }
}
