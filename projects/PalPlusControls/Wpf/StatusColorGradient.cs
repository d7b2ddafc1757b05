/*
 * Two gradient ends, Start (0) and Stop (1), for status colours.
 */
namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    public enum StatusColorGradient
    {
        Start,

        Stop,
    }
}
