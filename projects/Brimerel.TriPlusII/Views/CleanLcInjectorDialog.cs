namespace Brimerel.TriPlusII.Views
{
    using System.Windows.Forms;

    using Brimerel.TriPlusII.DataObjects;

    /// <summary>
    /// Asks for the tool, the LC injector, the wash source and the volumes of the two cleaning
    /// solvents (µL).
    /// </summary>
    public class CleanLcInjectorDialog : CommandDialog
    {
        private readonly ComboBox m_Tool;
        private readonly ComboBox m_Injector;
        private readonly ComboBox m_WashSource;
        private readonly NumericUpDown m_Solvent1Volume;
        private readonly NumericUpDown m_Solvent2Volume;

        public CleanLcInjectorDialog()
            : base("Clean LC Injector")
        {
            m_Tool = AddModuleRow("Tool:", new Module[0]);
            m_Injector = AddModuleRow("Injector:", new Module[0]);
            m_WashSource = AddModuleRow("Wash source:", new Module[0]);
            m_Solvent1Volume = AddNumberRow("Solvent 1 volume (µL):", 0, 1000, 1, 100);
            m_Solvent2Volume = AddNumberRow("Solvent 2 volume (µL):", 0, 1000, 1, 100);
            AddButtons();
        }

        /// <summary>
        /// Offers the tools, injectors and wash sources of the instrument.
        /// </summary>
        public void SetData2017(TriPlusIIInstrumentData triPlusIIInstrumentData)
        {
            FillModules(m_Tool, triPlusIIInstrumentData.Syringes);
            FillModules(m_Injector, triPlusIIInstrumentData.Injectors);
            FillModules(m_WashSource, triPlusIIInstrumentData.WashSources);
        }

        /// <summary>
        /// The chosen modules and volumes.
        /// </summary>
        public void GetData2017(ref SyringeModule tool, ref InjectorModule target, ref Module washSource, ref float solvent1Volume, ref float solvent2Volume)
        {
            tool = (SyringeModule)m_Tool.SelectedItem;
            target = (InjectorModule)m_Injector.SelectedItem;
            washSource = (Module)m_WashSource.SelectedItem;
            solvent1Volume = (float)m_Solvent1Volume.Value;
            solvent2Volume = (float)m_Solvent2Volume.Value;
        }
    }
}
