/*
 * Shows the incomplete module's device functions and keeps them in step with the screen model.
 * When the model raises IncompleteMachineObjectChanged, the list is rebuilt with one row per
 * device function, and each row offers that function's candidate replacements. Editing a row flips
 * the model's IsInEditMode. Leaving the edit writes the chosen replacement back through
 * SetReplacementForDeviceFunction. Other property names only refresh labels, the title or the
 * rows' read-only state.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.LocalTerminal.Application.Utilities;
    using Telbezo.Palplus.LocalTerminal.CustomControls;

    /// <summary>
    /// View of a <see cref="ServiceIssueIncompleteModuleScreenModel"/>
    /// </summary>
    public class ServiceIssueIncompleteModuleScreenView : ApplicationScreenViewBase
    {
        /// <summary>
        /// Logging instance.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(ServiceIssueIncompleteModuleScreenView).FullName);
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lblInfoText;

        private FormattedListView listDeviceFunctions;
        private System.Windows.Forms.Label lblHelpText;
        private TitledLabel lblTitle;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ServiceIssueIncompleteModuleScreenView()
        {
            this.InitializeComponent();
            // reset screen control navigation
            this.UseScreenControlNavigation = false;

            this.lblInfoText.Font = DefaultFontRegular;
            this.listDeviceFunctions.Font = DefaultFontRegular;
            this.lblTitle.Font = SmallDefaultFontRegular;
            this.lblHelpText.Font = DefaultFontRegular;

            this.lblInfoText.UseCompatibleTextRendering = true;
            this.lblHelpText.UseCompatibleTextRendering = true;
        }

        /// <summary>
        /// Gets the screen model.
        /// </summary>
        public ServiceIssueIncompleteModuleScreenModel IncompleteModuleScreenModel
        {
            // Null when the bound model is of another type.
            get { return this.ScreenModel as ServiceIssueIncompleteModuleScreenModel; }
        }

        /// <summary>
        /// Handles changed property in the screen model.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(ServiceIssueIncompleteModuleScreenModel.IncompleteMachineObjectChanged))
            {
                // Updates are suspended so that clearing and refilling the list is redrawn only
                // once, at ResumeUpdates.
                this.listDeviceFunctions.SuspendUpdates();
                this.listDeviceFunctions.Clear();

                foreach (var keyValuePair in this.IncompleteModuleScreenModel.DeviceFunctionsList)
                {
                    var enumListViewItem = new EnumListViewItem();

                    // The whole key/value pair is kept on the row, so HandleReplacementEdited can
                    // later read the device function key back from it.
                    enumListViewItem.DataObject = keyValuePair;
                    // remove the separator used in the build of the device function string
                    string deviceFunctionText = ModelTranslations.ResolveText(Telbezo.Palplus.Resources.TerminalResources.ResourceManager, "DeviceFunction", keyValuePair.Key.Replace("-", string.Empty), string.Empty) ?? keyValuePair.Key.Replace("-", string.Empty);
                    // Hyphens are stripped before the resource lookup. If ResolveText returns
                    // null, the stripped key itself is shown, so a key such as "A-B" falls back to
                    // "AB".
                    enumListViewItem.Caption = FormattingHelper.TrimString(deviceFunctionText, 20);
                    
                    // Each row reports edit start and end through this handler, which drives the
                    // model's edit mode.
                    enumListViewItem.EditModeChanged += this.HandleReplacementEdited;

                    var correspondingListOfReplacements = keyValuePair.Value.ToList();
                    foreach (var correspondingReplacement in correspondingListOfReplacements)
                    {
                        enumListViewItem.AddOption(correspondingReplacement, FormattingHelper.TrimString(correspondingReplacement.ObjectName, 32));
                    }

                    // Preselects the replacement the model has stored for this function, which
                    // HandleScreenCreated seeds with the first candidate.
                    enumListViewItem.SelectedValue = this.IncompleteModuleScreenModel.GetReplacementForDeviceFunction(keyValuePair.Key);
                    
                    // Add it to the list
                    this.listDeviceFunctions.AddItem(enumListViewItem);
                }

                // The selection starts on the first row after each rebuild.
                this.listDeviceFunctions.SelectedIndex = 0;

                // Reset the updates
                this.listDeviceFunctions.ResumeUpdates(true);
            }
            else if (e.PropertyName.Equals("CanBeEdited"))
            {
                this.listDeviceFunctions.SuspendUpdates();
                
                // The info text is refreshed here as well, so the label matches the model when
                // editing is switched on or off.
                this.lblInfoText.Text = this.IncompleteModuleScreenModel.InfoText;
                foreach (FormattedListViewItem item in this.listDeviceFunctions.Items)
                {
                    // Rows become read-only whenever the model reports that it cannot be edited.
                    item.IsReadOnly = !this.IncompleteModuleScreenModel.CanBeEdited;
                }

                this.listDeviceFunctions.ResumeUpdates(true);
            }
            else if (e.PropertyName.Equals("InfoText"))
            {
                this.lblInfoText.Text = this.IncompleteModuleScreenModel.InfoText;
            }
            else if (e.PropertyName.Equals(ServiceIssueIncompleteModuleScreenModel.HelpTextChanged))
            {
                this.lblHelpText.Text = this.IncompleteModuleScreenModel.HelpText;
            }
            else if (e.PropertyName.Equals("TitleText"))
            {
                // The title label shows the model's Title as its heading, with the incomplete
                // object's name as its text.
                this.lblTitle.Title = this.IncompleteModuleScreenModel.Title;
                this.lblTitle.Text = this.IncompleteModuleScreenModel.TitleDescription;
            }
        }

        /// <summary>
        /// Updates the selected replacement if it has been changed.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event data.</param>
        private void HandleReplacementEdited(object sender, EventArgs e)
        {
            var listViewItem = sender as EnumListViewItem;

            if (listViewItem != null)
            {
                // IsEditing false means the edit has just ended, so the value is committed. True
                // means an edit has just begun.
                if (!listViewItem.IsEditing)
                {
                    var selectedReplacement = listViewItem.SelectedValue as Telbezo.Palplus.Base.MachineObjectReference;
                    // The cast holds because the rows are built with exactly this pair type as
                    // DataObject.
                    var deviceFunction = ((KeyValuePair<String, List<Telbezo.Palplus.Base.MachineObjectReference>>)listViewItem.DataObject).Key;

                    // A null selection is not stored, so the function keeps its earlier
                    // replacement. Edit mode is still cleared below.
                    if (selectedReplacement != null)
                    {
                        this.IncompleteModuleScreenModel.SetReplacementForDeviceFunction(deviceFunction, selectedReplacement);
                    }

                    // Clearing edit mode lets the model's OK action become executable again.
                    this.IncompleteModuleScreenModel.IsInEditMode = false;
                }
                else
                {
                    // While a row is being edited, the model blocks saving, the stop button and
                    // the two-function-button combination.
                    this.IncompleteModuleScreenModel.IsInEditMode = true;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInfoText = new System.Windows.Forms.Label();
            this.listDeviceFunctions = new CustomControls.FormattedListView();
            this.lblHelpText = new System.Windows.Forms.Label();
            this.lblTitle = new CustomControls.TitledLabel();
            this.SuspendLayout();
            // 
            // lblInfoText
            // 
            this.lblInfoText.Location = new System.Drawing.Point(3, 21);
            this.lblInfoText.Name = "lblInfoText";
            this.lblInfoText.Size = new System.Drawing.Size(234, 45);
            this.lblInfoText.Text = "lblInfoText";
            // 
            // listDeviceFunctions
            // 
            this.listDeviceFunctions.BackColor = System.Drawing.SystemColors.Window;
            this.listDeviceFunctions.DrawGrid = true;
            this.listDeviceFunctions.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.listDeviceFunctions.ItemHeight = 24;
            this.listDeviceFunctions.Location = new System.Drawing.Point(0, 69);
            this.listDeviceFunctions.Name = "listDeviceFunctions";
            this.listDeviceFunctions.SelectedColor = System.Drawing.Color.LightBlue;
            this.listDeviceFunctions.ShowTopSeparator = true;
            this.listDeviceFunctions.Size = new System.Drawing.Size(240, 126);
            this.listDeviceFunctions.TabIndex = 1;
            this.listDeviceFunctions.TextMargin = 5;
            // 
            // lblHelpText
            // 
            this.lblHelpText.Location = new System.Drawing.Point(3, 198);
            this.lblHelpText.Name = "lblHelpText";
            this.lblHelpText.Size = new System.Drawing.Size(234, 70);
            this.lblHelpText.Text = "lblHelpText";
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.Window;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.DrawLine = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(240, 18);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.TabStop = false;
            this.lblTitle.TextMargin = 3;
            this.lblTitle.Title = "Title";
            // 
            // ServiceIssueIncompleteModuleScreenView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblHelpText);
            this.Controls.Add(this.listDeviceFunctions);
            this.Controls.Add(this.lblInfoText);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Name = "ServiceIssueIncompleteModuleScreenView";
            this.Size = new System.Drawing.Size(240, 270);
            this.ResumeLayout(false);
        }
    }
}
