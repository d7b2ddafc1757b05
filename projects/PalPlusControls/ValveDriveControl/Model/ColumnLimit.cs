namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model
{
    /// <summary>
    ///     ColumnLimit-Datenhaltung: the left and right x values of the next free vertical line
    ///     tracks beside the valve drives of one column
    /// </summary>
    public class ColumnLimit
    {
        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="columnNumber">
        ///     Spalten-Nummer
        /// </param>
        /// <param name="leftXValue">
        ///     X-Wert der linken Grenzlinie
        /// </param>
        /// <param name="rightXValue">
        ///     X-Wert der rechten Grenzlinie
        /// </param>
        public ColumnLimit(int columnNumber, double leftXValue, double rightXValue)
        {
            ColumnNumber = columnNumber;
            LeftXValue = leftXValue;
            RightXValue = rightXValue;
        }

        /// <summary>
        ///     Spalten-Nummer
        /// </summary>
        public int ColumnNumber { get; set; }

        /// <summary>
        ///     X-Wert der linken Grenzlinie
        /// </summary>
        public double LeftXValue { get; set; }

        /// <summary>
        ///     X-Wert der rechten Grenzlinie
        /// </summary>
        public double RightXValue { get; set; }

        /// <summary>
        ///     vorheriger X-Wert der linken Grenzlinie
        /// </summary>
        public double PreviousLeftXValue { get; set; }

        /// <summary>
        ///     vorheriger X-Wert der rechten Grenzlinie
        /// </summary>
        public double PreviousRightXValue { get; set; }
    }
}
