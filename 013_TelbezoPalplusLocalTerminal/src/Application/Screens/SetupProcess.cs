using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.UserInterface.Screens;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi.Licensing;
using System.Resources;
using Telbezo.Palplus.LocalTerminal.Logging;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Which quantity a setup step defines: the origin point or the extent.
    /// </summary>
    internal enum SetupProcess
    {
        Origin,
        Extent
    }
}
