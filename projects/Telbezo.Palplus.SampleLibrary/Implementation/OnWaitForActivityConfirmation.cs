/*
 * Parameterless void delegate type for a wait-for-activity-confirmation callback.
 */
namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    public delegate void OnWaitForActivityConfirmation();
}
