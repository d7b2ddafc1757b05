/*
 * Shows the job names from JobListScreenModel as button rows and feeds selections and clicks back
 * into the model. On every "JobList" change it clears and rebuilds all rows, and a name containing
 * a dot is shown as "first (second)". The raw name is attached to each row; selection changes
 * write it to SelectedJob, and clicks run ShowDetails. After the rebuild it reselects the row
 * whose caption matches the caption selected before, or else the first row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Scheduler.JobExecution;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    /// <summary>
    /// Shows the list of queued jobs
    /// </summary>
    public class JobListScreenView : ApplicationScreenViewBase
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(JobListScreenView).FullName);


        public JobListScreenView()
        {
            InitializeComponent();
            UseScreenControlNavigation = false;
            // Replaces the font assigned during component setup with the base view's regular font.
            methodListContainer.Font = DefaultFontRegular;

        }


        public JobListScreenModel JobListScreenModel
        {
            get { return ScreenModel as JobListScreenModel; }
        }

        private void MethodListContainer_Enter(object sender, EventArgs e)
        {
           // ShowDetails opens the job held in the model's SelectedJob. It does not read the
           // clicked row, so it relies on the selection having been written first.
           JobListScreenModel.ShowDetails();
        }

        private void HandleSelectionChanged(object sender, EventArgs e)
        {
               // A sender that is not a FormattedListViewItem clears the selection. An item whose
               // DataObject is not a string leaves the selection unchanged.
               var item = sender as Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListViewItem;
               if (item!=null)
               {
                   var val = item.DataObject as string;
                   if (val != null)
                   {
                       JobListScreenModel.SelectedJob = val;
            }

                }
            else
               {
                   JobListScreenModel.SelectedJob = null;
               }
        }

        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Actualize the content of methodListContainer each time the job list in the
            // view model changes
            if (e.PropertyName.Equals("JobList"))
            {
                // The earlier selection is remembered by its displayed caption, not by index or
                // raw name.
                String previousSelection = null;
                if (methodListContainer.SelectedItem != null)
                    previousSelection = methodListContainer.SelectedItem.Caption;

                methodListContainer.SuspendUpdates();
                methodListContainer.Clear();

                foreach (string item in JobListScreenModel.JobList)
                {
                    // Splits the name on '.' to build the caption. For example, "Job1.Plate"
                    // becomes "Job1 (Plate)", "a.b.c" becomes "a (b)", and a name without a dot is
                    // shown unchanged.
                    List<string> strings = item.Split(new char[] { '.' }).ToList<string>();
                    StringBuilder stringBuilder = new StringBuilder(strings[0]);
                    if (strings.Count>1)
                    {
                        stringBuilder.Append(" (");
                        stringBuilder.Append(strings[1]);
                        stringBuilder.Append(")");
                    }
                    ButtonListViewItem itemData = new ButtonListViewItem() { Caption = stringBuilder.ToString() };
                    itemData.Click += new System.EventHandler(MethodListContainer_Enter);
                    itemData.SelectionChanged += new System.EventHandler(HandleSelectionChanged);
                    // The raw job name is stored on the row, so HandleSelectionChanged passes the
                    // unformatted name to the model.
                    itemData.DataObject = item;
                    methodListContainer.AddItem(itemData);
                }

                // Takes the first row whose caption matches. Names such as "A.B" and "A.B.C" both
                // give "A (B)", so the earlier of the two gets the selection.
                if (previousSelection != null)
                {
                    int index = 0;
                    bool found = false;
                    foreach (FormattedListViewItem currentItem in methodListContainer.Items)
                    {
                        if (currentItem.Caption == previousSelection)
                        {
                            found = true;
                            break;
                        }

                        index++;
                    }
                    // A caption that is no longer present falls back to the first row. An empty
                    // list gets index -1.
                    if (methodListContainer.Count > 0)
                        methodListContainer.SelectedIndex = found ? index : 0;
                    else
                       methodListContainer.SelectedIndex = -1;
                }
                else if (methodListContainer.Count > 0)
                    methodListContainer.SelectedIndex = 0;
 
                // Updates stay suspended from before Clear until here, so the list redraws once
                // with the final rows and selection.
                methodListContainer.ResumeUpdates(true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MethodListScreenView));
            this.methodListContainer = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.SuspendLayout();
            // 
            // methodListContainer
            // 
            this.methodListContainer.BackColor = System.Drawing.SystemColors.Window;
            this.methodListContainer.DrawGrid = true;
            resources.ApplyResources(this.methodListContainer, "methodListContainer");
            this.methodListContainer.ItemHeight = 24;
            this.methodListContainer.Name = "methodListContainer";
            this.methodListContainer.SelectedColor = System.Drawing.Color.LightBlue;            
            // 
            // MethodListScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.methodListContainer);
            this.Name = "MethodListScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView methodListContainer;
     }
}
