/*
 * Looks up System.Drawing images for machine objects, optionally for one teach point index, and
 * also icons and images by name.
 */
using Telbezo.Palplus.PalPlusApi;
using System.Drawing;

namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
    public interface ITerminalImageLocator
    {
        Image GetMachineobjectImage(IMachineObjectData machineObjectData);

        Image GetMachineobjectImage(IMachineObjectData machineObjectData, int teachPoint);

        Image GetImageByName(string imageName);

        Image GetMachineObjectIcon(IMachineObjectData machineObjectData);
    }
}
