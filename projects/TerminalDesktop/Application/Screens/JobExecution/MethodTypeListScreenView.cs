using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using NLog;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    /// <summary>
    /// A list based typed view showing the available method types.
    /// </summary>
    public class MethodTypeListScreenView : ApplicationScreenViewBase
    {
        #region Construction and Initialization

        private System.ComponentModel.IContainer components;
        private Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView moduleTypeListContainer;

        /// <summary>
        /// Initializes a new instance of the MethodTypeListScreenView class.
        /// </summary>
        public MethodTypeListScreenView()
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
        public MethodTypeListScreenModel ScriptTypeListScreenModel => ScreenModel as MethodTypeListScreenModel;

        /// <summary>
        /// Called when a method type is clicked. Creates a job for the selected method.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">Additional event arguments</param>
        private void moduleListContainer_Enter(object sender, EventArgs e)
        {
            // Creates the job for whatever SelectedMethodType currently holds.
            // HandleSelectionChanged keeps that value in step with the list selection.
            ScriptTypeListScreenModel.CreateJob();
        }

        /// <summary>
        /// The model is updated only when the sender is a ButtonListViewItem carrying a string. Any
        /// other sender leaves the previous selection in place.
        /// </summary>
        private void HandleSelectionChanged(object sender, EventArgs e)
        {
            if (sender is ButtonListViewItem sfi)
            {
                if (sfi.DataObject is string selectedMethodType)
                {
                    ScriptTypeListScreenModel.SelectedMethodType = selectedMethodType;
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
            if (e.PropertyName.Equals(MethodTypeListScreenModel.MethodTypeListChanged))
            {
                moduleTypeListContainer.SuspendUpdates();
                moduleTypeListContainer.Clear();

                foreach (string methodType in ScriptTypeListScreenModel.MethodTypeList)
                {
                    // The caption is the text before the first dot, so "Assay.v2" is shown as
                    // "Assay", and a name without a dot is shown whole. Names that differ only
                    // after the first dot therefore look identical, but DataObject keeps each full
                    // name apart.
                    string methodName = methodType.Split('.').ToList()[0];

                    ButtonListViewItem methodTypeItem = new ButtonListViewItem()
                    {
                        Caption = methodName
                    };

                    methodTypeItem.Click += moduleListContainer_Enter;
                    methodTypeItem.SelectionChanged += HandleSelectionChanged;
                    // The full name is stored here, not the caption, so the model receives the
                    // exact stored method name.
                    methodTypeItem.DataObject = methodType;
                    moduleTypeListContainer.AddItem(methodTypeItem);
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
