using System.Collections.Generic;
using System.Windows;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.Helper
{
    /// <summary>
    ///     IntersectionLine-Datenhaltung
    /// </summary>
    public class IntersectionLine
    {
        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="crossingPoints">
        ///     Kreuzungspunkte
        /// </param>
        /// <param name="verticalLine">
        ///     verticalLine
        /// </param>
        public IntersectionLine(List<Point> crossingPoints, Line verticalLine)
        {
            // The list is stored by reference, so later changes by the caller show up here.
            CrossingPoints = crossingPoints;
            VerticalLine = verticalLine;
        }

        /// <summary>
        ///     Kreuzungspunkte
        /// </summary>
        public List<Point> CrossingPoints { get; set; }

        /// <summary>
        ///     Vertikale-Liniee
        /// </summary>
        public Line VerticalLine { get; set; }
    }
}
