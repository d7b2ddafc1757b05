using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model
{
    /// <summary>
    ///     SimpleValveInformation - Datenhaltung
    /// </summary>
    public class SimpleValveInformation
    {
        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="isSelectorValve">
        ///     Selektorventil
        /// </param>
        /// <param name="name">
        ///     Name
        /// </param>
        /// <param name="valveType">
        ///     Ventil-Typ
        /// </param>
        /// <param name="numberOfPorts">
        ///     Anzahl der Ports
        /// </param>
        public SimpleValveInformation(bool isSelectorValve, string name, string valveType, int numberOfPorts)
        {
            // The port list is numbered 1 to numberOfPorts. A selector valve also gets port 0 in
            // front, for example 6 ports give 0,1,2,3,4,5,6.
            Ports = new List<int>();
            IsSelectorValve = isSelectorValve;
            Name = name;
            ValveType = valveType;
            if (isSelectorValve)
            {
                // Port 0 is added first so that the list stays in ascending order.
                Ports.Add(0);
            }
            // If numberOfPorts is zero or negative, the loop adds nothing. A non-selector valve
            // then has an empty list, and a selector valve has only port 0.
            for (int i = 1; i <= numberOfPorts; i++)
            {
                Ports.Add(i);
            }
        }

        /// <summary>
        ///     Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Selektorventil
        /// </summary>
        public bool IsSelectorValve { get; set; }

        /// <summary>
        ///     Ports
        /// </summary>
        public List<int> Ports { get; set; }

        /// <summary>
        ///     Ventil-Typ
        /// </summary>
        public string ValveType { get; set; }
    }
}
