using System.Diagnostics;
using TelbeZo.Palplus.LocalTerminal.Application;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Logging;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Diagnostic;
using Telbezo.Palplus.PalPlusApi.Extensions;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Process = Telbezo.Palplus.PalPlusApi.Diagnostic.Process;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Why a service issue is reported: a module is absent or only partially present.
    /// </summary>
    public enum ServiceIssueReasons
    {
        MissingModule,
        IncompleteModule
    }
}
