namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using global::Telbezo.Palplus.LocalTerminal.CustomControls;
    using global::Telbezo.Palplus.LocalTerminal.UIFramework;

    /// <summary>
    /// Applikations Screen View. In this screen an Operator is able to see all available module categories.
    /// </summary>
    public class ModuleCategoryListScreenView : ApplicationScreenViewBase
    {
        #region Felder (Private)

        private static readonly NLog.Logger logger =
            NLog.LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.ModuleCategoryListScreenView");

        private IContainer components = null;

        private FormattedListView moduleCategoryListContainer;

        #endregion Felder (Private)

        #region Konstruktoren (Public)

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleCategoryListScreenView"/> class.
        /// </summary>
        public ModuleCategoryListScreenView()
        {
            this.InitializeComponent();
            this.UseScreenControlNavigation = false;
            this.moduleCategoryListContainer.Font = this.DefaultFontRegular;
        }

        #endregion Konstruktoren (Public)

        #region Eigenschaften (Public)

        public ModuleCategoryListScreenModel ModuleCategoryListScreenModel
        {
            get { return this.ScreenModel as ModuleCategoryListScreenModel; }
        }

        #endregion Eigenschaften (Public)

        #region Methoden (Protected)

        private void CategoryListContainer_Enter(object sender, System.EventArgs e)
        {
            this.ModuleCategoryListScreenModel.ShowModulesByCategory();
        }

        private void HandleSelectionChanged(object sender, System.EventArgs e)
        {
            var item = sender as ButtonListViewItem;
            if (item != null)
            {
                var selected = item.DataObject as string;
                if (selected != null)
                {
                    this.ModuleCategoryListScreenModel.SelectedModuleCategory = selected;
                } 
            }
        }

        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var property = e.PropertyName;

            if (property.Equals("ModuleCategoryList"))
            {
                var selectedCaption = this.moduleCategoryListContainer.SelectedItem != null ? this.moduleCategoryListContainer.SelectedItem.Caption : null;
                this.moduleCategoryListContainer.SuspendUpdates();
                this.moduleCategoryListContainer.Clear();
                
                foreach (var categoryEntry in this.ModuleCategoryListScreenModel.ModuleCategoryList)
                {
                    var categoryItem = new ButtonListViewItem { Caption = categoryEntry + " (" + this.ModuleCategoryListScreenModel.GetNumberOfMachineObjectsForCategory(categoryEntry) + ")" };
                    categoryItem.Click += this.CategoryListContainer_Enter;
                    categoryItem.SelectionChanged += this.HandleSelectionChanged;
                    categoryItem.DataObject = categoryEntry;
                    this.moduleCategoryListContainer.AddItem(categoryItem);
                }

                if (selectedCaption != null)
                {
                    var index = 0;
                    var found = false;

                    foreach (var listViewItem in this.moduleCategoryListContainer.Items)
                    {
                        if (listViewItem.Caption == selectedCaption)
                        {
                            found = true;
                            break;
                        }
                        index++;
                    }

                    if (this.moduleCategoryListContainer.Count > 0)
                    {
                        this.moduleCategoryListContainer.SelectedIndex = found ? index : 0;
                    }
                    else
                    {
                        this.moduleCategoryListContainer.SelectedIndex = -1;
                    }
                }
                else if (this.moduleCategoryListContainer.Count > 0)
                {
                    this.moduleCategoryListContainer.SelectedIndex = 0;
                }
                
                this.moduleCategoryListContainer.ResumeUpdates(true);
            }
        }
        #endregion Methoden (Protected)

        #region Methoden (Private)

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// <para>
        /// true if managed resources should be disposed; otherwise, false.
        /// </para>
        /// </param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuleCategoryListScreenView));
            this.moduleCategoryListContainer = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.SuspendLayout();
            // 
            // moduleCategoryListContainer
            // 
            this.moduleCategoryListContainer.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.moduleCategoryListContainer, "moduleCategoryListContainer");
            this.moduleCategoryListContainer.DrawGrid = true;
            this.moduleCategoryListContainer.ItemHeight = 24;
            this.moduleCategoryListContainer.Name = "moduleCategoryListContainer";
            this.moduleCategoryListContainer.SelectedColor = System.Drawing.Color.LightBlue;
            this.moduleCategoryListContainer.ShowBottomSeparator = false;
            this.moduleCategoryListContainer.ShowTopSeparator = false;
            this.moduleCategoryListContainer.Click += new System.EventHandler(this.CategoryListContainer_Enter);
            // 
            // ModuleCategoryListScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.moduleCategoryListContainer);
            this.Name = "ModuleCategoryListScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion Methoden (Private)
    }
}
