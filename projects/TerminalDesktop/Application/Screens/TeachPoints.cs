/*
 * Names the first three teach points; cast to int they are 0, 1 and 2.
 */
using Telbezo.Palplus.LocalTerminal.Application.Extensions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public enum TeachPoints
    {
        FirstTeachPoint,
        SecondTeachPoint,
        ThirdTeachPoint
    }
}
