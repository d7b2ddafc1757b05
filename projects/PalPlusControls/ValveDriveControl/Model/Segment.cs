using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model
{
    /// <summary>
    ///     Segment-Datenhaltung
    /// </summary>
    public class Segment
    {
        #region public Properties

        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="number">
        ///     Segment-Nummer
        /// </param>
        public Segment(int number)
        {
            // Ports is created empty, never null. A segment with no ports in its angle range stays
            // empty rather than being dropped.
            Ports = new List<Port>();
            // Number is fixed here because the private setter allows no later change.
            // ValveDriveSegments uses 1 to 4, and GetSegmentNumber reserves 0 for "not found".
            Number = number;
        }

        /// <summary>
        ///     Ports
        /// </summary>
        public List<Port> Ports { get; set; }

        /// <summary>
        ///     Segment-Nummer
        /// </summary>
        public int Number { get; private set; }

        #endregion
    }
}
