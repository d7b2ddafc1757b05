/*
 * Shows a list of unavailable tools, each with a drop-down of matching machine objects that can
 * replace it, and passes the user's choice back to the screen model. The model announces changes
 * through property-change notifications. The view moves these onto the UI thread with BeginInvoke
 * and rebuilds the list from the model's UnavailableTools whenever "UnavailTools" is announced.
 * Ending the edit of a row hands that row's tool and chosen replacement to ReplaceUnavailTool, and
 * a "Cancelled" notification cancels an edit still open on the selected row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class ReplaceUnavailToolsScreenView : ApplicationScreenViewBase
    {
        /// <summary>
        /// Tracks whether the screen has been shown before: it starts as "Already" and ScreenShown
        /// switches it to "Done" on the first show.
        /// </summary>
        string alreadyShown = "Already";

        public ReplaceUnavailToolsScreenView()
            {
                InitializeComponent();
    
                this.UseScreenControlNavigation = false;

                this.unavailToolsList.Font = DefaultFontRegular;
                this.helpTextLabel.Font    = DefaultFontRegular;
                this.InfoTextLabel.Font    = DefaultFontRegular;

                this.infoTextLabel.UseCompatibleTextRendering = true;
                this.helpTextLabel.UseCompatibleTextRendering = true;
			

            }

		internal ReplaceUnavailToolsScreenModel ReplaceUnavailToolsScreenModel
        {
          get
          {
             // Yields null when ScreenModel is missing or of another type, so callers that
             // dereference it depend on the screen being bound to a
             // ReplaceUnavailToolsScreenModel.
             return ScreenModel as ReplaceUnavailToolsScreenModel;
          }
        }
#region events
        protected override void ScreenShown(object sender, EventArgs args)
        {
            base.ScreenShown(sender, args);
            // Only the second and later shows force a repaint. Invalidate marks the whole control
            // dirty and Update paints it at once, so content rebuilt while the screen was hidden
            // is drawn immediately.
            if(alreadyShown.Equals("Done") )
            {
                this.Invalidate();
                this.Update();
            }
			else
            {
                this.alreadyShown = "Done";
            }
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("InfoText"))
            {
				// The text is read here, on the thread raising the notification, and only the
				// label assignment is queued to the UI thread, so the label gets the value current
				// when the event fired.
				var infoText = this.ReplaceUnavailToolsScreenModel.InfoText;
                this.BeginInvoke((Action) (() => { InfoTextLabel.Text = infoText; }));
            }

            if (e.PropertyName.Equals("UnavailTools"))
            {
                // RefreshList runs later on the UI thread; several notifications in a row queue
                // several rebuilds.
                this.BeginInvoke((Action)RefreshList);
            }

            if (e.PropertyName.Equals("Cancelled"))
            {
                // Only an edit open on the currently selected row is cancelled; other rows are
                // left alone.
                var item = UnavailToolsList.SelectedItem as ParameterFormattedListViewItem;
                if (item != null && item.IsEditing)
                {
                    item.CancelEdit();
                }
            }
        }

        private void RefreshList()
        {
            // Remember selection to be able to reselect it later
            string selectedItem = (UnavailToolsList.SelectedItem != null) ? UnavailToolsList.SelectedItem.Caption : null;
            // Updates stay suspended while the list is cleared and refilled, and
            // ResumeUpdates(true) redraws once afterwards.
            UnavailToolsList.SuspendUpdates();
            // refresh List
            UnavailToolsList.Clear();
            CreateView();
            UnavailToolsList.ResumeUpdates(true);
            UnavailToolsList.Focus();

            // Selection is restored by caption, not by index, because the rebuilt list can hold
            // different rows. Example: rows A, B, C with B selected; if the model now yields only
            // A and C, no caption matches and index 0 (A) is selected; if the list comes back
            // empty the index becomes -1. With no earlier selection the first row is selected
            // whenever one exists.
            if (selectedItem != null)
            {
                int i = 0;
                bool found = false;
                foreach (FormattedListViewItem item in UnavailToolsList.Items)
                {
                    if (item.Caption == selectedItem)
                    {
                        found = true;
                        break;
                    }
                    i++;
                }

                if (UnavailToolsList.Count > 0)
                {
                    UnavailToolsList.SelectedIndex = found ? i : 0;
                }
                else
                {
                    UnavailToolsList.SelectedIndex = -1;
                }
            }
            else if (UnavailToolsList.Count > 0)
            {
                UnavailToolsList.SelectedIndex = 0;
            }
        }
#endregion

        private void CreateView()
        {
            CreateListView();
            // Leaves the list without a selection after filling; RefreshList, its caller, then
            // sets the final index.
            UnavailToolsList.SelectedIndex = -1;
        }

        private void CreateListView()
        {
              if  (this.ReplaceUnavailToolsScreenModel != null)
           {
             // Each entry's key becomes the row caption. Value.Item1 is the unavailable tool,
             // stored as DataObject and used to look up candidates, and Value.Item2 is the
             // replacement currently chosen.
             foreach (var unavailToolEntry in this.ReplaceUnavailToolsScreenModel.UnavailableTools)
            {
                EnumListViewItem listItem = new EnumListViewItem();

                listItem.DataObject          = unavailToolEntry.Value.Item1;
                listItem.Caption             = unavailToolEntry.Key;
                listItem.EditModeChanged    += HandleEditModeChanged;
                listItem.IsReadOnly          = false;

                // The first option is always null, shown with the null-reference caption, so a row
                // can be set to no replacement; HandleEditModeChanged then passes null to
                // ReplaceUnavailTool.
                listItem.AddOption(null, TerminalResources.FieldContent_NullReference);
                listItem.SelectedValue       = unavailToolEntry.Value.Item2;

                IEnumerable<MachineObjectReference> machineObjects = this.ReplaceUnavailToolsScreenModel.GetMatchingMachineObjects(unavailToolEntry.Value.Item1);
                bool addedSomeOptions = false;
                foreach (MachineObjectReference machineObject in machineObjects)
                {
                    if (machineObject != null)
                    {
                        listItem.AddOption(machineObject, machineObject.ObjectName);
                        addedSomeOptions = true;
                    }
                }
                // A tool with no non-null matching machine object gets no row at all, so it cannot
                // be chosen on this screen.
                if (addedSomeOptions)
                {
                    this.unavailToolsList.AddItem(listItem);
                }
            }
           }
        }

        private void HandleEditModeChanged(object sender, EventArgs e)
        {
            EnumListViewItem item = sender as EnumListViewItem;
            // Acts only when an edit ends (IsEditing false), not when it starts. The casts hold
            // because CreateListView stores MachineObjectReference values, or the null option, in
            // DataObject and the options.
            if (item != null && !item.IsEditing)
            {
                ReplaceUnavailToolsScreenModel.ReplaceUnavailTool((MachineObjectReference)item.DataObject,
                                                                  (MachineObjectReference)item.SelectedValue);
            }
        }

        /// <summary>
        /// Accessors the other methods use instead of the designer fields.
        /// </summary>
        private FormattedListView UnavailToolsList { get { return this.unavailToolsList; } }
        private Label InfoTextLabel { get { return this.infoTextLabel; } }

        #region .Net Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReplaceUnavailToolsScreenView));
            this.infoTextLabel = new System.Windows.Forms.Label();
            this.unavailToolsList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.helpTextLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // infoTextLabel
            // 
            resources.ApplyResources(this.infoTextLabel, "infoTextLabel");
            this.infoTextLabel.Name = "infoTextLabel";
            // 
            // unavailToolsList
            // 
            this.unavailToolsList.BackColor = System.Drawing.SystemColors.Window;
            this.unavailToolsList.DrawGrid = true;
            resources.ApplyResources(this.unavailToolsList, "unavailToolsList");
            this.unavailToolsList.ItemHeight = 24;
            this.unavailToolsList.Name = "unavailToolsList";
            this.unavailToolsList.SelectedColor = System.Drawing.Color.LightBlue;
            this.unavailToolsList.ShowTopSeparator = true;
            this.unavailToolsList.TextMargin = 5;
            // 
            // helpTextLabel
            // 
            resources.ApplyResources(this.helpTextLabel, "helpTextLabel");
            this.helpTextLabel.Name = "helpTextLabel";
            // 
            // ReplaceUnavailToolsScreenView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.infoTextLabel);
            this.Controls.Add(this.unavailToolsList);
            this.Controls.Add(this.helpTextLabel);
            this.Name = "ReplaceUnavailToolsScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }


        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label infoTextLabel;
        private System.Windows.Forms.Label helpTextLabel;
        /// <summary>
        /// The list that CreateListView fills and RefreshList rebuilds; it is created in
        /// InitializeComponent.
        /// </summary>
        private FormattedListView unavailToolsList;
        #endregion
    }
}
