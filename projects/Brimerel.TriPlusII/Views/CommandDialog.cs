namespace Brimerel.TriPlusII.Views
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using Brimerel.TriPlusII.DataObjects;

    /// <summary>
    /// The frame of the direct command dialogs: one row per input (a label and its control) and
    /// the OK and Cancel buttons. OK closes the dialog only when every module list has a choice.
    /// </summary>
    public class CommandDialog : Form
    {
        private readonly TableLayoutPanel m_Layout = new TableLayoutPanel();
        private readonly List<ComboBox> m_ModuleLists = new List<ComboBox>();

        protected CommandDialog(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(8);

            m_Layout.ColumnCount = 2;
            m_Layout.AutoSize = true;
            m_Layout.Dock = DockStyle.Fill;
            m_Layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            m_Layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            Controls.Add(m_Layout);
        }

        /// <summary>
        /// Adds the OK and Cancel buttons below the rows; call it after the last row.
        /// </summary>
        protected void AddButtons()
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
            Button buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button buttonOK = new Button { Text = "OK" };
            buttonOK.Click += ButtonOK_Click;
            buttons.Controls.Add(buttonCancel);
            buttons.Controls.Add(buttonOK);
            m_Layout.Controls.Add(buttons, 0, m_Layout.RowCount);
            m_Layout.SetColumnSpan(buttons, 2);
            m_Layout.RowCount++;
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// Adds a list of modules shown by their ModuleID; the first one is chosen.
        /// </summary>
        protected ComboBox AddModuleRow<T>(string label, IEnumerable<T> modules) where T : Module
        {
            ComboBox list = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220, FormattingEnabled = true };
            list.Format += (sender, e) => { e.Value = ((Module)e.ListItem).ModuleID(); };
            FillModules(list, modules);
            m_ModuleLists.Add(list);
            AddRow(label, list);
            return list;
        }

        /// <summary>
        /// Replaces the modules of a list; the first one is chosen.
        /// </summary>
        protected static void FillModules<T>(ComboBox list, IEnumerable<T> modules) where T : Module
        {
            list.Items.Clear();
            foreach (T module in modules)
            {
                list.Items.Add(module);
            }
            list.SelectedIndex = list.Items.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// Adds a number input.
        /// </summary>
        protected NumericUpDown AddNumberRow(string label, decimal minimum, decimal maximum, int decimalPlaces, decimal value)
        {
            NumericUpDown number = new NumericUpDown { Minimum = minimum, Maximum = maximum, DecimalPlaces = decimalPlaces, Value = value, Width = 100 };
            AddRow(label, number);
            return number;
        }

        /// <summary>
        /// Adds a control that spans both columns.
        /// </summary>
        protected void AddControlRow(Control control)
        {
            m_Layout.Controls.Add(control, 0, m_Layout.RowCount);
            m_Layout.SetColumnSpan(control, 2);
            m_Layout.RowCount++;
        }

        private void AddRow(string label, Control control)
        {
            m_Layout.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 6, 3, 3) }, 0, m_Layout.RowCount);
            m_Layout.Controls.Add(control, 1, m_Layout.RowCount);
            m_Layout.RowCount++;
        }

        /// <summary>
        /// True when the inputs can be used; the dialog stays open otherwise.
        /// </summary>
        protected virtual bool ValidateInput()
        {
            foreach (ComboBox list in m_ModuleLists)
            {
                if (list.SelectedItem == null)
                {
                    MessageBox.Show(this, "The instrument has no module for this command.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return ValidateChildren();
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            if (ValidateInput())
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
