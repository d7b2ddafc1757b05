/*
 * Shows the screen model's user actions as a list of buttons and passes the user's choice back to
 * the model. When the model raises the ActionList property change, the list is rebuilt: each
 * IUserAction becomes one item whose DataObject is that action. A selection change stores the
 * action in the model's SelectedAction, and a click calls the model's ShowDetails, which runs the
 * selected action through the controller. After each rebuild the view tries to keep the earlier
 * selection by matching captions, and otherwise selects the first item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using NLog;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;


namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    /// <summary>
    /// Defines a selection list showing the selectable script menu entries.
    /// </summary>
    public class LocalScriptMenuScreenView : ApplicationScreenViewBase
    {
        #region Construction and Initialization

        /// <summary>
        /// The logging instance.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(LocalScriptMenuScreenView).FullName);

        private System.ComponentModel.IContainer components;
        private Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView moduleListContainer;

        /// <summary>
        /// Initialize a new instance of the <see cref="LocalScriptMenuScreenView"/> class.
        /// </summary>
        public LocalScriptMenuScreenView()
        {
            // The designer must create moduleListContainer before the font can be assigned to it
            // below.
            InitializeComponent();

            UseScreenControlNavigation = false;

            // Provide custom list item font

            moduleListContainer.Font = DefaultFontRegular;
        }

        #endregion

        /// <summary>
        /// the screen model of this view.
        /// </summary>
        public LocalScriptMenuScreenModel LocalScriptMenuScreenModel
        {
            // Yields null when the attached screen model is not a LocalScriptMenuScreenModel, so
            // every handler below expects the matching model.
            get { return ScreenModel as LocalScriptMenuScreenModel; }
        }

        /// <summary>
        /// Gets called when a menu list item has been clicked.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Additional event arguments.</param>
        private void moduleListContainer_Enter(object sender, EventArgs e)
        {
            // Runs whatever action the model holds as selected; ShowDetails does nothing if no
            // action is selected or no controller is attached.
            LocalScriptMenuScreenModel.ShowDetails();
        }

        /// <summary>
        /// An item sender sets the model's SelectedAction only if its DataObject is an IUserAction;
        /// any other sender clears the selection. Each assignment raises the model's screen-changed
        /// notification.
        /// </summary>
        private void HandleSelectionChanged(object sender, EventArgs e)
        {
            if (sender is FormattedListViewItem sfi)
            {
                if (sfi.DataObject is IUserAction selectedAction)
                {
                    LocalScriptMenuScreenModel.SelectedAction = selectedAction;
                }
            }
            else
            {
                LocalScriptMenuScreenModel.SelectedAction = null;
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
            if (e.PropertyName.Equals(LocalScriptMenuScreenModel.ActionListChanged))
            {
                // Read before Clear, because clearing removes the selected item whose caption is
                // needed to restore the selection.
                String previousSelectedItemCaption = moduleListContainer.SelectedItem == null ? null : moduleListContainer.SelectedItem.Caption;
                // Paired with ResumeUpdates at the end of this block; any early exit added in
                // between would leave the list suspended.
                moduleListContainer.SuspendUpdates();
                moduleListContainer.Clear();

                foreach (IUserAction userAction in LocalScriptMenuScreenModel.ActionList)
                {
                    // Restoring the selection compares these trimmed captions, not the full action
                    // text, so two actions that trim to the same caption match the first one.
                    string trimmedTextName = FormattingHelper.TrimString(userAction.Text, 35);
                    ButtonListViewItem listViewItem = new ButtonListViewItem()
                    {
                        Caption = trimmedTextName
                    };
                    listViewItem.Click += this.moduleListContainer_Enter;
                    listViewItem.SelectionChanged += this.HandleSelectionChanged;
                    // Storing the action on the item lets HandleSelectionChanged get the action
                    // back without a lookup.
                    listViewItem.DataObject = userAction;
                    moduleListContainer.AddItem(listViewItem);
                }

                if (previousSelectedItemCaption != null)
                {
                    int index2 = 0;
                    bool itemWasFound = false;
                    // Linear search: index2 ends at the position of the first matching caption.
                    // With no match it ends at the item count and is then ignored.
                    foreach (FormattedListViewItem item in moduleListContainer.Items)
                    {
                        if (item.Caption == previousSelectedItemCaption)
                        {
                            itemWasFound = true;
                            break;
                        }
                        index2++;
                    }

                    if (moduleListContainer.Count > 0)
                    {
                        // Example: previous caption "Methods", rebuilt items Scripts, Methods,
                        // JobQueue, so the index is 1. A caption that has disappeared falls back
                        // to index 0.
                        moduleListContainer.SelectedIndex = itemWasFound ? index2 : 0;
                    }
                    else
                    {
                        // The rebuilt list is empty, so the selection is explicitly cleared.
                        moduleListContainer.SelectedIndex = -1;
                    }
                }
                else
                {
                    // With no previous selection, the first item is selected only if one exists.
                    // An empty list leaves SelectedIndex unchanged.
                    if (moduleListContainer.Count > 0)
                    {
                        moduleListContainer.SelectedIndex = 0;
                    }
                }

                moduleListContainer.ResumeUpdates(true);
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
            // This is the standard dispose pattern: container components are released only on an
            // explicit Dispose, not from a finalizer.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuleListScreenView));
            this.moduleListContainer = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.SuspendLayout();
            // 
            // moduleListContainer
            // 
            this.moduleListContainer.BackColor = System.Drawing.SystemColors.Window;
            this.moduleListContainer.DrawGrid = true;
            resources.ApplyResources(this.moduleListContainer, "moduleListContainer");
            this.moduleListContainer.ItemHeight = 24;
            this.moduleListContainer.Name = "moduleListContainer";
            this.moduleListContainer.SelectedColor = System.Drawing.Color.LightBlue;
            // 
            // ModuleListScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.moduleListContainer);
            this.Name = "ModuleListScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion
    }
}
