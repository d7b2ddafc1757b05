namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model
{
    /// <summary>
    ///     RowLimit-Datenhaltung
    /// </summary>
    public class RowLimit
    {
        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="rowNumber">
        ///     Reihen-Nummer
        /// </param>
        /// <param name="upperYValue">
        ///     Y-Wert der oberen Grenzlinie
        /// </param>
        /// <param name="bottomYValue">
        ///     Y-Wert der unteren Grenzlinie
        /// </param>
        public RowLimit(int rowNumber, double upperYValue, double bottomYValue)
        {
            // The constructor sets the current upper and lower boundaries only;
            // PreviousUpperYValue and PreviousBottomYValue keep their default of 0 until a caller
            // assigns them.
            RowNumber = rowNumber;
            UpperYValue = upperYValue;
            BottomYValue = bottomYValue;
            // A new limit starts as "first" on both sides and not yet marked as an input or output
            // line. Code that walks the rows is expected to clear or set these flags as it goes.
            IsLastBottomInOrOutputType = false;
            IsLastUpperInOrOutputType = false;
            // Both "first" flags start true, so the first check against this row treats each
            // boundary as not yet visited.
            IsFirstBottomLimit = true;
            IsFirstUpperLimit = true;
        }

        /// <summary>
        ///     Reihen-Nummer
        /// </summary>
        public int RowNumber { get; set; }

        /// <summary>
        ///     Y-Wert der oberen Grenzlinie
        /// </summary>
        public double UpperYValue { get; set; }

        /// <summary>
        ///     Y-Wert der unteren Grenzlinie
        /// </summary>
        public double BottomYValue { get; set; }

        /// <summary>
        ///     vorheriger Y-Wert der oberen Grenzlinie
        /// </summary>
        public double PreviousUpperYValue { get; set; }

        /// <summary>
        ///     vorheriger Y-Wert der unteren Grenzlinie
        /// </summary>
        public double PreviousBottomYValue { get; set; }

        /// <summary>
        ///     Prüf-Flag für untere Eingangs- oder Ausgangslinie
        /// </summary>
        public bool IsLastBottomInOrOutputType { get; set; }

        /// <summary>
        ///     Prüf-Flag für obere Eingangs- oder Ausgangslinie
        /// </summary>
        public bool IsLastUpperInOrOutputType { get; set; }

        /// <summary>
        ///     Prüf-Flag für untere Grenzlinie
        /// </summary>
        public bool IsFirstBottomLimit { get; set; }

        /// <summary>
        ///     Prüf-Flag für obere Grenzlinie
        /// </summary>
        public bool IsFirstUpperLimit { get; set; }

        /// <summary>
        ///     letztes Ventil auf der oberen Grenzlinie
        /// </summary>
        public string IsLastUpperValveName { get; set; }

        /// <summary>
        ///     letztes Ventil auf der unteren Grenzlinie
        /// </summary>
        public string IsLastBottomValveName { get; set; }
    }
}
