/*
 * Tool operation kinds: change, mount, unmount or syringe change.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
	public enum MountUnmountTool
    {
        Change,
        Mount,
        Unmount,
        ChangeSyringe
    }
}
