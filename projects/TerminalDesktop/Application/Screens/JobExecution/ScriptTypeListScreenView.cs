using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    /// <summary>
    /// A list based typed view showing the available script types.
    /// </summary>
    public class ScriptTypeListScreenView : ApplicationScreenViewBase
    {
        #region Construction and Initialization

        private System.ComponentModel.IContainer components;
        private Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView moduleTypeListContainer;

        /// <summary>
        /// Initializes a new instance of the ScriptTypeListScreenView class.
        /// </summary>
        public ScriptTypeListScreenView()
        {
            InitializeComponent();
            SetFont();

            UseScreenControlNavigation = false;
        }

        private void SetFont()
        {
            moduleTypeListContainer.Font = DefaultFontRegular;

            moduleTypeListContainer.CaptionFont = DefaultFontRegular;
        }

        #endregion

        /// <summary>
        /// The screen model for this view.
        /// </summary>
        public ScriptTypeListScreenModel ScriptTypeListScreenModel => ScreenModel as ScriptTypeListScreenModel;

        /// <summary>
        /// Called when a script type is clicked. Creates a method for the selected script.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">Additional event arguments</param>
        private void moduleListContainer_Enter(object sender, EventArgs e)
        {
            // Creates the method for whatever SelectedScriptType currently holds.
            // HandleSelectionChanged keeps that value in step with the list selection.
            ScriptTypeListScreenModel.CreateMethod();
        }

        /// <summary>
        /// The model is updated only when the sender is a ButtonListViewItem carrying a string. Any
        /// other sender leaves the previous selection in place.
        /// </summary>
        private void HandleSelectionChanged(object sender, EventArgs e)
        {
            if (sender is ButtonListViewItem sfi)
            {
                if (sfi.DataObject is string selectedScriptType)
                {
                    ScriptTypeListScreenModel.SelectedScriptType = selectedScriptType;
                }
            }
        }

        #region IApplicationScreenView implementation

        /// <summary>
        /// Called when a property on the screen model has changed.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Additional event arguments.</param>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(ScriptTypeListScreenModel.ScriptTypeListChanged))
            {
                moduleTypeListContainer.SuspendUpdates();
                moduleTypeListContainer.Clear();

                foreach (string scriptType in ScriptTypeListScreenModel.ScriptTypeList)
                {
                    // The full stored name is used as the caption, dots included and untrimmed,
                    // unlike the method and script lists.
                    string scriptName = scriptType;

                    ButtonListViewItem scriptTypeItem = new ButtonListViewItem()
                    {
                        Caption = scriptName
                    };

                    // A click creates a method right away; there is no separate confirm step.
                    scriptTypeItem.Click += moduleListContainer_Enter;
                    scriptTypeItem.SelectionChanged += HandleSelectionChanged;
                    scriptTypeItem.DataObject = scriptType;
                    moduleTypeListContainer.AddItem(scriptTypeItem);
                }

                // Preselects the first item whenever the list has entries. An empty list gets no
                // selection.
                if (moduleTypeListContainer.Count > 0)
                {
                    moduleTypeListContainer.SelectedIndex = 0;
                }

                moduleTypeListContainer.ResumeUpdates(true);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScriptTypeListScreenView));
            this.moduleTypeListContainer = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.SuspendLayout();
            // 
            // moduleTypeListContainer
            // 
            this.moduleTypeListContainer.BackColor = System.Drawing.SystemColors.Window;
            this.moduleTypeListContainer.DrawGrid = true;
            this.moduleTypeListContainer.ItemHeight = 24;
            resources.ApplyResources(this.moduleTypeListContainer, "moduleTypeListContainer");
            this.moduleTypeListContainer.Name = "moduleTypeListContainer";
            this.moduleTypeListContainer.SelectedColor = System.Drawing.Color.LightBlue;
            // 
            // ScriptTypeListScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.moduleTypeListContainer);
            resources.ApplyResources(this, "$this");
            this.Name = "ScriptTypeListScreenView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
