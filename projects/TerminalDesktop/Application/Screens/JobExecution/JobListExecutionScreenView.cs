/*
 * Shows the jobs of a JobListExecutionScreenModel as rows in a list control and shows the model's
 * progress text in a label. The model raises property-changed notifications, and
 * HandlePropertyChanged routes them: "InstructionText" copies JobProgressInfo into the label, and
 * "JobList" rebuilds the whole list. Each row gets a caption from the job name, a summary of
 * sample counts, the model's sample icon and the JobData itself. Both paths move onto the UI
 * thread with Invoke when they are raised from another thread. A rebuild keeps the previously
 * selected row index when that index still exists.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main.JobExecution;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Scheduler.JobExecution;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    /// <summary>
    /// Shows the job level items
    /// </summary>
    public class JobListExecutionScreenView : ApplicationScreenViewBase
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(JobListExecutionScreenView).FullName);

        /// <summary>
        /// Row index that was selected when the last rebuild started. It is -1 before the first
        /// rebuild and is refreshed at the start of each CreateJobInfoList call.
        /// </summary>
        private int oldSelectedIndex = -1;
        public JobListExecutionScreenView()
        {
            InitializeComponent();
            UseScreenControlNavigation = false;
            // Runs after InitializeComponent, so this font replaces the caption font that the
            // component setup assigned.
            moduleInfoList.CaptionFont = SmallDefaultFontBold;
            // With compatible text rendering, Windows Forms draws these labels through GDI+
            // Graphics instead of TextRenderer.
            taskProgresssInfolabel.UseCompatibleTextRendering = true;
            label1.UseCompatibleTextRendering = true;
        }

        /// <summary>
        /// Returns null when ScreenModel is unset or of another type, and then every use below
        /// would throw.
        /// </summary>
        public JobListExecutionScreenModel JobListExecutionScreenModel
        {
            get { return ScreenModel as JobListExecutionScreenModel; }
        }


        /// <summary>
        /// Rebuilds every row from the model's job list. If it is called off the UI thread, it
        /// re-enters itself through a synchronous Invoke and the outer call returns.
        /// </summary>
        private void CreateJobInfoList()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(CreateJobInfoList));
                return;
            }
            // The index is read before Clear, so the earlier selection can be restored after the
            // rows are rebuilt.
            oldSelectedIndex = moduleInfoList.SelectedIndex;
            moduleInfoList.SuspendUpdates();
            moduleInfoList.Clear();

            // Iterates over the array that ToArray copies, so the loop runs over a fixed set of
            // jobs even if the model's list is replaced meanwhile.
            foreach (var jobData in JobListExecutionScreenModel.JobList.ToArray())
            {
                var itemData = new ButtonListViewItem();
                moduleInfoList.AddItem(itemData);
                itemData.Caption = FormattingHelper.TrimString(jobData.Name,40);
                StringBuilder stringBuilder = new StringBuilder();
                // The summary holds only the nonzero counters, in the order aborted, refused,
                // deleted, followed by one progress part. For example, a job with 2 refused
                // samples and 5 of 10 done with 1 running gets the refused text followed by the
                // running text filled with 5, 10 and 1.
                if (jobData.SamplesAborted > 0)
                { 
                    stringBuilder.AppendFormat(Resources.TerminalResources.TitleText_SamplesAborted,jobData.SamplesAborted);
                }
                if (jobData.SamplesRefused > 0)
                {
                    stringBuilder.AppendFormat(Resources.TerminalResources.TitleText_SamplesRefused, jobData.SamplesRefused);
                }
                if (jobData.SamplesDeleted > 0)
                {
                    stringBuilder.AppendFormat(Resources.TerminalResources.TitleText_SamplesDeleted, jobData.SamplesDeleted);
                }
                // Every state other than Done uses the running format with three values. Done uses
                // the done format without a running count.
                if (jobData.JobStatus != JobData.JobStates.Done)
                {
                    stringBuilder.AppendFormat(Resources.TerminalResources.TitleText_SamplesRunning, jobData.SamplesDone, jobData.NumberOfSamples, jobData.SamplesRunning);
                }
                else
                {
                    stringBuilder.AppendFormat(Resources.TerminalResources.TitleText_SamplesDone, jobData.SamplesDone, jobData.NumberOfSamples);
                }

                
                // The summary goes through the same FormattingHelper.TrimString call with length
                // 40 as the caption.
                itemData.Text = FormattingHelper.TrimString(stringBuilder.ToString(), 40);
                itemData.Image = JobListExecutionScreenModel.SampleIcon;
                // The JobData object stays attached to the row, so code that reads the list item
                // can reach the job it shows.
                itemData.DataObject = jobData;

            }
            // Restores the old index only if it is still in range. For example, if index 3 was
            // selected and only 2 rows remain, row 0 is selected. An empty list gets no selection
            // call.
            if (moduleInfoList.Count>0)
            {
                if (oldSelectedIndex >=0 && oldSelectedIndex < moduleInfoList.Count)
                {
                    moduleInfoList.SelectedIndex = oldSelectedIndex;
                }
                else
                {
                    moduleInfoList.SelectedIndex = 0;
                }
                
            }
              // Updates stay suspended from before Clear until here, so the control sees the
              // finished set of rows at once.
              moduleInfoList.ResumeUpdates(true);
        }

 


        /// <summary>
        /// Only the two property names below are handled; all other notifications are ignored.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

            if (e.PropertyName.Equals("InstructionText"))
            {
                if (InvokeRequired)
                {
                    // Invoke blocks until the UI thread has set the label text.
                    Invoke(new Action(() => taskProgresssInfolabel.Text = JobListExecutionScreenModel.JobProgressInfo));
                }
                else
                {
                    taskProgresssInfolabel.Text = JobListExecutionScreenModel.JobProgressInfo;
                }
            }
            else if (e.PropertyName.Equals("JobList"))
            {
                CreateJobInfoList();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainScreenView));
            this.moduleInfoList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.label1 = new System.Windows.Forms.Label();
            this.taskProgresssInfolabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // moduleInfoList
            // 
            this.moduleInfoList.BackColor = System.Drawing.SystemColors.Window;
            this.moduleInfoList.CaptionFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.moduleInfoList.DrawGrid = true;
            resources.ApplyResources(this.moduleInfoList, "moduleInfoList");
            this.moduleInfoList.ItemHeight = 30;
            this.moduleInfoList.Name = "moduleInfoList";
            this.moduleInfoList.SelectedColor = System.Drawing.Color.LightBlue;
            this.moduleInfoList.SelectedIndex = -1;
            this.moduleInfoList.ShowBottomSeparator = false;
            this.moduleInfoList.ShowTopSeparator = true;
            this.moduleInfoList.TextMargin = 5;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // taskProgresssInfolabel
            // 
            resources.ApplyResources(this.taskProgresssInfolabel, "taskProgresssInfolabel");
            this.taskProgresssInfolabel.Name = "taskProgresssInfolabel";
            // 
            // MainScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.taskProgresssInfolabel);
            this.Controls.Add(this.moduleInfoList);
            this.Name = "MainScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// List control that holds one row per job.
        /// </summary>
        private Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView moduleInfoList;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Label that shows the model's JobProgressInfo.
        /// </summary>
        private System.Windows.Forms.Label taskProgresssInfolabel;
    }
}
