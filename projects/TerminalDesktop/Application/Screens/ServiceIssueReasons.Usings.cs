using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.LocalTerminal.Application;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using CommonServiceLocator;
using Telbezo.Palplus.Base.Extensions;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
}
