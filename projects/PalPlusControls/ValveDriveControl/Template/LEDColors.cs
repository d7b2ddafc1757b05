/*
 * Internal LED colour states: Off is 0, followed by four colours.
 */
namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.Template
{
    internal enum LEDColors
    {
        Off,

        Green,

        Blue,

        Yellow,

        Red,
    }
}
