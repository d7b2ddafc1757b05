using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi.Extensions;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi.General;
using Telbezo.Palplus.Base.Logging;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.PalPlusApi.Settings;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Whiteboard = Telbezo.Palplus.PalPlusApi.Whiteboard;
using Mix = Telbezo.Palplus.LocalTerminal.Application.Main.Mix;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using TelbeZo.Palplus.LocalTerminal.Application;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Timer = Telbezo.Palplus.LocalTerminal.Application.Utilities.Timer;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
}
