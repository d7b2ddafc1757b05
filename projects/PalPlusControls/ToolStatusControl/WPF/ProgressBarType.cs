/*
 * Three progress bar styles with implicit values: Normal 0, Simple 1, Enhanced 2.
 */
namespace Telbezo.Palplus.Integration.Controls.ToolStatusControl.WPF
{
    public enum ProgressBarType
    {
        Normal,

        Simple,

        Enhanced,
    }
}
