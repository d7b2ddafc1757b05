using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model
{
    /// <summary>
    ///     Groove-Datenhaltung: one groove of the rotor of a two-position valve, which joins two
    ///     neighbouring ports
    /// </summary>
    public class Groove
    {
        /// <summary>
        ///     Konstruktor
        /// </summary>
        public Groove()
        {
            Ports = new List<int?>();
        }

        /// <summary>
        ///     numbers of the ports the groove joins
        /// </summary>
        public List<int?> Ports { get; private set; }
    }
}
