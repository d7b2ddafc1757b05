namespace Brimerel.TriPlusII.Views
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    using Brimerel.TriPlusII.DataObjects;

    /// <summary>
    /// Asks for the fast wash station, the liner to prime and the pump duration.
    /// </summary>
    public class PrimingFastWashStationDialog : CommandDialog
    {
        private readonly ComboBox m_FastWash;
        private readonly NumericUpDown m_Liner;
        private readonly NumericUpDown m_Duration;

        public PrimingFastWashStationDialog()
            : base("Prime Fast Wash Station")
        {
            m_FastWash = AddModuleRow("Fast wash station:", new Module[0]);
            m_Liner = AddNumberRow("Liner:", 1, 2, 0, 1);
            m_Duration = AddNumberRow("Pump duration (s):", 1, 600, 0, 30);
            AddButtons();
        }

        /// <summary>
        /// Offers the given wash stations.
        /// </summary>
        public void SetData2017(List<WashStationModule> washStations)
        {
            FillModules(m_FastWash, washStations);
        }

        /// <summary>
        /// The chosen station, liner and duration in seconds.
        /// </summary>
        public void GetData2017(out Module fastWash, ref int liner, ref int duration)
        {
            fastWash = (Module)m_FastWash.SelectedItem;
            liner = (int)m_Liner.Value;
            duration = (int)m_Duration.Value;
        }
    }
}
