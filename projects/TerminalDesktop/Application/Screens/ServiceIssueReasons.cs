/*
 * Tells apart two service issue reasons: a module that is missing and a module that is present but
 * incomplete.
 */
using System.Diagnostics;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.LocalTerminal.UIFramework;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public enum ServiceIssueReasons
    {
        MissingModule,
        IncompleteModule
    }
}
