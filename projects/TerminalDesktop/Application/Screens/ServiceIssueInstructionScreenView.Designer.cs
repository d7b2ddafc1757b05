namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using CustomControls;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    /// <summary>
    /// Service issue instruction screen view.
    /// </summary>
    public class ServiceIssueInstructionScreenView : ApplicationScreenViewBase
    {
        private System.ComponentModel.IContainer components;
        private Label infoTextLabel;
        private TitledLabel titledLabel1;
        private FormattedListView moduleListContainer;
        private Label helpTextLabel;

        public ServiceIssueInstructionScreenView() : base()
        {
            InitializeComponent();
            // we want to inherit the navigation of the embedded services list view
            UseScreenControlNavigation = false;

            infoTextLabel.Font = DefaultFontRegular;
            titledLabel1.Font = SmallDefaultFontRegular;
            moduleListContainer.Font = DefaultFontRegular;
            infoTextLabel.UseCompatibleTextRendering = true;
        }

        #region Properties

        public ServiceIssueInstructionScreenModel InstructionScreenModel
        {
            get
            {
                return this.ScreenModel as ServiceIssueInstructionScreenModel;
            }
        }

        #endregion

        /// <summary>
        /// Updates all the controls in the screen with the data from the screen model.
        /// </summary>
        /// <param name="sender">PropertyChanged event sender.</param>
        /// <param name="e">PropertyChanged event args.</param>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("InfoText"))
            {
                infoTextLabel.Text = InstructionScreenModel.InfoText;
            }
            else if(e.PropertyName.Equals("TitleText"))
            {
                titledLabel1.Title = InstructionScreenModel.Title;
                titledLabel1.Text = InstructionScreenModel.TitleDescription;
            }
            else if(e.PropertyName.Equals("HelpText"))
            {
                helpTextLabel.Text = InstructionScreenModel.HelpText;
            }
            else if(e.PropertyName.Equals("Feasability"))
            {
                this.CreateListViewItems();
            }
        }

        /// <summary>
        /// Creates the feasability option <see cref="ButtonListViewItem"/>-items and stores the corresponding
        /// option within the data object of the item.
        /// </summary>
        protected void CreateListViewItems()
        {
            // save the currently selected item
            var selectedItemCaption = moduleListContainer.SelectedItem != null ? moduleListContainer.SelectedItem.Caption : null;

            // clear all the items from the listview widget
            moduleListContainer.SuspendUpdates();
            moduleListContainer.Clear();

            foreach (var option in InstructionScreenModel.FeasabilityOptions)
            {
                var item = new ButtonListViewItem
                {
                    Caption = option.Value
                };

                // setup event handling for item
                item.Click += HanldeModuleListContainerEnter;

                item.DataObject = option;

                // insert the item into the listview widget
                moduleListContainer.AddItem(item);
            }

            // --------------------------------------------------------
            // restore the selected item
            // --------------------------------------------------------
            if (selectedItemCaption != null)
            {
                int index = 0;
                bool trueIndexFound = false;

                foreach (FormattedListViewItem item in moduleListContainer.Items)
                {
                    if (item.Caption == selectedItemCaption)
                    {
                        trueIndexFound = true;
                        break;
                    }

                    index++;
                }

                if (moduleListContainer.Count > 0)
                {
                    moduleListContainer.SelectedIndex = trueIndexFound ? index : 0;
                }
                else
                {
                    moduleListContainer.SelectedIndex = -1;
                }
            }
            else if (moduleListContainer.Count > 0)
            {
                moduleListContainer.SelectedIndex = 0;
            }

            moduleListContainer.ResumeUpdates(true);
        }

        /// <summary>
        /// Handles the click event on manage module list item.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event arguments</param>
        private void HanldeModuleListContainerEnter(object sender, System.EventArgs e)
        {
            var serviceItem = sender as FormattedListViewItem;
            if (serviceItem != null)
            {
                var dataObject = serviceItem.DataObject as KeyValuePair<string, string>? ?? new KeyValuePair<string, string>();
                InstructionScreenModel.SolveIssue(dataObject.Key);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">For Dispose invocation, this parameter is true,
        /// for finalizer, it is set to false.</param>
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
         ComponentResourceManager resources = new ComponentResourceManager(typeof(ServiceIssueInstructionScreenView));
         this.infoTextLabel = new System.Windows.Forms.Label();
         this.titledLabel1 = new TitledLabel();
         this.moduleListContainer = new FormattedListView();
         this.helpTextLabel = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // infoTextLabel
         // 
         resources.ApplyResources(this.infoTextLabel, "infoTextLabel");
         this.infoTextLabel.Name = "infoTextLabel";
         // 
         // titledLabel1
         // 
         this.titledLabel1.BackColor = SystemColors.Window;
         resources.ApplyResources(this.titledLabel1, "titledLabel1");
         this.titledLabel1.DrawLine = true;
         this.titledLabel1.Name = "titledLabel1";
         this.titledLabel1.TabStop = false;
         this.titledLabel1.TextMargin = 3;
         this.titledLabel1.Title = "Title";
         // 
         // moduleListContainer
         // 
         this.moduleListContainer.BackColor = SystemColors.Window;
         this.moduleListContainer.DrawGrid = true;
         resources.ApplyResources(this.moduleListContainer, "moduleListContainer");
         this.moduleListContainer.ItemHeight = 24;
         this.moduleListContainer.Name = "moduleListContainer";
         this.moduleListContainer.SelectedColor = Color.LightBlue;
         this.moduleListContainer.ShowBottomSeparator = true;
         this.moduleListContainer.ShowTopSeparator = true;
         // 
         // helpTextLabel
         // 
         resources.ApplyResources(this.helpTextLabel, "helpTextLabel");
         this.helpTextLabel.Name = "helpTextLabel";
         // 
         // ServiceIssueInstructionScreenView
         // 
         this.AutoScaleMode = AutoScaleMode.Inherit;
         this.Controls.Add(this.helpTextLabel);
         this.Controls.Add(this.moduleListContainer);
         this.Controls.Add(this.titledLabel1);
         this.Controls.Add(this.infoTextLabel);
         this.Name = "ServiceIssueInstructionScreenView";
         resources.ApplyResources(this, "$this");
         this.ResumeLayout(false);
      }

        #endregion
    }
}
