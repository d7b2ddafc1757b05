/*
 * Shows a module from the model that is reported as missing and lets the user pick its replacement
 * from the options of a single list row. The view reacts to property-change notifications from
 * ServiceIssueMissingModuleScreenModel, matched by literal property names, and rebuilds or updates
 * its controls accordingly. Edits flow back through HandleReplacementEdited, which writes the
 * chosen replacement and the edit-mode flag into the model.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class ServiceIssueMissingModuleScreenView : ApplicationScreenViewBase
    {
        private const float DesignDpi = 96;

        private IContainer components;
        private Label infoTextLabel;
        private FormattedListView deviceFunctionsList;
        private Label label1;
        private TitledLabel titledLabel1;

        /// <exclude/>
        public ServiceIssueMissingModuleScreenView()
        {
            InitializeComponent();
            UseScreenControlNavigation = false;
            SetFont();

            infoTextLabel.UseCompatibleTextRendering = true;
            label1.UseCompatibleTextRendering = true;
        }

        /// <summary>
        /// Font sizes are divided by the ratio of the screen's horizontal DPI to the 96 DPI design
        /// value. For example, at 120 DPI the factor is 1.25, so the 10-point fonts become 8 points
        /// and the 8-point title becomes 6.4 points.
        /// </summary>
        private void SetFont()
        {
            using (var graphicsContext = CreateGraphics())
            {
                if (graphicsContext.DpiX >= 0)
                {
                    var dpiFactor = graphicsContext.DpiX / DesignDpi;
                    titledLabel1.Font = new Font("Tahoma", 8f / dpiFactor, FontStyle.Regular);
                    deviceFunctionsList.Font = new Font("Tahoma", 10f / dpiFactor, FontStyle.Regular);
                    infoTextLabel.Font = new Font("Tahoma", 10f / dpiFactor, FontStyle.Regular);
                    label1.Font = new Font("Tahoma", 10f / dpiFactor, FontStyle.Regular);
                }
                else
                {
                    // For a negative DPI reading the designer sizes are used unchanged.
                    titledLabel1.Font = new Font("Tahoma", 8f, FontStyle.Regular);
                    deviceFunctionsList.Font = new Font("Tahoma", 10f, FontStyle.Regular);
                    infoTextLabel.Font = new Font("Tahoma", 10f, FontStyle.Regular);
                    label1.Font = new Font("Tahoma", 10f, FontStyle.Regular);
                }
            }
        }

        /// <exclude/>
        public ServiceIssueMissingModuleScreenModel MissingModuleScreenModel
        {
            get { return ScreenModel as ServiceIssueMissingModuleScreenModel; }
        }

        /// <exclude/>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A new missing object replaces the whole list with one item. Its caption is the
            // object's name passed through TrimString with a limit of 20, and each replacement
            // candidate becomes an option trimmed with a limit of 32.
            if (e.PropertyName.Equals("MissingMachineObject"))
            {
                deviceFunctionsList.SuspendUpdates();

                infoTextLabel.Text = MissingModuleScreenModel.InfoText;
                deviceFunctionsList.Clear();

                var listItem = new EnumListViewItem();
                listItem.Caption = FormattingHelper.TrimString(MissingModuleScreenModel.MissingMachineObject.ObjectName, 20);
                // The edit handler is attached to each newly built item so that changes to the
                // selection reach the model.
                listItem.EditModeChanged += HandleReplacementEdited;
                // ToList snapshots the candidates before the options are added.
                foreach (var obj in MissingModuleScreenModel.ReplacementCandidates.ToList())
                {
                    listItem.AddOption(obj, FormattingHelper.TrimString(obj.ObjectName, 32));
                }
                // Preselects the model's current replacement, then selects the only row.
                listItem.SelectedValue = MissingModuleScreenModel.SelectedReplacement;
                deviceFunctionsList.AddItem(listItem);
                deviceFunctionsList.SelectedIndex = 0;

                deviceFunctionsList.ResumeUpdates(true);
            }
            else if (e.PropertyName.Equals("CanBeEdited"))
            {
                deviceFunctionsList.SuspendUpdates();

                infoTextLabel.Text = MissingModuleScreenModel.InfoText;

                // Each row becomes read-only while the model reports it cannot be edited, and
                // editable otherwise; the info text is refreshed within the same suspended update.
                foreach (var item in deviceFunctionsList.Items)
                {
                    item.IsReadOnly = !MissingModuleScreenModel.CanBeEdited;
                }

                deviceFunctionsList.ResumeUpdates(true);
            }
            else if (e.PropertyName.Equals("InfoText"))
            {
                infoTextLabel.Text = MissingModuleScreenModel.InfoText;
            }
            else if (e.PropertyName.Equals("HelpText"))
            {
                label1.Text = MissingModuleScreenModel.HelpText;
            }
            else if (e.PropertyName.Equals("TitleText"))
            {
                titledLabel1.Title = MissingModuleScreenModel.Title;
                titledLabel1.Text = MissingModuleScreenModel.TitleDescription;
            }
        }

        /// <summary>
        /// Leaving edit mode copies the chosen option back to the model only when it is a
        /// MachineObjectReference, so a null or other value keeps the previous replacement;
        /// IsInEditMode is cleared either way. Entering edit mode sets IsInEditMode.
        /// </summary>
        private void HandleReplacementEdited(object sender, EventArgs e)
        {
            var item = sender as EnumListViewItem;
            if (item != null)
            {
                if (!item.IsEditing)
                {
                    var newReplacement = item.SelectedValue as MachineObjectReference;
                    if (newReplacement != null)
                    {
                        MissingModuleScreenModel.SelectedReplacement = newReplacement;
                    }
                    MissingModuleScreenModel.IsInEditMode = false;
                }
                else
                {
                    MissingModuleScreenModel.IsInEditMode = true;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is released here; the base class disposes the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.infoTextLabel = new System.Windows.Forms.Label();
            this.deviceFunctionsList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.label1 = new System.Windows.Forms.Label();
            this.titledLabel1 = new Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel();
            this.SuspendLayout();
            // 
            // infoTextLabel
            // 
            this.infoTextLabel.Location = new System.Drawing.Point(3, 21);
            this.infoTextLabel.Name = "infoTextLabel";
            this.infoTextLabel.Size = new System.Drawing.Size(234, 51);
            this.infoTextLabel.Text = "label1";
            // 
            // deviceFunctionsList
            // 
            this.deviceFunctionsList.BackColor = System.Drawing.SystemColors.Window;
            this.deviceFunctionsList.DrawGrid = true;
            this.deviceFunctionsList.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.deviceFunctionsList.ItemHeight = 24;
            this.deviceFunctionsList.Location = new System.Drawing.Point(0, 75);
            this.deviceFunctionsList.Name = "deviceFunctionsList";
            this.deviceFunctionsList.SelectedColor = System.Drawing.Color.LightBlue;
            this.deviceFunctionsList.ShowTopSeparator = true;
            this.deviceFunctionsList.Size = new System.Drawing.Size(240, 28);
            this.deviceFunctionsList.TabIndex = 1;
            this.deviceFunctionsList.Text = "formattedListView1";
            this.deviceFunctionsList.TextMargin = 5;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 135);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(234, 90);
            this.label1.Text = "helpText";
            // 
            // titledLabel1
            // 
            this.titledLabel1.BackColor = System.Drawing.SystemColors.Window;
            this.titledLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.titledLabel1.DrawLine = true;
            this.titledLabel1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.titledLabel1.Location = new System.Drawing.Point(0, 0);
            this.titledLabel1.Name = "titledLabel1";
            this.titledLabel1.Size = new System.Drawing.Size(240, 18);
            this.titledLabel1.TabIndex = 4;
            this.titledLabel1.TabStop = false;
            this.titledLabel1.TextMargin = 3;
            this.titledLabel1.Title = "Title";
            // 
            // ServiceIssueMissingModuleScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.titledLabel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.deviceFunctionsList);
            this.Controls.Add(this.infoTextLabel);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Name = "ServiceIssueMissingModuleScreenView";
            this.Size = new System.Drawing.Size(240, 270);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
