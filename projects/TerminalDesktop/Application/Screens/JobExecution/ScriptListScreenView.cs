/*
 * Lists the stored script names from ScriptListScreenModel and reports the selected one back to
 * the model. When the model raises ScriptListChanged, the list is rebuilt from ScriptList, which
 * the model returns in alphabetical order. Each name is split at dots into a caption: "Pick.Place"
 * becomes "Pick (Place)", "Pick" stays "Pick", and "a.b.c" becomes "a (b)". Items carry the full
 * name as DataObject and have only a selection handler, so choosing an item just sets the model's
 * SelectedScript. After a rebuild the view restores the earlier selection by caption, or else
 * selects the first item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using NLog;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    /// <summary>
    /// Defines a list showing the stored scripts.
    /// </summary>
    public class ScriptListScreenView : ApplicationScreenViewBase
    {
        #region Construction and Initialization

        /// <summary>
        /// The logging instance.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(ScriptListScreenView).FullName);

        private System.ComponentModel.IContainer components;
        private Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView scriptListContainer;

        /// <summary>
        /// Initialize a new instance of the <see cref="ScriptListScreenView"/> class.
        /// </summary>
        public ScriptListScreenView()
        {
            // The designer must create scriptListContainer before the font below can be applied to
            // it.
            InitializeComponent();

            UseScreenControlNavigation = false;

            scriptListContainer.Font = DefaultFontRegular;
        }

        #endregion

        /// <summary>
        /// the screen model of this view.
        /// </summary>
        public ScriptListScreenModel ScriptListScreenModel
        {
            // Yields null if the attached model is of another type; the handlers below rely on the
            // matching model.
            get { return ScreenModel as ScriptListScreenModel; }
        }

        /// <summary>
        /// Sets SelectedScript from an item's string DataObject. A non-item sender clears it. An
        /// item without a string DataObject leaves it unchanged.
        /// </summary>
        private void HandleSelectionChanged(object sender, EventArgs e)
        {
            if (sender is FormattedListViewItem sfi)
            {
                if (sfi.DataObject is string selectedScript)
                {
                    ScriptListScreenModel.SelectedScript = selectedScript;
                }
            }
            else
            {
                ScriptListScreenModel.SelectedScript = null;
            }
        }

        #region IApplicationScreenView implementation

        /// <summary>
        /// Gets called when a property on the screen model has changed.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Additional event arguments.</param>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(ScriptListScreenModel.ScriptListChanged))
            {
                // Captured before Clear, because clearing drops the selected item.
                String previousSelectedItemCaption = scriptListContainer.SelectedItem == null ? null : scriptListContainer.SelectedItem.Caption;
                // Must stay paired with ResumeUpdates at the end; a new return in between would
                // leave the list suspended.
                scriptListContainer.SuspendUpdates();
                scriptListContainer.Clear();

                foreach (string script in ScriptListScreenModel.ScriptList)
                {
                    // Only the first two dot-separated parts are used. An empty name gives a
                    // single empty part and an empty caption.
                    List<string> nameParts = script.Split('.').ToList();
                    StringBuilder caption = new StringBuilder(nameParts[0]);
                    if (nameParts.Count > 1)
                    {
                        caption.Append(" (");
                        caption.Append(nameParts[1]);
                        caption.Append(")");
                    }

                    // The restore loop below compares these trimmed captions, so names that share
                    // the same trimmed caption resolve to the first one in sorted order.
                    string trimmedCaption = FormattingHelper.TrimString(caption.ToString(), 35);
                    ButtonListViewItem listViewItem = new ButtonListViewItem()
                    {
                        Caption = trimmedCaption
                    };
                    listViewItem.SelectionChanged += this.HandleSelectionChanged;
                    // The full stored name, not the shortened caption, is what reaches the model
                    // on selection.
                    listViewItem.DataObject = script;
                    scriptListContainer.AddItem(listViewItem);
                }

                if (previousSelectedItemCaption != null)
                {
                    int index = 0;
                    bool itemWasFound = false;
                    // index stops at the first matching caption; without a match it equals the
                    // item count and is replaced by 0 below.
                    foreach (FormattedListViewItem item in scriptListContainer.Items)
                    {
                        if (item.Caption == previousSelectedItemCaption)
                        {
                            itemWasFound = true;
                            break;
                        }
                        index++;
                    }

                    if (scriptListContainer.Count > 0)
                    {
                        // Example: previous caption "Pick (Place)", sorted names "Clean",
                        // "Pick.Place", so the index is 1.
                        scriptListContainer.SelectedIndex = itemWasFound ? index : 0;
                    }
                    else
                    {
                        scriptListContainer.SelectedIndex = -1;
                        // Clears the model's selection as well, because the model would otherwise
                        // still name a script that is no longer listed.
                        ScriptListScreenModel.SelectedScript = null;
                    }
                }
                else
                {
                    // With nothing previously selected, the first script is selected if any exist.
                    // An empty list changes nothing.
                    if (scriptListContainer.Count > 0)
                    {
                        scriptListContainer.SelectedIndex = 0;
                    }
                }

                scriptListContainer.ResumeUpdates(true);
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // This is the standard dispose pattern: designer components are released only when
            // disposing explicitly.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScriptListScreenView));
            this.scriptListContainer = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.SuspendLayout();
            // 
            // scriptListContainer
            // 
            this.scriptListContainer.BackColor = System.Drawing.SystemColors.Window;
            this.scriptListContainer.DrawGrid = true;
            resources.ApplyResources(this.scriptListContainer, "scriptListContainer");
            this.scriptListContainer.ItemHeight = 24;
            this.scriptListContainer.Name = "scriptListContainer";
            this.scriptListContainer.SelectedColor = System.Drawing.Color.LightBlue;
            // 
            // ScriptListScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.scriptListContainer);
            this.Name = "ScriptListScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion
    }
}
