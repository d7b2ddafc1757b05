using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model
{
    /// <summary>
    ///     ConfigurationData-Datenhaltung: one named tubing configuration, i.e. where each valve
    ///     drive is drawn and which ports are connected
    /// </summary>
    public class ConfigurationData
    {
        /// <summary>
        ///     Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Verbindungen
        /// </summary>
        public List<Connection> ConnectionConfigurations { get; set; }

        /// <summary>
        ///     Anordnung der Ventile
        /// </summary>
        public List<ValveDriveArrangement> ArrangementConfigurations { get; set; }
    }
}
