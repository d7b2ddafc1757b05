/*
 * Turns named formatting hooks into display strings, and returns a dash for an unknown hook key or
 * for arguments that don't fit.
 */
using System;
using System.Linq;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    public static class ParameterFormatterHooks
    {
        private const string DefaultResult = "-";

        public static string Hook(string hookKey, IFormatProvider formatProvider, params object[] args)
        {
            switch (hookKey)
            {
                case "StandbyTemperature": return StandbyTemperature(formatProvider, args);
            }
            return DefaultResult;
        }

        /// <summary>
        /// Expects exactly four arguments in order: a conditioning-disabled bool, the actual
        /// standby Quantity, the standby Quantity and a format string; a wrong count or type gives
        /// the dash.
        /// </summary>
        private static string StandbyTemperature(IFormatProvider formatProvider, params object[] args)
        {
            if (args.Count() != 4) return DefaultResult;
            if (!(args[0] is bool)) return DefaultResult;
            if (!(args[1] is Quantity)) return DefaultResult;
            if (!(args[2] is Quantity)) return DefaultResult;
            if (!(args[3] is string)) return DefaultResult;

            bool conditioningDisabled = (bool)args[0];
            var standbyTemperatureActual = (Quantity)args[1];
            var standbyTemerature = (Quantity)args[2];
            var format = (string)args[3];

            // With (false, 0 °C, 40 °C, format) the result is the dash; with (true, 0 °C, 40 °C,
            // format) the 40 °C value is formatted, because disabled conditioning skips this
            // check.
            if (!conditioningDisabled && standbyTemperatureActual == new Quantity(0, "°C"))
            {
                return DefaultResult;
            }

            return standbyTemerature.ToString(format, formatProvider);
        }
    }
}
