namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    using System.Collections.Generic;

    using Telbezo.Palplus.Base.Units;

    /// <summary>
    /// The formatting helper.
    /// </summary>
    public static class FormattingExtensions
    {
        /// <summary>
        /// The dictionary with the mapping between common Unicode.Org unit symbols and the render symbols.
        /// </summary>
        private static readonly Dictionary<string, string> unitDisplayNames;

        /// <summary>
        /// Initializes static members of the <see cref="FormattingExtensions"/> class.
        /// </summary>
        static FormattingExtensions()
        {
            // Keys are unit symbols with plain digit exponents; values use superscripts for
            // display. Some entries map to themselves, giving the same result as the fallback.
            unitDisplayNames = new Dictionary<string, string>
                {
                    { "mm/s2", "mm/s²" },
                    { "m/s2", "m/s²" },
                    { "mm/s3", "mm/s³" },
                    { "cm/s3", "cm/s³" },
                    { "m/s3", "m/s³" },
                    { "nL/s2", "nL/s²" },
                    { "µL/s2", "µL/s²" },
                    { "mL/s2", "mL/s²" },
                    { "L/s2", "L/s²" },
                    { "nL/s", "nL/s" },
                    { "µL/s", "µL/s" },
                    { "mL/s", "mL/s" },
                    { "L/s", "L/s" },
                    { "m3/s2", "m³/s²" },
                    { "m3/s", "m³/s" },
                    { "rad/s2", "rad/s²" },
                    { "rad/s3", "rad/s³" },
                    { "deg/s2", "deg/s²" },
                    { "deg/s3", "deg/s³" }
                };
        }

        /// <summary>
        /// Gets the rendered label of the unit. If not specified the result will result the symbol of the unit.
        /// </summary>
        /// <param name="unit">
        /// The unit.
        /// </param>
        /// <returns>
        /// The rendered label of the unit. If not specified the result will fallback to the symbol of the unit.
        /// </returns>
        public static string ToUnitLabel(this Unit unit)
        {
            // A missing unit shows as an empty label instead of failing.
            if (unit == null)
            {
                return string.Empty;
            }

            string renderedUnit;
            // Lookup is case-sensitive, so "MM/S2" falls through to the raw symbol.
            if (unitDisplayNames.TryGetValue(unit.UnitSymbol, out renderedUnit))
            {
                return renderedUnit;
            }

            // Unknown symbols are shown unchanged.
            return unit.UnitSymbol;
        }
    }
}
