/*
 * Shows the model's available tasks as button items, each with a check mark image, and passes
 * selection and clicks back to the model. HandlePropertyChanged handles two notifications.
 * TaskListChanged rebuilds every item from TaskList, while TaskStatusChanged only refreshes images
 * and selection, which relies on items sitting at the same positions as the tasks. Each item keeps
 * its TaskItem in DataObject. Selecting an item sets SelectedTask and clicking one calls DoTask. A
 * one-shot timer started in the constructor later moves focus to the list if this screen is
 * current by then.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	/// <summary>
	/// Shows a list of tasks.
	/// </summary>
	public class TaskListScreenView : ApplicationScreenViewBase
	{
		#region private member fields

		private System.ComponentModel.IContainer components = null;
		private FormattedListView taskListContainer;
		private System.Windows.Forms.Label instructionLabel;
		/// <summary>
		/// This timer is used once: it is enabled in the constructor and stopped and disposed in
		/// FixFocus on its first tick.
		/// </summary>
		private readonly System.Windows.Forms.Timer singleShotTimer = new System.Windows.Forms.Timer();

		#endregion

		#region construction and destruction

		/// <summary>
		/// Creates a new instance of TaskListScreenView.
		/// </summary>
		public TaskListScreenView()
		{
			InitializeComponent();
            
			// FixFocus fires about 2000 ms after construction. The timer is enabled right away, so
			// the delay counts from construction, not from when the screen is shown.
			this.singleShotTimer.Tick+= new EventHandler(FixFocus);
			this.singleShotTimer.Interval = 2000;
			this.singleShotTimer.Enabled = true;
			this.UseScreenControlNavigation = false;
			// This replaces the Tahoma 10 bold caption font that InitializeComponent sets with the
			// base view's bold default font.
			this.taskListContainer.CaptionFont = this.DefaultFontBold;
			
			this.instructionLabel.Font = this.DefaultFontRegular;
			this.instructionLabel.UseCompatibleTextRendering = true;

		}
		#endregion

		#region Properties

		/// <summary>
		/// Returns the screen model.
		/// </summary>
		public TaskListScreenModel TaskListScreenModel
		{
			get { return this.ScreenModel as TaskListScreenModel; }
		}
		#endregion

		#region Eventhandler

		/// <summary>
		/// Generic handler for the Enter event.
		/// Execute the selected TaskItem
		/// </summary>
		private void taskListContainer_Enter(object sender, EventArgs e)
		{
            // The click handler ignores which item was clicked. It runs the model's current
            // SelectedTask, which HandleSelectionChanged keeps in step with the list.
            TaskListScreenModel.DoTask();
		}

		/// <summary>
        /// Generic handler for the SelectionChanged event.
		/// </summary>
		protected virtual void HandleSelectionChanged(object sender, EventArgs e)
		{
            FormattedListViewItem item = sender as FormattedListViewItem;
            if (item != null)
            {
                // If an item's DataObject is not a TaskItem, the model's selection is left
                // unchanged.
                var taskItem = item.DataObject as TaskListScreenModel.TaskItem;
                if (taskItem != null)
                {
                    TaskListScreenModel.SelectedTask = taskItem;
                }
            }
            else
            {
                // The model's SelectedTask setter ignores null, so this branch keeps the previous
                // selection rather than clearing it.
                TaskListScreenModel.SelectedTask = null;
            }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Handles the PropertyChanged event of the ScreenModel field.
		/// </summary>
		protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals(TaskListScreenModel.TaskListChanged))
			{
				// Suspending updates lets the list redraw once, at ResumeUpdates, instead of once
				// per added item.
				this.taskListContainer.SuspendUpdates();

				// refresh instruction text
				this.instructionLabel.Text = this.TaskListScreenModel.InstructionText;

				// clear menus
				this.taskListContainer.Clear();

				// This counts the items added so far, so after AddItem it equals the new item's
				// index. For example, if the third task is selected, SelectedIndex becomes 2.
				int form = 0;

				// Get used images
				//
				Bitmap checkedImage = Resources.TerminalImages.CheckMarkChecked;
				Bitmap uncheckedImage = Resources.TerminalImages.CheckMarkUnchecked;

				// Set items
				//
				foreach (TaskListScreenModel.TaskItem taskItem in this.TaskListScreenModel.TaskList.ToArray())
				{
					// Create new menu item
					//
					var item = new ButtonListViewItem
					{
						Caption = FormattingHelper.TrimString(taskItem.LocalizedText, 32),
					};					
					// Handlers are attached to fresh items on every rebuild, because Clear removed
					// the old ones.
					item.Click += new EventHandler(this.taskListContainer_Enter);
					item.SelectionChanged += new EventHandler(HandleSelectionChanged);
					
					item.DataObject = taskItem;
					// Closed tasks show the checked image both when selected and when not.
					item.Image = taskItem.IsClosed ? checkedImage : uncheckedImage;
					item.SelectedImage = taskItem.IsClosed ? checkedImage : uncheckedImage;
					// Tasks that are not executable stay in the list but are marked read-only.
					item.IsReadOnly = !taskItem.IsExecutable;
					
					// Add it to the list
					//
					this.taskListContainer.AddItem(item);

					// This is a reference comparison. If SelectedTask is null or has been filtered
					// out of TaskList as unavailable, no item gets selected here.
					if (item.DataObject == this.TaskListScreenModel.SelectedTask)
					{
						this.taskListContainer.SelectedIndex = form;
					}

					form++;
				}

				this.taskListContainer.ResumeUpdates(true);
			}
			else if (e.PropertyName.Equals(TaskListScreenModel.TaskStatusChanged))
			{
				this.taskListContainer.SuspendUpdates();

				// The index walks TaskList in parallel with the existing items. It lines up only
				// while TaskList yields the same tasks, in the same order, as at the last rebuild.
				var index = 0;
				foreach (TaskListScreenModel.TaskItem taskItem in this.TaskListScreenModel.TaskList)
				{
					ButtonListViewItem item = this.taskListContainer.ItemAt(index) as ButtonListViewItem;

					// Items that are not ButtonListViewItem are skipped, but the index still
					// advances so the later items stay aligned.
					if (item != null)
					{
						item.Image = taskItem.IsClosed ? Resources.TerminalImages.CheckMarkChecked : Resources.TerminalImages.CheckMarkUnchecked;
						item.SelectedImage = taskItem.IsClosed ? Resources.TerminalImages.CheckMarkChecked : Resources.TerminalImages.CheckMarkUnchecked;
						
						if (item.DataObject == this.TaskListScreenModel.SelectedTask)
						{
							this.taskListContainer.SelectedIndex = index;
						}
					}

					++index;
				}

				this.taskListContainer.ResumeUpdates(true);
			}
		}

		#endregion

		/// <summary>
		/// SingleShot function
		/// </summary>
		protected virtual void FixFocus(object sender, EventArgs e)
		{
			// Stopping, unhooking and disposing the timer makes FixFocus run only once.
			this.singleShotTimer.Enabled = false;
			this.singleShotTimer.Tick -= new EventHandler(FixFocus);
			this.singleShotTimer.Dispose();

			// if the current screen of the controller is this one...
			//
			if (this.ScreenModel != null)
			{
				ControllerBase controller = this.ScreenModel.Controller;
				if (controller != null)
				{
					// Focus is taken only if this screen is still the controller's current one,
					// which is not the case if the user navigated away within the two seconds.
					if (this.ScreenModel.Equals(controller.CurrentScreen))
					{
						this.taskListContainer.Focus();
					}
				}
			}

		}


		#region Overrides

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

		#endregion

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskListScreenView));
            this.taskListContainer = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.instructionLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // taskListContainer
            // 
            this.taskListContainer.BackColor = System.Drawing.SystemColors.Window;
            this.taskListContainer.CaptionFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.taskListContainer.DrawGrid = true;
            resources.ApplyResources(this.taskListContainer, "taskListContainer");
            this.taskListContainer.ItemHeight = 24;
            this.taskListContainer.Name = "taskListContainer";
            this.taskListContainer.SelectedColor = System.Drawing.Color.LightBlue;
            this.taskListContainer.ShowTopSeparator = true;
            // 
            // instructionLabel
            // 
            resources.ApplyResources(this.instructionLabel, "instructionLabel");
            this.instructionLabel.Name = "instructionLabel";
            // 
            // TaskListScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.instructionLabel);
            this.Controls.Add(this.taskListContainer);
            resources.ApplyResources(this, "$this");
            this.Name = "TaskListScreenView";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
