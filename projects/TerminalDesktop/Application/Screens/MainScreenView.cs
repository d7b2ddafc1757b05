using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Telbezo.Palplus.Base;
using static Telbezo.Palplus.LocalTerminal.Application.Main.ModuleUpdater;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Main screen view: lists the modules from MainScreenModel.ModuleList and rebuilds the list
    /// whenever the model reports "ModuleList". It also shows the task progress text.
    /// </summary>
    public class MainScreenView : ApplicationScreenViewBase
    {
        new private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(MainScreenView).FullName);

        /// <summary>
        /// Holds the row selected before the last rebuild, so a refresh keeps the user's place. -1
        /// means no row was selected.
        /// </summary>
        private int oldSelectedIndex = -1;
        private readonly Timer singleShotTimer = new Timer();

        public MainScreenView()
        {
            InitializeComponent();

            this.moduleInfoList.Font = SmallDefaultFontRegular;
            this.moduleInfoList.CaptionFont = SmallDefaultFontBold;

            // Register event handler
            this.singleShotTimer.Tick += FixFocus;

            // FixFocus should only be called once and after just 2 seconds after the construction of this screen
            // because: the focus should only be cheated on the initial startup exactly once
            this.singleShotTimer.Interval = 2000;
            this.singleShotTimer.Enabled = true;
            UseScreenControlNavigation = false; //Hide arrows and soft buttons. Instead, use items hardware keys.

            this.taskProgresssInfolabel.UseCompatibleTextRendering = true; // Necesssary to handle multi-line text in label

        }

        #region ScreenModel & Picture-box

        public MainScreenModel MainScreenModel => ScreenModel as MainScreenModel;

        #endregion

        #region List & related Stuff

        /// <summary>
        /// Click handler for module rows. It opens the details of the module's parent object. Rows
        /// without a selection or without ModuleData are ignored.
        /// </summary>
        private void ModuleListContainerEnter(object sender, EventArgs e)
        {
            FormattedListViewItem selectedItem = this.moduleInfoList.SelectedItem;

            if (selectedItem != null)
            {
                var moduleData = selectedItem.DataObject as ModuleData;

                if (moduleData != null)
                {
                    MainScreenModel.ShowDetails(moduleData.ParentObject);
                }
            }
        }

        private void CreateModuleInfoList()
        {
            // Read the selection before Clear, because clearing the list drops it.
            this.oldSelectedIndex = this.moduleInfoList.SelectedIndex;

            // Paired with ResumeUpdates(true) at the end, so the list is redrawn once rather than
            // once per added row.
            this.moduleInfoList.SuspendUpdates();
            this.moduleInfoList.Clear();

            foreach (ModuleData moduleData in this.MainScreenModel.ModuleList)
            {
                var item = new ButtonListViewItem();

                this.moduleInfoList.AddItem(item);

                // Caption, second caption and text are limited to 24, 10 and 40 characters. A null
                // Location is passed as an empty string.
                item.Caption = FormattingHelper.TrimString(moduleData.Title, 24);
                item.Caption2 = FormattingHelper.TrimString(moduleData.Location ?? string.Empty, 10);
                item.Text = FormattingHelper.TrimString(moduleData.Description, 40);
                item.DataObject = moduleData;

                item.Image = moduleData.Image;
                item.SelectedImage = item.Image;
                item.ImageSize = 24;

                item.WearLevel = moduleData.WearLevelImage;

                // Register event handler only for the module-list and not for the details-list!
                item.Click += ModuleListContainerEnter;
            }

            if (this.moduleInfoList.Count > 0)
            {
                // Restore the old row only if it still exists. For example, old index 5 with 3
                // modules falls back to row 0. An empty list gets no selection at all.
                if (this.oldSelectedIndex >= 0 && this.oldSelectedIndex < this.moduleInfoList.Count)
                {
                    // Select the index i.e. "Line" which was selected before the update of the module_info_list
                    // Note: Setting Selected-Index also refreshes the detailed information (description, status, wear-level, state)
                    this.moduleInfoList.SelectedIndex = this.oldSelectedIndex;
                }
                else
                {
                    this.moduleInfoList.SelectedIndex = 0;
                }
            }

            this.moduleInfoList.ResumeUpdates(true);
        }

        #endregion

        #region Screen-Model-Logic

        /// <summary>
        /// Model events may arrive on a worker thread. Invoke reruns this handler on the UI thread
        /// and blocks the caller until it has finished.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (InvokeRequired)
            {
                logger.Info("Property of a 'Control' accessed by a non UI-Thread!");

                Invoke((Action) (() => HandlePropertyChanged(sender, args)));
                return;
            }

            // Called to update the instructions text on this screen
            if (args.PropertyName.Equals("InstructionText"))
            {
                this.taskProgresssInfolabel.Text = MainScreenModel.TaskProgressInfo;
                return;
            }

            // Called to update the module list on this screen
            if (args.PropertyName.Equals("ModuleList"))
            {
                CreateModuleInfoList();
            }
            
        }

        // FixFocus should be removed when managed Terminal-Container (code: Program.cs)
        // doesn't ever (not even once on startup) lose the focus. 
        // Focus should be forced earlier "before" the main-window is shown.
        private void FixFocus(object sender, EventArgs e)
        {
            // Stop, unhook and dispose the timer first, so this handler runs exactly once.
            this.singleShotTimer.Enabled = false;
            this.singleShotTimer.Tick -= FixFocus;
            this.singleShotTimer.Dispose();

            // Take focus only if the main screen is still current. A screen opened within the
            // first 2 seconds keeps its own focus.
            if (
                ScreenModel != null && // null-reference check
                ScreenModel.Controller != null && // null-reference check
                ScreenModel.Controller.CurrentScreen != null && // null-reference check
                ScreenModel.Controller.CurrentScreen is MainScreenModel // "static-type-check"
                )
            {
                logger.Debug("Fix focus was executed.");
                moduleInfoList.Focus();
            }
        }

        #endregion

        #region Boilerplate Code

        /// <summary>
        /// The Dispose-Method of the Main-Screen-View
        /// </summary>
        /// <remarks>
        /// Not even shortly before the delete of a Screen is a user-control disposed anyway.
        /// Hence explicit elements have to be disposed manually within the Dispose-method of the Screen-View.
        /// </remarks>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer-generated code

        /// <summary>
        /// Component designer's generated method - don't modify!
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MainScreenView));
            this.moduleInfoList = new FormattedListView();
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

        private IContainer components;

        private FormattedListView moduleInfoList;
        private System.Windows.Forms.Label taskProgresssInfolabel;

        #endregion //Component Designer-generated code

        #endregion //Boilerplate Code

    } // End of class MainScreenView
}// End of namespace
