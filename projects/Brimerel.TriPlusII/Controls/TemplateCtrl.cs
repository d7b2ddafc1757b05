/*
 * Shows one numbered list of method names and template files, grouped under header rows, and tells
 * the host which row is picked. SetData2017 stores the method names and the two group switches,
 * then UpdateListTemplate rebuilds the list and the two lookup collections; the getters then read
 * the selected row's Tag against those collections to classify it, build its path or find its
 * working mode. DeleteTemplate removes a user template file and rebuilds the list. The list's
 * click, selection and double-click events are passed on as ClickItem and DoubleClickItem, and F1
 * opens help for the selected method name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brimerel.TriPlusII.Utilities;
using Brimerel.TriPlusII.DataObjects;
using System.IO;



namespace Brimerel.TriPlusII.Controls
{
    public partial class TemplateCtrl : UserControl
    {
        /// <summary>
        /// How a selected row is classified. The last three names share the values of the first
        /// three, so Method, Template and File equal MethodName, SystemTemplate and UserTemplate.
        /// </summary>
        public enum SelectedItemType
        {
            None = 0,
            MethodName,
            SystemTemplate,
            UserTemplate,
            Method = MethodName,
            Template = SystemTemplate,
            File = UserTemplate
        };

        public TemplateCtrl()
        {
            InitializeComponent();
            // Init runs after InitializeComponent because it clears the columns the designer built
            // and replaces them.
            Init();
        }

        private void Init()
        {
            try
            {
                this.ListTemplate.DoubleClick += new System.EventHandler(this.ListTemplate_DoubleClick);
                this.ListTemplate.Click += new System.EventHandler(this.ListTemplate_Click);
                this.ListTemplate.SelectedIndexChanged += new System.EventHandler(this.ListTemplate_SelectedIndexChanged);

                // Single selection keeps the getters reading just SelectedItems[0]; HideSelection
                // false keeps the highlight visible when focus leaves the list.
                this.ListTemplate.MultiSelect = false;
                this.ListTemplate.HideSelection = false;
                this.ListTemplate.Columns.Clear();
                System.Windows.Forms.ColumnHeader col;
                // The -2 width asks for auto size, but the next line sets a fixed width of 50
                // anyway.
                col = this.ListTemplate.Columns.Add("#", -2, System.Windows.Forms.HorizontalAlignment.Left);
                col.Width = 50;
                col = this.ListTemplate.Columns.Add("Method template", -2, System.Windows.Forms.HorizontalAlignment.Left);
                col.Width = 500;
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }

        public event System.EventHandler DoubleClickItem;

        public event System.EventHandler ClickItem;

        private bool m_addMethodTemplates = false;
        private bool m_addSystemOrUserTemplates = false;
        private LcTriPlusII2017MethodData m_lcTriPlusII2017MethodData;
        /// <summary>
        /// Each pair links a method name to the working mode whose group it is listed under; the
        /// same name may appear under more than one mode.
        /// </summary>
        private List<KeyValuePair<eWorkingMode, String>> m_methodNames = new List<KeyValuePair<eWorkingMode, String>>();

        public void SetData2017(LcTriPlusII2017MethodData lcTriPlusII2017MethodData, List<KeyValuePair<eWorkingMode, String>> methodNames, bool addMethodTemplates, bool addSystemOrUserTemplates)
        {
            m_lcTriPlusII2017MethodData = lcTriPlusII2017MethodData;
            m_methodNames = methodNames;
            m_addMethodTemplates = addMethodTemplates;
            m_addSystemOrUserTemplates = addSystemOrUserTemplates;

            // The list is rebuilt at once, so calling this again with other switches replaces the
            // whole content and both lookup collections.
            UpdateListTemplate(m_addMethodTemplates, m_addSystemOrUserTemplates);
        }

        public bool IsTemplateCanBeDeleted()
        {
            // Only a file from a user template directory counts as deletable; method names and
            // system templates do not.
            return (GetSelectedItemType() == SelectedItemType.UserTemplate);
        }

        public void DeleteTemplate()
        {
            try
            {
                // GetFilePath is null unless a system or user template is selected, so nothing
                // happens for method names, header rows or an empty selection.
                String filePath = GetFilePath();
                if (String.IsNullOrEmpty(filePath))
                    return;

                String directoryName = System.IO.Path.GetDirectoryName(filePath);

                // A second guard against system templates, matched by exact string against the
                // directories collected during the last rebuild.
                if (m_systemTemplateDirList.Contains(directoryName))
                {
                    String strMessage = ResourceUtility.GetString("TemplateCtrl_ErrorMessage_CannotDeleteSystemTemplate");
                    System.Windows.Forms.MessageBox.Show(this, strMessage, ResourceUtility.GetString("General_DeviceName"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                else
                {
                    if (MessageBox.Show(this, string.Format(ResourceUtility.GetString("TemplateCtrl_ErrorMessage_ConfirmDeleteSystemTemplate"), System.IO.Path.GetFileNameWithoutExtension(filePath)), ResourceUtility.GetString("General_DeviceName"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        FileUtility.DeleteFile(filePath);
                        // Rebuilding clears the selection and reselects the first numbered row, so
                        // the deleted entry is never left selected.
                        UpdateListTemplate(m_addMethodTemplates, m_addSystemOrUserTemplates);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }

        public string GetSelectedText()
        {
            string selectedText = null;
            if (this.ListTemplate.SelectedItems != null && this.ListTemplate.SelectedItems.Count > 0)
            {
                // Numbered rows carry the raw name in Tag, while the second column may show a
                // friendlier name from the translation table.
                if (this.ListTemplate.SelectedItems[0].Tag != null)
                {
                    selectedText = (string)this.ListTemplate.SelectedItems[0].Tag;
                }
                else
                {
                    // Header and spacer rows this control adds have no Tag and an empty first
                    // column, so they yield null here.
                    if (this.ListTemplate.SelectedItems[0].SubItems[0].Text != "")
                        selectedText = ListTemplate.SelectedItems[0].SubItems[1].Text;
                }
            }

            return selectedText;
        }

        public eWorkingMode GetSelectedWorkingMode()
        {
            eWorkingMode selectedWorkingMode = eWorkingMode.NotUsed;

            string selectedText = GetSelectedText();
            if (selectedText != null)
            {
                var matchingItems = m_methodNames.Where(it => it.Value == selectedText);
                // A name listed under two modes matches twice and yields NotUsed, as do template
                // rows and an empty selection.
                if (matchingItems.Count() == 1)
                {
                    selectedWorkingMode = matchingItems.First().Key;
                }
            }

            return selectedWorkingMode;
        }

        public SelectedItemType GetSelectedItemType()
        {
            SelectedItemType selectedItemType = SelectedItemType.None;

            string selectedText = GetSelectedText();
            if (selectedText != null)
            {
                // Method names are checked first, so a template file with the same name as exactly
                // one method name is reported as MethodName.
                if (m_methodNames.Count(it => it.Value == selectedText) == 1)
                {
                    selectedItemType = SelectedItemType.MethodName;
                }
                else
                {
                    if (m_templateToDirDic.Keys.Contains(selectedText))
                    {
                        string dir = m_templateToDirDic[selectedText];
                        // The directory recorded for the name decides the kind: a system directory
                        // gives SystemTemplate, any other directory gives UserTemplate.
                        if (m_systemTemplateDirList.Contains(dir))
                        {
                            selectedItemType = SelectedItemType.SystemTemplate;
                        }
                        else
                        {
                            selectedItemType = SelectedItemType.UserTemplate;
                        }
                    }
                }
            }
            return selectedItemType;
        }

        public string GetFilePath()
        {
            string filePath = null;

            if ((GetSelectedItemType() == SelectedItemType.SystemTemplate) || (GetSelectedItemType() == SelectedItemType.UserTemplate))
            {
                String selectedItemName = GetSelectedText();

                if (m_templateToDirDic.ContainsKey(selectedItemName))
                {
                    // For example, a name "A" kept under directory "D" gives Path.Combine("D", "A"
                    // + TemplateExt).
                    filePath =  System.IO.Path.Combine(m_templateToDirDic[selectedItemName], selectedItemName + GenericUtilities.TemplateExt);
                }
            }

            return filePath;
        }

        /// <summary>
        /// Reads the selected name as GetSelectedText does. Returns the full template path when
        /// that name is a key of the template map, the name itself otherwise, and an empty string
        /// when nothing, a header or a spacer row is selected.
        /// </summary>
        public string GetData()
        {
            String returnPath = String.Empty;

            try
            {
                string selectedText = GetSelectedText();
                if (selectedText != null)
                {
                    returnPath = selectedText;
                    // Unlike GetFilePath, this skips the type check, so a method name that is also
                    // a template name returns the template path.
                    if (m_templateToDirDic.ContainsKey(returnPath))
                    {
                        returnPath = System.IO.Path.Combine(m_templateToDirDic[returnPath], returnPath + GenericUtilities.TemplateExt);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }

            return returnPath;
        }

        private void UpdateListTemplate(bool addMethodTemplates, bool addSystemOrUserTemplates)
        {
            try
            {
                // Both lookup collections are cleared with the rows, so classification and paths
                // never refer to files from an earlier build.
                ListTemplate.Items.Clear();
                m_templateToDirDic.Clear();
                m_systemTemplateDirList.Clear();

                // One counter is passed by ref through every group, so numbers keep rising across
                // groups instead of restarting at 1.
                int itemNum = 0;
                if (addMethodTemplates)
                {
                    AddMethodTemplates(eWorkingMode.LCMS_Tool, ref itemNum);
                    AddEmptyLine();
                    AddMethodTemplates(eWorkingMode.Equan, ref itemNum);
                    AddEmptyLine();
                }

                if (addSystemOrUserTemplates)
                {
                    // For each mode the system directory is read before the user one; GetTemplate
                    // skips names already loaded, so a user file sharing a system template's name
                    // is not listed.
                    AddSystemTemplate(eWorkingMode.Equan, ref itemNum);
                    AddUserTemplate(eWorkingMode.Equan, ref itemNum);
                    AddEmptyLine();
                    AddSystemTemplate(eWorkingMode.LCMS_Tool, ref itemNum);
                    AddUserTemplate(eWorkingMode.LCMS_Tool, ref itemNum);
                }

                if (ListTemplate.Items != null)
                {
                    foreach (ListViewItem item2 in ListTemplate.Items)
                    {
                        // Header and spacer rows have empty text, so the first numbered row is
                        // selected; this raises SelectedIndexChanged and so ClickItem.
                        if (item2.Text != "")
                        {
                            item2.Selected = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }

        private void AddMethodTemplates(eWorkingMode eWorkingMode, ref int numItems)
        {
            List<String> items = new List<String>();
            System.Windows.Forms.ListViewItem item = null;

            items.Clear();

            // The header row has an empty first column so the selection handlers and
            // GetSelectedText treat it as not selectable; for a mode not in the switch it gets no
            // second column text at all.
            item = new System.Windows.Forms.ListViewItem("");
            switch (eWorkingMode)
            {
                case eWorkingMode.LCMS_Tool:
                    item.SubItems.Add("--- RSI and RCT System with LCMS Tool");
                    break;

                case eWorkingMode.Equan:
                    item.SubItems.Add("--- TriPlus EQuan Systems");
                    break;
            }
            ListTemplate.Items.Add(item);
            var matchingItems = m_methodNames.Where(it => it.Key == eWorkingMode);
            foreach (var mi in matchingItems)
            {
                items.Add(mi.Value);
            }
            // Names are sorted inside the group and numbered from numItems + 1.
            AddItemsToList(ListTemplate, items, ref numItems);

        }

        private void AddSystemTemplate(eWorkingMode eWorkingMode, ref int numItems)
        {
            String templatePath = GenericUtilities.GetSystemTemplatePath(eWorkingMode.ToString());
            AddTemplate(eWorkingMode,"System", templatePath, ref numItems);
            // The directory is recorded whether or not it exists or held any files, so
            // GetSelectedItemType and DeleteTemplate can recognise it.
            m_systemTemplateDirList.Add(templatePath);
        }

        private void AddUserTemplate(eWorkingMode eWorkingMode, ref int numItems)
        {
            String templatePath = GenericUtilities.GetUserTemplatePath(eWorkingMode.ToString());
            AddTemplate(eWorkingMode, "User",templatePath, ref numItems);
        }

        private void AddEmptyLine()
        {
            ListViewItem listItem = new ListViewItem("");
            listItem.SubItems.Add("");
            ListTemplate.Items.Add(listItem);
        }

        private void AddTemplate(eWorkingMode eWorkingMode, String systemUser, String templatePath, ref int numItems)
        {
            List<String> items = new List<String>();
            System.Windows.Forms.ListViewItem item = null;
            items.Clear();

            GetTemplate(ref items, templatePath, ref m_templateToDirDic);
            // The group header is added only when at least one template file was found, so an
            // empty or missing directory leaves no trace in the list.
            if (items.Count > 0)
            {
                item = new System.Windows.Forms.ListViewItem("");
                item.SubItems.Add("--- " + EnumToStringUtility.EnumToString(eWorkingMode) + " " + systemUser + " Template ---");
                ListTemplate.Items.Add(item);
            }

            AddItemsToList(ListTemplate, items, ref numItems);

        }

        private void GetTemplate(ref List<String> items, String templatePath, ref Dictionary<String, String> templateToDir)
        {
            // A missing directory adds nothing. Only files directly in the directory are read, not
            // subdirectories.
            if (Directory.Exists(templatePath))
            {
                string[] filenames = Directory.GetFiles(templatePath);
                if (filenames != null)
                {
                    foreach (string filename in filenames)
                    {
                        // The extension comparison ignores case, so files with the template
                        // extension in upper or mixed case are listed too.
                        if (String.Compare(System.IO.Path.GetExtension(filename), GenericUtilities.TemplateExt, true) == 0)
                        {
                            string name = System.IO.Path.GetFileNameWithoutExtension(filename);
                            // The first directory to supply a name owns it; later files with that
                            // name in any directory are dropped, which keeps names unique as
                            // dictionary keys and Tags.
                            if (!templateToDir.ContainsKey(name))
                            {
                                items.Add(name);
                                templateToDir.Add(name, templatePath);
                            }
                        }
                    }
                }
            }
        }

        private void AddItemsToList(System.Windows.Forms.ListView ListTemplate, List<String> items, ref int numItems)
        {
            // The sort works on the raw names, so the display order can differ from the
            // alphabetical order of the translated names.
            items.Sort();

            System.Windows.Forms.ListViewItem item = null;
            for (Int32 i = 1; (i <= items.Count); i++)
            {
                // Example: with numItems at 3 and two names, the rows are numbered "4" and "5" and
                // numItems ends at 5.
                numItems += 1;
                item = new System.Windows.Forms.ListViewItem(numItems.ToString());
                item.SubItems.Add(Translate_MethodName_To_PrettyMethodName(items[i-1]));
                // Tag holds the raw name so all lookups use it rather than the displayed text.
                item.Tag = items[i - 1];
                this.ListTemplate.Items.Add(item);
            }
        }

        private string Translate_MethodName_To_PrettyMethodName(string methodName)
        {
            if(this.MethodName_Translation_Dictionary.ContainsKey(methodName))
            {
                return this.MethodName_Translation_Dictionary[methodName];
            }
            else
            {
                // Names absent from the table are shown unchanged.
                return methodName;
            }
        }
        private Dictionary<string, string> _methodName_Translation_Dictionary = null;
        private Dictionary<string, string> MethodName_Translation_Dictionary
        {
            get
            {
                // Built on first use and kept for the life of the control.
                if(_methodName_Translation_Dictionary == null)
                {
                    _methodName_Translation_Dictionary = new Dictionary<string, string>();
                    _methodName_Translation_Dictionary.Add("LC_Standard_Injection_F24V09", "LC Standard Injection");
                    _methodName_Translation_Dictionary.Add("LCMS_Fast_Sandwich_Injection_F24V03", "LCMS Fast Sandwich Injection");
                    _methodName_Translation_Dictionary.Add("LCMS_Fast_CVD_3_2_0", "LCMS Fast Injection");
                    _methodName_Translation_Dictionary.Add("LCMS_Standard", "LCMS Standard Injection");
                    _methodName_Translation_Dictionary.Add("Online-SPE Injection EQuan - Rev2","Online-SPE Injection - EQuan");
                }
                return _methodName_Translation_Dictionary;
            }
        }

        #region Private member variables
        /// <summary>
        /// Maps each listed template name to the directory it was read from; filled by GetTemplate
        /// during a rebuild.
        /// </summary>
        Dictionary<String, String> m_templateToDirDic = new Dictionary<string, string>();
        /// <summary>
        /// Directories read as system template directories during the last rebuild; any directory
        /// not listed here counts as a user directory.
        /// </summary>
        List<String> m_systemTemplateDirList = new List<string>();
        #endregion

        #region User event handling
        // mouse click
        private void ListTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                // A plain click is passed on even on a header or spacer row; the host has to check
                // the selection itself.
                if (ClickItem != null)
                {
                    ClickItem(this, null);
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }

        // selection changed
        private void ListTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Selecting a header or spacer row raises nothing, but a change that leaves
                // nothing selected still raises ClickItem.
                if (this.ListTemplate.SelectedItems != null && this.ListTemplate.SelectedItems.Count > 0 && this.ListTemplate.SelectedItems[0].Text == "")
                    return;

                if (ClickItem != null)
                {
                    ClickItem(this, null);
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }

        private void ListTemplate_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Double-clicking a header or spacer row is ignored so the host only acts on
                // numbered rows.
                if (this.ListTemplate.SelectedItems != null && this.ListTemplate.SelectedItems.Count > 0 && this.ListTemplate.SelectedItems[0].Text == "")
                    return;

                if (DoubleClickItem != null)
                {
                    // Both events are raised with this control as sender and null event args.
                    DoubleClickItem(this, null);
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }

        #endregion

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            string selectedText = GetSelectedText();
            IEnumerable<KeyValuePair<eWorkingMode, String>> matchingItems = null;

            if (selectedText != null)
            {
                matchingItems = m_methodNames.Where(it => it.Value == selectedText);
            }

            // Help for a method description opens only when the selection matches exactly one
            // method name; anything else opens the general help topic.
            if ((matchingItems != null) && (matchingItems.Count() == 1))
            {
                string selectedTextAsMethodName = matchingItems.First().Value;
                HelpUtility.Open_MethodDescriptionHelp_WithMethodName(this, selectedTextAsMethodName);
                // The base method is not called and the request is marked handled in both
                // branches, so it does not bubble up to the parent controls.
                hevent.Handled = true;
            }
            else
            {
                HelpUtility.OpenHelp(this, HelpTopicIDs.EqiInjectionDlg_ConditionalCommands);
                hevent.Handled = true;
            }
        }
    }
}
