using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Base.Logging;
using Telbezo.Palplus.Base.Security;
using Telbezo.Palplus.LocalTerminal.Logging;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Extensions;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi.Device;
using Telbezo.Palplus.PalPlusApi.General;
using Telbezo.Palplus.PalPlusApi.ProductionJobPlanning;
using Telbezo.Palplus.Base.Messaging;
using Size2 = Telbezo.Palplus.Base.Mathematics.Size;
using Telbezo.Palplus.LocalTerminal.Application.Screens;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
}
