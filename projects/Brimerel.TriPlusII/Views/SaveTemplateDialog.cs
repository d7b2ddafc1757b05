namespace Brimerel.TriPlusII.Views
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    using Brimerel.TriPlusII.DataObjects;
    using Brimerel.TriPlusII.Utilities;

    /// <summary>
    /// Asks for the name of a user template of the method's working mode; GetData returns the
    /// template file to write.
    /// </summary>
    public class SaveTemplateDialog : CommandDialog
    {
        private readonly ComboBox m_Name = new ComboBox { Width = 220 };
        private eWorkingMode m_WorkingMode = eWorkingMode.Unknown;

        public SaveTemplateDialog()
            : base("Save Template")
        {
            AddControlRow(new Label { Text = "Template name:", AutoSize = true });
            AddControlRow(m_Name);
            AddButtons();
        }

        /// <summary>
        /// The name of the device, shown as the dialog's title.
        /// </summary>
        public string DeviceName
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// Lists the user templates of the working mode.
        /// </summary>
        public void Initialize2017(eWorkingMode workingMode)
        {
            m_WorkingMode = workingMode;
            m_Name.Items.Clear();
            string folder = TemplateFolder;
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, "*" + GenericUtilities.TemplateExt))
                {
                    m_Name.Items.Add(Path.GetFileNameWithoutExtension(file));
                }
            }
        }

        /// <summary>
        /// The full path of the template file.
        /// </summary>
        public string GetData()
        {
            return Path.Combine(TemplateFolder, m_Name.Text.Trim() + GenericUtilities.TemplateExt);
        }

        private string TemplateFolder
        {
            get { return GenericUtilities.GetUserTemplatePath(m_WorkingMode.ToString()); }
        }

        protected override bool ValidateInput()
        {
            string name = m_Name.Text.Trim();
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show(this, "Enter a valid template name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (File.Exists(GetData()))
            {
                return MessageBox.Show(this, string.Format("The template \"{0}\" exists. Do you want to replace it?", name), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            }
            return true;
        }
    }
}
