/*
 * Chooses whether an adapter operation mounts or unmounts.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    public enum MountUnmountAdapter
    {
        Mount,
        Unmount
    }
}
