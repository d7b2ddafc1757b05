namespace Brimerel.TriPlusII.Views
{
    using System.Windows.Forms;

    using Brimerel.TriPlusII.DataObjects;

    /// <summary>
    /// Asks for the Peltier stack and its standby temperature.
    /// </summary>
    public class PeltierStackTemperatureSettingDialog : CommandDialog
    {
        private readonly ComboBox m_Target;
        private readonly NumericUpDown m_StandbyTemperature;

        public PeltierStackTemperatureSettingDialog()
            : base("Set Peltier Stack Temperature")
        {
            m_Target = AddModuleRow("Peltier stack:", new Module[0]);
            m_StandbyTemperature = AddNumberRow("Standby temperature (°C):", 4, 40, 1, 10);
            AddButtons();
        }

        /// <summary>
        /// Offers the Peltier stacks of the instrument.
        /// </summary>
        public void SetData2017(TriPlusIIInstrumentData triPlusIIInstrumentData)
        {
            FillModules(m_Target, triPlusIIInstrumentData.PeltierStackModules);
        }

        /// <summary>
        /// The chosen stack and temperature.
        /// </summary>
        public void GetData2017(out Module target, out float standbyTemperature)
        {
            target = (Module)m_Target.SelectedItem;
            standbyTemperature = (float)m_StandbyTemperature.Value;
        }
    }
}
