namespace Brimerel.TriPlusII.Views
{
    using System.Windows.Forms;

    using Brimerel.TriPlusII.DataObjects;

    /// <summary>
    /// Asks for the syringe, the wash station, the solvent of the first wash step, the number of
    /// wash cycles and the wash volume in percent of the syringe volume.
    /// </summary>
    public class WashesLCOfflineDialog : CommandDialog
    {
        private readonly ComboBox m_Syringe;
        private readonly ComboBox m_WashStation;
        private readonly NumericUpDown m_Solvent;
        private readonly NumericUpDown m_Cycles;
        private readonly NumericUpDown m_WashVolume;

        public WashesLCOfflineDialog()
            : base("Clean Syringe")
        {
            m_Syringe = AddModuleRow("Syringe:", new Module[0]);
            m_WashStation = AddModuleRow("Wash station:", new Module[0]);
            m_Solvent = AddNumberRow("Wash solvent:", 1, 2, 0, 1);
            m_Cycles = AddNumberRow("Wash cycles:", 1, 99, 0, 3);
            m_WashVolume = AddNumberRow("Wash volume (% of syringe):", 1, 100, 0, 50);
            AddButtons();
        }

        /// <summary>
        /// Offers the syringes and wash stations of the instrument.
        /// </summary>
        public void SetData2017(TriPlusIIInstrumentData triPlusIIInstrumentData)
        {
            FillModules(m_Syringe, triPlusIIInstrumentData.Syringes);
            FillModules(m_WashStation, triPlusIIInstrumentData.WashStations);
        }

        /// <summary>
        /// The chosen syringe and station, the cycles, the solvent (1 or 2) of the first step and
        /// the wash volume in percent.
        /// </summary>
        public void GetData2017(ref SyringeModule syringe, ref WashStationModule washStation, ref int cycles, ref int solvent, ref double washVolume)
        {
            syringe = (SyringeModule)m_Syringe.SelectedItem;
            washStation = (WashStationModule)m_WashStation.SelectedItem;
            cycles = (int)m_Cycles.Value;
            solvent = (int)m_Solvent.Value;
            washVolume = (double)m_WashVolume.Value;
        }
    }
}
