/*
 * Shows the preset configurations offered by the reset model as a clickable list, and mirrors the
 * model's instruction text in a label. The model's PropertyChanged notifications drive the view:
 * an InstructionText change updates the label, and a PresetConfigurations change rebuilds the
 * list. Selecting an item writes its name into the model's SelectedConfiguration. Clicking an item
 * runs the model's reset action, which asks for confirmation and performs the reset. The
 * remembered selection index is the only state the view keeps between rebuilds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Control for reset configuration screen.
    /// </summary>
    public class ResetConfigurationScreenView : ApplicationScreenViewBase
    {
        private IContainer components;
        private FormattedListView backupArchivesList;
        private Label label1;
        private Label instructionInfolabel;
        /// <summary>
        /// Remembers the selection across rebuilds so a refreshed list keeps the user's place when
        /// the index is still valid.
        /// </summary>
        private int oldSelectedIndex = -1;
        readonly CultureInfo culture = CultureInfo.CurrentCulture;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResetConfigurationScreenView"/> class.
        /// </summary> 
        public ResetConfigurationScreenView()
        {
            // Fonts are assigned after InitializeComponent so they replace the designer's values,
            // such as the list's Tahoma 8 bold caption font.
            InitializeComponent();
            UseScreenControlNavigation = false;
            backupArchivesList.CaptionFont = SmallDefaultFontBold;
            instructionInfolabel.Font = DefaultFontRegular;
            label1.Font = DefaultFontRegular;
            instructionInfolabel.UseCompatibleTextRendering = true;
            label1.UseCompatibleTextRendering = true;
        }

        /// <exclude/>
        public ResetConfigurationScreenModel ResetConfigurationScreenModel
        {
            // Null when no model is attached or the attached model is of another type.
            get { return ScreenModel as ResetConfigurationScreenModel; }
        }

        /// <exclude/>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the two property names published by the reset model are handled; any other name
            // is ignored.
            if (e.PropertyName.Equals(ResetConfigurationScreenModel.InstructionInfoChanged))
            {
                instructionInfolabel.Text = ResetConfigurationScreenModel.InstructionText;
            }
            else if (e.PropertyName.Equals(ResetConfigurationScreenModel.PresetConfigurationsChanged))
            {
                CreatePresetConfigurationList();
            }
        }

        private void CreatePresetConfigurationList()
        {
            // Read before Clear so the selection from the previous build is what gets compared
            // with the new item count.
            oldSelectedIndex = backupArchivesList.SelectedIndex;
            // Updates stay suspended while items are cleared and added, and ResumeUpdates(true) at
            // the end redraws the list once.
            backupArchivesList.SuspendUpdates();
            backupArchivesList.Clear();

            foreach (var presetConfigName in ResetConfigurationScreenModel.PresetConfigurations)
            {
                // Each rebuild creates fresh items whose DataObject is the preset name, so both
                // handlers can read the name back from the sender.
                var backupArchiveItem = new ButtonListViewItem();
                backupArchiveItem.Text = presetConfigName;
                backupArchiveItem.DataObject = presetConfigName;
                backupArchiveItem.Click += HandleListContainerClicked;
                backupArchiveItem.SelectionChanged += HandleSelectionChanged;
                backupArchivesList.AddItem(backupArchiveItem);
            }

            // With an empty list nothing is selected and SelectedConfiguration keeps its previous
            // value.
            if (backupArchivesList.Count > 0)
            {
                // An out-of-range remembered index, such as 3 after the list shrank to 2 items,
                // falls back to the first item.
                if (oldSelectedIndex >= 0 && oldSelectedIndex < backupArchivesList.Count)
                {
                    backupArchivesList.SelectedIndex = oldSelectedIndex;
                }
                else
                {
                    backupArchivesList.SelectedIndex = 0;
                }
                // The model is given the selection explicitly because setting SelectedIndex in
                // code is not relied on to raise the item's SelectionChanged.
                var selectedConfiguration = backupArchivesList.SelectedItem.DataObject as string;
                if (selectedConfiguration != null)
                {
                    ResetConfigurationScreenModel.SelectedConfiguration = selectedConfiguration;
                }
            }
            backupArchivesList.ResumeUpdates(true);
        }

        private void HandleSelectionChanged(object sender, EventArgs e)
        {
            // An item whose DataObject is not a string leaves SelectedConfiguration unchanged,
            // while a sender that is not a list item clears it to null.
            var listItem = sender as FormattedListViewItem;
            if (listItem != null)
            {
                var configurationName = listItem.DataObject as string; 

                if (configurationName != null)
                {
                    ResetConfigurationScreenModel.SelectedConfiguration = configurationName;
                }
            }
            else ResetConfigurationScreenModel.SelectedConfiguration = null;
        }

        private void HandleListContainerClicked(object sender, EventArgs e)
        {
            // As with selection, a sender that is not a list item clears the model's selection
            // instead of running the action.
            var listItem = sender as FormattedListViewItem;
            if (listItem != null)
            {
                // A click runs the same action as OK, which asks for confirmation before
                // resetting.
                if (listItem.DataObject is string && ResetConfigurationScreenModel.ResetConfigurationUserAction != null)
                {
                    ResetConfigurationScreenModel.ResetConfigurationUserAction.Execute();
                }
            }
            else ResetConfigurationScreenModel.SelectedConfiguration = null;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only when disposing is true, so nothing managed
            // is touched on the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Creates the list and both labels, applies the layout and text stored in the resources,
        /// and adds the instruction label and the list while layout is suspended.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(RestoreBackupScreenView));
            this.backupArchivesList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.label1 = new System.Windows.Forms.Label();
            this.instructionInfolabel = new System.Windows.Forms.Label();
            base.SuspendLayout();
            this.backupArchivesList.BackColor = SystemColors.Window;
            this.backupArchivesList.CaptionFont = new Font("Tahoma", 8f, FontStyle.Bold);
            this.backupArchivesList.DrawGrid = true;
            resources.ApplyResources(this.backupArchivesList, "backupArchivesList");
            this.backupArchivesList.ItemHeight = 28;
            this.backupArchivesList.Name = "backupArchivesList";
            this.backupArchivesList.SelectedColor = Color.LightBlue;
            this.backupArchivesList.ShowTopSeparator = true;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.instructionInfolabel, "instructionInfolabel");
            this.instructionInfolabel.Name = "instructionInfolabel";
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            base.Controls.Add(this.instructionInfolabel);
            base.Controls.Add(this.backupArchivesList);
            base.Name = "RestoreBackupScreenView";
            resources.ApplyResources(this, "$this");
            base.ResumeLayout(false);
        }

        #endregion


    }
}
