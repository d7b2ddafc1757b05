/*
 * WinForms view for the adapter step: it shows a single dropdown row listing the model's adapter
 * descriptions and reacts to the model's property-change names. "ToolParameters" rebuilds the row
 * from the model, "CanBeEdited" toggles read-only, "TitleText" fills the title and "InfoText" the
 * info label. Opening and closing the dropdown drives the model's IsInEditMode, which enables or
 * blocks Next. Closing the dropdown also copies the chosen description into the model, which Next
 * then applies. Fonts are replaced right after the designer setup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class ConfigureAdapterControlScreenView : ApplicationScreenViewBase
    {
        private System.ComponentModel.IContainer components;
        private Label infoTextLabel;
        private FormattedListView parameterList;
        private TitledLabel titledLabel1;
        private Label helpLabel;

        public ConfigureAdapterControlScreenView()
        {
            this.InitializeComponent();

            // These lines run after InitializeComponent, so they override designer fonts such as
            // the Tahoma 10 caption font.
            this.UseScreenControlNavigation = false;
            this.infoTextLabel.Font = this.DefaultFontRegular;
            this.titledLabel1.Font = this.SmallDefaultFontRegular;
            this.parameterList.CaptionFont = this.DefaultFontRegular;
            this.parameterList.Font = this.DefaultFontRegular;
            this.helpLabel.Font = this.DefaultFontRegular;
            this.infoTextLabel.UseCompatibleTextRendering = true;
            this.helpLabel.UseCompatibleTextRendering = true;
        }

        public ConfigureAdapterControlScreenModel ConfigureAdapterControlScreenModel
        {
            get
            {
                // Null when the screen model is of another type. The handlers below dereference it
                // without a check.
                return this.ScreenModel as ConfigureAdapterControlScreenModel;
            }
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Names are matched as literal strings and must equal what the model raises;
            // "ToolParameters" matches the model's ToolParametersChanged constant.
            if (e.PropertyName.Equals("InfoText"))
            {
                this.infoTextLabel.Text = this.ConfigureAdapterControlScreenModel.InfoText;
            }
            else if (e.PropertyName.Equals("CanBeEdited"))
            {
                foreach (FormattedListViewItem listItem in this.parameterList.Items)
                {
                    // Read-only is switched on the existing rows without a rebuild. The first row
                    // is then selected if there is one.
                    listItem.IsReadOnly = !this.ConfigureAdapterControlScreenModel.CanBeEdited;
                }

                if (this.parameterList.Count > 0) { this.parameterList.SelectedIndex = 0; }
            }
            else if (e.PropertyName.Equals("ParameterEdit"))
            {
                NumericListViewItem selectedNumericItem = this.parameterList.SelectedItem as NumericListViewItem;
                // Cancels an open edit only when the selected row is a numeric item that is
                // currently editing.
                if (selectedNumericItem != null && selectedNumericItem.IsEditing) { selectedNumericItem.CancelEdit(); }
            }
            else if (e.PropertyName.Equals("TitleText"))
            {
                this.titledLabel1.Title = this.ConfigureAdapterControlScreenModel.Title;
                this.titledLabel1.Text = this.ConfigureAdapterControlScreenModel.TitleDescription;
            }
            else if (e.PropertyName.Equals("ToolParameters"))
            {
                this.CreateParameterView();
            }
        }

        private void CreateParameterView()
        {
            // The caption is captured before the list is cleared, so the same row can be selected
            // again after the rebuild.
            string caption = this.parameterList.SelectedItem != null ? this.parameterList.SelectedItem.Caption : null;
            if (this.ConfigureAdapterControlScreenModel != null)
            {
                // Updates are suspended while the list is rebuilt and resumed at the end of the
                // method.
                this.parameterList.SuspendUpdates();
                this.parameterList.Clear();
                EnumListViewItem listItem = new EnumListViewItem();
                listItem.DataObject = this.ConfigureAdapterControlScreenModel.SelectedAdapterDescription;
                listItem.Caption = this.ConfigureAdapterControlScreenModel.AdapterDescriptionFieldName;
                listItem.IsReadOnly = !this.ConfigureAdapterControlScreenModel.CanBeEdited;
                listItem.EditModeChanged += this.HandleEnumParameterEdited;

                foreach (IMachineObjectDescriptionData description in this.ConfigureAdapterControlScreenModel.AdapterDescriptions)
                {
                    // The label is the display name, or else the name with the description part
                    // removed, trimmed to 32 characters. The option value is the description
                    // object itself.
                    listItem.AddOption(description, FormattingHelper.TrimString(description.GetDisplayName() ?? FormattingHelper.RemoveDescriptionString(description.Name), 32));
                }

                // Stays unselected when the model has no selection, for example on an arm without
                // an adapter control.
                listItem.SelectedValue = this.ConfigureAdapterControlScreenModel.SelectedAdapterDescription;

                this.parameterList.AddItem(listItem);

                if (caption != null)
                {
                    // Looks for the row whose caption matches the saved one and falls back to
                    // index 0. With the single adapter row, both paths give 0.
                    int index = 0;
                    bool selectionFound = false;
                    foreach (FormattedListViewItem item in this.parameterList.Items)
                    {
                        if (item.Caption == caption)
                        {
                            selectionFound = true;
                            break;
                        }

                        index++;
                    }

                    if (this.parameterList.Count > 0)
                    {
                        this.parameterList.SelectedIndex = selectionFound ? index : 0;
                    }
                    else
                    {
                        this.parameterList.SelectedIndex = -1;
                    }
                }
                else
                {
                    if (this.parameterList.Count > 0) { this.parameterList.SelectedIndex = 0; }
                }

                this.parameterList.ResumeUpdates(true);
            }
        }

        /// <summary>
        /// Fires both when editing starts and when it ends, and the model's IsInEditMode mirrors
        /// it. The choice is copied back only when editing ends, so options passed over while the
        /// dropdown is open are not applied.
        /// </summary>
        private void HandleEnumParameterEdited(object sender, EventArgs e)
        {
            EnumListViewItem listItem = sender as EnumListViewItem;
            if (listItem != null)
            {
                this.ConfigureAdapterControlScreenModel.IsInEditMode = listItem.IsEditing;
                if (!listItem.IsEditing)
                {
                    // The cast holds because every option value was added as an
                    // IMachineObjectDescriptionData in CreateParameterView.
                    this.ConfigureAdapterControlScreenModel.SelectedAdapterDescription = (IMachineObjectDescriptionData)listItem.SelectedValue;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureAdapterControlScreenView));
            this.infoTextLabel = new System.Windows.Forms.Label();
            this.titledLabel1 = new Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel();
            this.parameterList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.helpLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // infoTextLabel
            resources.ApplyResources(this.infoTextLabel, "infoTextLabel");
            this.infoTextLabel.Name = "infoTextLabel";
            // titledLabel1
            this.titledLabel1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.titledLabel1, "titledLabel1");
            this.titledLabel1.DrawLine = true;
            this.titledLabel1.Name = "titledLabel1";
            this.titledLabel1.TabStop = false;
            this.titledLabel1.TextMargin = 3;
            // parameterList
            this.parameterList.BackColor = System.Drawing.SystemColors.Window;
            this.parameterList.CaptionFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.parameterList.DrawGrid = true;
            resources.ApplyResources(this.parameterList, "parameterList");
            this.parameterList.ItemHeight = 24;
            this.parameterList.Name = "parameterList";
            this.parameterList.SelectedColor = System.Drawing.Color.LightBlue;
            this.parameterList.SelectedIndex = -1;
            this.parameterList.ShowBottomSeparator = false;
            this.parameterList.ShowTopSeparator = true;
            this.parameterList.TextMargin = 5;
            // helpLabel
            resources.ApplyResources(this.helpLabel, "helpLabel");
            this.helpLabel.Name = "helpLabel";
            // ConfigureAdapterControlScreenView
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.helpLabel);
            this.Controls.Add(this.titledLabel1);
            this.Controls.Add(this.infoTextLabel);
            this.Controls.Add(this.parameterList);
            this.Name = "ConfigureAdapterControlScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion
    }
}
