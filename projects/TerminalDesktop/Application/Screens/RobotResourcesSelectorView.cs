/*
 * Lets the user pick one robot arm from the model's SelectorItems and forwards the pick to the
 * model with Select. The view holds a single editable row whose options are the selectable arms.
 * It rebuilds that row on SelectablesChanged and applies the model's default index on
 * DefaultSelectionChanged. Because the list does not always raise a selection event, default
 * selection, the end of an edit and the row's own SelectionChanged all route through ItemSelected.
 * ItemSelected maps the chosen option index back to the matching SelectorItems entry.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class RobotResourcesSelectorView : ApplicationScreenViewBase
    {
        public RobotResourcesSelectorView()
        {
            InitializeComponent();
    
            this.UseScreenControlNavigation = false;

            lblInfoText.Font = DefaultFontRegular;
            lblTitle.Font    = SmallDefaultFontRegular;
            listSelectorItems.Font = DefaultFontRegular;

            lblInfoText.UseCompatibleTextRendering = true;
        }

        public RobotResourcesSelectorViewModel Model
        {
            get
            {
                // Null when the bound screen model is not a RobotResourcesSelectorViewModel.
                return ScreenModel as RobotResourcesSelectorViewModel;
            }
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Two separate chains: InfoText/Title is checked first, then
            // DefaultSelection/Selectables is checked regardless of the first result.
            if (args.PropertyName.Equals(RobotResourcesSelectorViewModel.InfoTextChanged))
            {
                lblInfoText.Text = Model.InfoText;
            }
            else if (args.PropertyName.Equals(RobotResourcesSelectorViewModel.TitleChanged))
            {
                lblTitle.Title = Model.Title;
                lblTitle.Text = Model.TitleDescription;

            }

            if (args.PropertyName.Equals(RobotResourcesSelectorViewModel.DefaultSelectionChanged))
            {
                // The model's default index is -1 unless set, which leaves no row selected and
                // forwards nothing. The list must already be built, which holds because the model
                // raises SelectablesChanged before DefaultSelectionChanged.
                listSelectorItems.SelectedIndex = Model.DefaultSelection;
                // Enforce call of ItemSelected for forwarding,
                // because the selection event is not always raised.
                foreach (FormattedListViewItem item in listSelectorItems.Items)
                {
                    if (item.IsSelected)
                    {
                        ItemSelected(item, null);
                        break;
                    }
                }
            }
            else if (args.PropertyName.Equals(RobotResourcesSelectorViewModel.SelectablesChanged))
            {
                listSelectorItems.SuspendUpdates();
                listSelectorItems.Clear();

                // There's only selectable EnumListViewItem!
                EnumListViewItem listItem = new EnumListViewItem();
                // The DataObject is the fixed parameter name, which is also used to look up the
                // caption.
                listItem.DataObject = "robotArm";
                listItem.Caption = Model.GetParameterDisplayName("robotArm");
                listItem.EditModeChanged    += EditModeChanged;
                listItem.SelectionChanged   += ItemSelected;

                foreach (MachineObjectReference item in Model.SelectorItems)
                {
                    // Options are added in SelectorItems order with no extra null option, so an
                    // option index equals the index into SelectorItems; names are cut to 32
                    // characters.
                    listItem.AddOption(item, FormattingHelper.TrimString(item.ObjectName, 32));
                }

                // First() throws InvalidOperationException when SelectorItems is empty, so the
                // model has to supply at least one arm.
                listItem.SelectedValue = Model.SelectorItems.First();
                listSelectorItems.AddItem(listItem);

                listSelectorItems.SelectedIndex = 0;
                listSelectorItems.ResumeUpdates(true);
            }
        }
        
        /// <summary>
        /// Runs both when an edit starts and when it ends, and forwards the currently selected row
        /// each time.
        /// </summary>
        private void EditModeChanged(object sender, EditModeEventArgs e)
        {
            // Enforce call of ItemSelected for forwarding,
            // because the selection event is not always raised.
            foreach (FormattedListViewItem item in listSelectorItems.Items)
            {
                if (item.IsSelected)
                {
                    ItemSelected(item, null);
                    break;
                }
            }
        }

        private void ItemSelected(object sender, EventArgs args)
        {
            EnumListViewItem item = sender as EnumListViewItem;
            if (item != null)
            {
                // SelectedIndexChanges() is called before the item is added to the list, so nothing will be selected.
                int selectedIndex = item.SelectedIndex;
                // A negative option index means nothing is chosen, and nothing is forwarded.
                // Example: with SelectorItems holding arms A and B, option index 1 forwards B.
                if (selectedIndex >= 0)
                {
                    // ToArray copies the items so they can be indexed; the index is valid because
                    // the options mirror SelectorItems one to one.
                    Model.Select(this, Model.SelectorItems.ToArray()[selectedIndex]);
                }
            }
        }
        #region .Net Designer / .Net Designer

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
            this.lblInfoText = new System.Windows.Forms.Label();
            this.listSelectorItems = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.lblTitle = new Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel();
            this.SuspendLayout();
            // 
            // lblInfoText
            // 
            this.lblInfoText.Location = new System.Drawing.Point(3, 21);
            this.lblInfoText.Name = "lblInfoText";
            this.lblInfoText.Size = new System.Drawing.Size(234, 45);
            this.lblInfoText.Text = "lblInfoText";
            // 
            // listSelectorItems
            // 
            this.listSelectorItems.BackColor = System.Drawing.SystemColors.Window;
            this.listSelectorItems.CaptionFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.listSelectorItems.DrawGrid = true;
            this.listSelectorItems.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.listSelectorItems.ItemHeight = 24;
            this.listSelectorItems.Location = new System.Drawing.Point(0, 69);
            this.listSelectorItems.Name = "listSelectorItems";
            this.listSelectorItems.SelectedColor = System.Drawing.Color.LightBlue;
            this.listSelectorItems.ShowTopSeparator = true;
            this.listSelectorItems.Size = new System.Drawing.Size(240, 126);
            this.listSelectorItems.TabIndex = 1;
            this.listSelectorItems.TextMargin = 5;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.Window;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.DrawLine = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(240, 18);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.TabStop = false;
            this.lblTitle.TextMargin = 3;
            this.lblTitle.Title = "Title";
            // 
            // RobotResourcesSelectorView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.listSelectorItems);
            this.Controls.Add(this.lblInfoText);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Name = "RobotResourcesSelectorView";
            this.Size = new System.Drawing.Size(240, 270);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblInfoText;
        private FormattedListView listSelectorItems;
        private TitledLabel lblTitle;
        #endregion
    }
}
