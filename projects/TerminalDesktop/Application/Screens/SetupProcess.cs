/*
 * Internal two-value enum that says whether a setup step concerns the origin or the extent.
 */
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using System.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    internal enum SetupProcess
    {
        Origin,
        Extent
    }
}
