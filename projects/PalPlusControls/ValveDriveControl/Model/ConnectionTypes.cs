/*
 * Connection kinds Sampler through Detector, with implicit values 0 to 5.
 */
namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model
{
    public enum ConnectionTypes
    {
        Sampler,

        Pump,

        Loop,

        Column,

        Waste,

        Detector
    }
}
