/*
 * Shows the model's module list as clickable button items and keeps the view and the
 * ModuleListScreenModel in step. When the model reports a "ModulList" change, the view rebuilds
 * every item and tries to select again the entry that was selected before. Selection changes on an
 * item set the model's SelectedModule, and clicking an item asks the model to show details.
 */
using System;
using System.Windows.Forms;
using Telbezo.Palplus.PalPlusApi;
using NLog;
using System.ComponentModel;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using System.Text;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class ModuleListScreenView : ApplicationScreenViewBase
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.ModuleListScreenView");

        private System.ComponentModel.IContainer components;
        private FormattedListView moduleListContainer;

        public ModuleListScreenView()
        {
            InitializeComponent();
            // Screen control navigation is switched off for this view.
            UseScreenControlNavigation = false;
            //Damit das UC zB auf der MobileVariante auch wie gewünscht aussieht
            moduleListContainer.Font = DefaultFontRegular;
        }

        /// <summary>
        /// Returns null when ScreenModel is not a ModuleListScreenModel.
        /// </summary>
        public ModuleListScreenModel ModuleListScreenModel
        {
            get
            {
                return ScreenModel as ModuleListScreenModel;
            }
        }

        /// <summary>
        /// Attached to each item's Click event during the rebuild, so it runs for every item the
        /// same way.
        /// </summary>
        private void moduleListContainer_Enter(object sender, EventArgs e)
        {
            ModuleListScreenModel.ShowDetails();
        }

        /// <summary>
        /// The module is taken from the item's DataObject. If the sender is not a
        /// FormattedListViewItem, the selection is cleared.
        /// </summary>
        private void HandleSelectionChanged(object sender, EventArgs e)
        {
            FormattedListViewItem item = sender as FormattedListViewItem;
            if (item != null)
            {
                IMachineObjectData ressource = item.DataObject as IMachineObjectData;
                // If the item holds no IMachineObjectData, the model's current selection is left
                // unchanged.
                if (ressource != null)
                {
                    ModuleListScreenModel.SelectedModule = ressource;
                }
            }
            else
            {
                ModuleListScreenModel.SelectedModule = null;
            }
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any other property name is ignored here.
            if (e.PropertyName.Equals("ModulList"))
            {
                //Bevor die Liste geleert wird die aktuelle Selection sichern !
                string caption = moduleListContainer.SelectedItem?.Caption ?? null;

                // Suspending updates lets clearing and refilling the list happen before anything
                // is redrawn, until ResumeUpdates below.
                moduleListContainer.SuspendUpdates();
                moduleListContainer.Clear();
                foreach (IMachineObjectData ressource in ModuleListScreenModel.ModuleList)
                {
                    // Uses the description's display name and falls back to the description name
                    // when that is null.
                    string resType = ressource.MachineObjectDescription.GetDisplayName() ?? ressource.DescriptionName.RemoveDescriptionString();

                    StringBuilder nameAndDesc = new StringBuilder(ressource.Name);
                    nameAndDesc.Append(" (");
                    nameAndDesc.Append(resType);
                    nameAndDesc.Append(")");

                    // For example, Name "Pump1" with type "Motor" gives "Pump1 (Motor)" before it
                    // is trimmed. Saved captions are also trimmed, so two modules with the same
                    // trimmed caption both match the first item found.
                    string trimmedCaption = FormattingHelper.TrimString(nameAndDesc.ToString(), 35);
                    ButtonListViewItem item = new ButtonListViewItem() { Caption = trimmedCaption };
                    item.Click += new EventHandler(moduleListContainer_Enter);
                    item.SelectionChanged += new EventHandler(HandleSelectionChanged);
                    item.DataObject = ressource;
                    moduleListContainer.AddItem(item);
                }

                //Selection auf "Altes" einstellen (FormattingHelper.TrimString() beachten)
                if (caption != null)
                {
                    int index = 0;
                    bool bKeepSelectedItem = false;
                    // Finds the first item whose caption equals the saved one. If none matches,
                    // index ends equal to the item count.
                    foreach (FormattedListViewItem item in moduleListContainer.Items)
                    {
                        if (item.Caption == caption)
                        {
                            bKeepSelectedItem = true;
                            break;
                        }
                        index++;
                    }

                    //Alten Eintrag wählen, sonst 0; -1 wenn die Liste leer ist
                    if (moduleListContainer.Count > 0)
                    {
                        // When the old caption is gone, the first item is selected instead.
                        moduleListContainer.SelectedIndex = (bKeepSelectedItem) ? index : 0;
                    }
                    else
                    {
                        moduleListContainer.SelectedIndex = -1;
                    }
                }
                //Alles Neu (initial) daher erster Eintrag wenn es geht.
                else if (moduleListContainer.Count > 0)
                {
                    moduleListContainer.SelectedIndex = 0;
                }
                // Every path through the rebuild reaches this call, so updates are always resumed.
                moduleListContainer.ResumeUpdates(true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer components container is disposed here. The base class handles the
            // rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuleListScreenView));
            moduleListContainer = new FormattedListView();
            this.SuspendLayout();
            moduleListContainer.BackColor = System.Drawing.SystemColors.Window;
            moduleListContainer.DrawGrid = true;
            resources.ApplyResources(moduleListContainer, "moduleListContainer");
            moduleListContainer.ItemHeight = 24;
            moduleListContainer.Name = "moduleListContainer";
            moduleListContainer.SelectedColor = System.Drawing.Color.LightBlue;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(moduleListContainer);
            this.Name = "ModuleListScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
    }
}
