/*
 * Presents the regional-settings model as a two-row parameter list, with an info label above and a
 * help label below. The UI culture row comes first and the formatting culture row second. Model
 * notifications arrive in HandlePropertyChanged, which fills each row's options on first use and
 * then mirrors the selected culture, the read-only state and the texts. When the user finishes
 * editing a row, HandleEditModeChanged writes the chosen CultureInfo back to the model.
 * HandleParameterSelected keeps the model's SelectedFieldIndex in step with the highlighted row,
 * so later refreshes restore it.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Implements the view for setting regional settings.
    /// </summary>
    public class SetRegionalSettingsScreenView : ApplicationScreenViewBase
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.SetRegionalSettingsScreenView");

        private readonly EnumListViewItem uiCultureControl;
        private readonly EnumListViewItem cultureControl;

        private System.ComponentModel.IContainer components;

        #region Constructor

        /// <summary>
        /// Instantiates a SetRegionalSettingsScreenView
        /// </summary>
        public SetRegionalSettingsScreenView()
        {
            InitializeComponent();
            UseScreenControlNavigation = false;

            // Rows are added in this order, so index 0 is the UI culture and index 1 the
            // formatting culture, which is what SelectedFieldIndex refers to.
            this.uiCultureControl = new EnumListViewItem();
            this.uiCultureControl.SelectionChanged += this.HandleParameterSelected;
            this.uiCultureControl.EditModeChanged += this.HandleEditModeChanged;
            this.uiCultureControl.Caption = Telbezo.Palplus.Resources.TerminalResources.FieldName_UICulture;
            this.parameterList.AddItem(this.uiCultureControl);
            
            this.cultureControl = new EnumListViewItem();
            this.cultureControl.SelectionChanged += this.HandleParameterSelected;
            this.cultureControl.EditModeChanged += this.HandleEditModeChanged;
            this.cultureControl.Caption = Telbezo.Palplus.Resources.TerminalResources.FieldName_Culture;
            this.parameterList.AddItem(this.cultureControl);

            // These fonts replace the fixed Tahoma font set in InitializeComponent, which has
            // already run.
            this.parameterList.Font = base.DefaultFontRegular;
            this.helpText.Font = base.DefaultFontRegular;
            this.infoTextLabel.Font = base.DefaultFontRegular;

            this.infoTextLabel.UseCompatibleTextRendering = true;
            this.helpText.UseCompatibleTextRendering = true;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Returns a strongly typed SetRegionalSettingsScreenModel
        /// </summary>
        public SetRegionalSettingsScreenModel SetRegionalSettingsScreenModel
        {
            get { return this.ScreenModel as SetRegionalSettingsScreenModel; }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Called when the screen model has raised a changed-event for any property.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event arguments</param>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Updates stay suspended for the whole handler and resume once at the end, so the list
            // is redrawn once per notification.
            this.parameterList.SuspendUpdates();

            if (e.PropertyName.Equals(SetRegionalSettingsScreenModel.UICultureChanged))
            {
                // The row is read-only exactly when the model reports it cannot be edited.
                this.uiCultureControl.IsReadOnly = this.SetRegionalSettingsScreenModel.CanBeEdited ? false : true;
                // Options are filled only on the first notification, after the model has loaded
                // its lists; later notifications only move the selection. Each option keeps the
                // CultureInfo as its value and shows its EnglishName.
                if (this.uiCultureControl.OptionsCount == 0)
                {
                    foreach (CultureInfo culture in this.SetRegionalSettingsScreenModel.UICultures)
                    {
                        this.uiCultureControl.AddOption(culture, culture.EnglishName);
                    }
                }
                this.uiCultureControl.SelectedValue = this.SetRegionalSettingsScreenModel.UICulture;
                // The highlighted row is reset from the model's SelectedFieldIndex after every
                // culture refresh.
                this.parameterList.SelectedIndex = this.SetRegionalSettingsScreenModel.SelectedFieldIndex;
            }
            else if (e.PropertyName.Equals(SetRegionalSettingsScreenModel.CultureChanged))
            {
                this.cultureControl.IsReadOnly = this.SetRegionalSettingsScreenModel.CanBeEdited ? false : true;

                if (this.cultureControl.OptionsCount == 0)
                {
                    foreach (CultureInfo culture in this.SetRegionalSettingsScreenModel.Cultures)
                    {
                        this.cultureControl.AddOption(culture, culture.EnglishName);
                    }
                }
                this.cultureControl.SelectedValue = this.SetRegionalSettingsScreenModel.Culture;
                this.parameterList.SelectedIndex = this.SetRegionalSettingsScreenModel.SelectedFieldIndex;
            }
            else if (e.PropertyName.Equals(SetRegionalSettingsScreenModel.CanBeEditedChanged))
            {
                // CanBeEditedChanged comes from the base model and enables or disables the whole
                // list.
                this.parameterList.Enabled = this.SetRegionalSettingsScreenModel.CanBeEdited;
            }
            else if (e.PropertyName.Equals(SetRegionalSettingsScreenModel.InfoTextChanged))
            {
                this.infoTextLabel.Text = this.SetRegionalSettingsScreenModel.InfoText;
            }
            else if (e.PropertyName.Equals(SetRegionalSettingsScreenModel.HelpTextChanged))
            {
                this.helpText.Text = this.SetRegionalSettingsScreenModel.HelpText;
            }
            else if (e.PropertyName.Equals(SetRegionalSettingsScreenModel.EditingCancelled))
            {
                // Every list item is cast to ParameterFormattedListViewItem, and any item that is
                // still editing is cancelled.
                foreach (ParameterFormattedListViewItem itm in parameterList.Items)
                {
                    if (itm.IsEditing)
                    {
                        itm.CancelEdit();
                    }
                }
            }

            this.parameterList.ResumeUpdates(true);
        }

        #endregion
        #region private helper methods

        private void HandleParameterSelected(object sender, EventArgs e)
        {
            // Stored in the model so that later culture refreshes select the same row again.
            this.SetRegionalSettingsScreenModel.SelectedFieldIndex = parameterList.SelectedIndex;
        }

        private void HandleEditModeChanged(object sender, EditModeEventArgs e)
        {
            EnumListViewItem item = sender as EnumListViewItem;

            // Only a finished edit is committed. Setting the model property raises a notification
            // that comes back through HandlePropertyChanged and re-selects the same value. The
            // cast relies on the options having been added with CultureInfo values.
            if (item != null && e.Reason == EditModeChangeReason.EndEdit)
            {
                if (item == this.uiCultureControl)
                {
                    this.SetRegionalSettingsScreenModel.UICulture = (CultureInfo)item.SelectedValue;
                }
                else if (item == this.cultureControl)
                {
                    this.SetRegionalSettingsScreenModel.Culture = (CultureInfo)item.SelectedValue;
                }
            }
        }
        #endregion

        #region Sonstiges

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">
        /// Disposes managed resources if set to <c>true</c>.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private methods

        private void InitializeComponent()
        {
            this.infoTextLabel = new System.Windows.Forms.Label();
            this.parameterList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.helpText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // infoTextLabel
            // 
            this.infoTextLabel.Location = new System.Drawing.Point(3, 3);
            this.infoTextLabel.Name = "infoTextLabel";
            this.infoTextLabel.Size = new System.Drawing.Size(234, 41);
            this.infoTextLabel.Text = "label1";
            // 
            // parameterList
            // 
            this.parameterList.BackColor = System.Drawing.SystemColors.Window;
            this.parameterList.DrawGrid = true;
            this.parameterList.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.parameterList.ItemHeight = 24;
            this.parameterList.Location = new System.Drawing.Point(0, 48);
            this.parameterList.Name = "parameterList";
            this.parameterList.SelectedColor = System.Drawing.Color.LightBlue;
            this.parameterList.ShowTopSeparator = true;
            this.parameterList.Size = new System.Drawing.Size(240, 146);
            this.parameterList.TabIndex = 1;
            this.parameterList.Text = "formattedListView1";
            this.parameterList.TextMargin = 5;
            // 
            // helpText
            // 
            this.helpText.Location = new System.Drawing.Point(3, 197);
            this.helpText.Name = "helpText";
            this.helpText.Size = new System.Drawing.Size(234, 70);
            this.helpText.Text = "helpText";
            // 
            // SetRegionalSettingsScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.helpText);
            this.Controls.Add(this.parameterList);
            this.Controls.Add(this.infoTextLabel);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Name = "SetRegionalSettingsScreenView";
            this.Size = new System.Drawing.Size(240, 270);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Created in InitializeComponent, which must run before the constructor adds rows and sets
        /// fonts.
        /// </summary>
        private System.Windows.Forms.Label infoTextLabel;
        private CustomControls.FormattedListView parameterList;
        private System.Windows.Forms.Label helpText;
        #endregion
    }
}
