using Telbezo.Palplus.LocalTerminal.Application.Extensions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Properties;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Diagnostic;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Three teach points, indexed from zero in this order.
    /// </summary>
    public enum TeachPoints
    {
        FirstTeachPoint,
        SecondTeachPoint,
        ThirdTeachPoint
    }
}
