using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Logging;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.Base.Security;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Diagnostic;
using Telbezo.Palplus.PalPlusApi.Extensions;
using Telbezo.Palplus.PalPlusApi.FlowControl;
using Telbezo.Palplus.PalPlusApi.General;
using Telbezo.Palplus.LocalTerminal.Application;
using Telbezo.Palplus.LocalTerminal.Logging;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.PalPlusDriverBase;
using Telbezo.Palplus.PalPlusSchedulerDesktop.List;
using CommonServiceLocator;
using Telbezo.Palplus.Base.Extensions;
using Telbezo.Palplus.PalPlusApi.Device;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi.Protection;
using TemplateNotFoundException = Telbezo.Palplus.LocalTerminal.Application.Utilities.TemplateNotFoundException;
using TemplateHelper = Telbezo.Palplus.LocalTerminal.Application.Utilities.TemplateHasEmptyParameterException;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
}
