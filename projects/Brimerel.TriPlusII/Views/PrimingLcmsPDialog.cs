namespace Brimerel.TriPlusII.Views
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    using Brimerel.TriPlusII.DataObjects;

    /// <summary>
    /// Asks for the LC-MS tool, its wash source and the number of priming cycles.
    /// </summary>
    public class PrimingLcmsPDialog : CommandDialog
    {
        private readonly ComboBox m_Tool;
        private readonly ComboBox m_WashSource;
        private readonly NumericUpDown m_Cycles;

        public PrimingLcmsPDialog()
            : base("Prime LC-MS Tool")
        {
            m_Tool = AddModuleRow("LC-MS tool:", new Module[0]);
            m_WashSource = AddModuleRow("Wash source:", new Module[0]);
            m_Cycles = AddNumberRow("Cycles:", 1, 99, 0, 3);
            AddButtons();
        }

        /// <summary>
        /// Offers the given tools and wash sources.
        /// </summary>
        public void SetData2017(List<Module> tools, List<Module> washSources)
        {
            FillModules(m_Tool, tools);
            FillModules(m_WashSource, washSources);
        }

        /// <summary>
        /// The chosen tool, wash source and cycles.
        /// </summary>
        public void GetData2017(out Module lcmsTool, out Module washSource, ref int cycles)
        {
            lcmsTool = (Module)m_Tool.SelectedItem;
            washSource = (Module)m_WashSource.SelectedItem;
            cycles = (int)m_Cycles.Value;
        }
    }
}
