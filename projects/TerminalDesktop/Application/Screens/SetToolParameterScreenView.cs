/*
 * Presents the tool parameters of a SetToolParameterScreenModel as a list of enum choice items and
 * writes finished edits back to the model. The view reacts to the model's PropertyChanged
 * notifications by name: text properties update the labels, CanBeEdited recomputes the read-only
 * flags, ParameterEdit cancels an edit in progress, and ToolParameters rebuilds the whole list
 * through CreateParameterView. Each rebuilt item carries its IParameter as DataObject and is wired
 * to HandleEnumParameterEdited. That handler mirrors the item's edit state into the model's
 * IsInEditMode and, once editing ends, passes the parameter name and chosen value to
 * SaveChangedParameter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// This screen is used in the Define Tool wizard to set the 
    /// tool parameters
    /// </summary>
    public class SetToolParameterScreenView : ApplicationScreenViewBase
    {
        #region Private Fields

        /// <summary>
        /// The logger instance
        /// </summary>
        private static readonly Logger logger = NLog.LogManager.GetLogger(typeof(SetToolParameterScreenView).FullName);

#pragma warning disable 692

        private IContainer components;
        private Label infoTextLabel;
        /// <summary>
        /// CreateParameterView fills this list with one enum item for each non-null syringe type,
        /// needle guide type, needle type and adapter type parameter, in that order.
        /// </summary>
        private FormattedListView parameterList;
        private TitledLabel titledLabel1;
        private Label helpLabel;

#pragma warning restore 692

        #endregion

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public SetToolParameterScreenView()
        {
            // InitializeComponent must run first, because the statements below dereference the
            // controls it creates.
            InitializeComponent();
            this.UseScreenControlNavigation = false;

            // set the default font
            this.infoTextLabel.Font = this.DefaultFontRegular;
            // The title label uses the smaller regular font, while the other labels and the list
            // use the normal one.
            this.titledLabel1.Font = this.SmallDefaultFontRegular;
            this.parameterList.CaptionFont = this.DefaultFontRegular;
            this.parameterList.Font = this.DefaultFontRegular;
            this.helpLabel.Font = this.DefaultFontRegular;

            // Since Windows 7 we need to use CompatibleTextRendering as gdi text renedering
            // renders the text different then expected. (not the same as in Windows XP)
            this.infoTextLabel.UseCompatibleTextRendering = true;
            this.helpLabel.UseCompatibleTextRendering = true;
        }

        /// <summary>
        /// Gets the model instance.
        /// </summary>
        public SetToolParameterScreenModel SetToolParameterScreenModel
        {
            // Yields null when ScreenModel is unset or of another type; only CreateParameterView
            // tests for null, so the other handlers rely on a model of this type being assigned.
            get { return this.ScreenModel as SetToolParameterScreenModel; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Handles the PropertyChanged event of the model object.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Dispatch is by exact, case-sensitive property name, and names that match no branch
            // are ignored.
            if (e.PropertyName.Equals("InfoText"))
            {
                this.infoTextLabel.Text = this.SetToolParameterScreenModel.InfoText;
            }
            else if (e.PropertyName.Equals("CanBeEdited"))
            {
                foreach (FormattedListViewItem item in this.parameterList.Items)
                {
                    // An item is read-only when the model forbids editing, and the syringe type
                    // item is also read-only when its parameter description is. Example: with
                    // CanBeEdited true and a read-only syringe description, only the syringe item
                    // stays locked and the other items become editable. This repeats the rule
                    // CreateParameterView uses when it builds the items.
                    item.IsReadOnly = !this.SetToolParameterScreenModel.CanBeEdited || (item.DataObject == this.SetToolParameterScreenModel.SyringeTypeParameter && this.SetToolParameterScreenModel.SyringeTypeParameter.ParameterDescription.IsReadOnly);
                }

                // select the first item
                if (this.parameterList.Count > 0)
                {
                    // Every CanBeEdited change moves the selection back to the first item,
                    // dropping any earlier selection.
                    this.parameterList.SelectedIndex = 0;
                }
            }
            else if (e.PropertyName.Equals("ParameterEdit"))
            {
                // If the selected item is not a NumericListViewItem, the cast gives null and
                // nothing is cancelled.
                NumericListViewItem item = this.parameterList.SelectedItem as NumericListViewItem;
                if (item != null && item.IsEditing)
                {
                    // The edit is cancelled rather than committed, so the value being typed is
                    // discarded.
                    item.CancelEdit();
                }
            }
            else if (e.PropertyName.Equals("TitleText"))
            {
                // update title on screen update in case of slave mode switch
                titledLabel1.Title = this.SetToolParameterScreenModel.Title;
                // Title and description are both read again from the model, so a title change
                // shows both new values.
                titledLabel1.Text = this.SetToolParameterScreenModel.TitleDescription;
            }
            else if (e.PropertyName.Equals("HelpText"))
            {
                this.helpLabel.Text = this.SetToolParameterScreenModel.HelpText;
            }
            else if (e.PropertyName.Equals("ToolParameters"))
            {
                // A parameter set change rebuilds every item instead of updating existing ones.
                this.CreateParameterView();
            }
        }

        /// <summary>
        /// Creates the parameter view.
        /// </summary>
        private void CreateParameterView()
        {
            // store selection
            string selectedItemCaption = this.parameterList.SelectedItem != null ? this.parameterList.SelectedItem.Caption : null;

            // The caption of the previous selection is captured before this test, so it survives
            // the Clear below. Without a model, nothing is rebuilt and the old items stay in
            // place.
            if (this.SetToolParameterScreenModel != null)
            {
                // This pairs with ResumeUpdates(true) at the end of the block, so the list
                // refreshes once after all four sections instead of after each change.
                parameterList.SuspendUpdates();

                // remove all items
                this.parameterList.Clear();

                #region Syringe Type

                if (this.SetToolParameterScreenModel.SyringeTypeParameter != null)
                {
                    // Each section follows the same pattern: bind a new item to its parameter
                    // through DataObject, hook the edit handler, add the options, preselect the
                    // parameter's current value, then append the item.
                    EnumListViewItem syringeTypeItem = new EnumListViewItem();
                    syringeTypeItem.DataObject = this.SetToolParameterScreenModel.SyringeTypeParameter;
                    syringeTypeItem.Caption = this.SetToolParameterScreenModel.SyringeTypeFieldName;
                    syringeTypeItem.EditModeChanged += this.HandleEnumParameterEdited;
                    // The syringe item alone is also locked by its description's IsReadOnly; the
                    // other three sections depend only on CanBeEdited.
                    syringeTypeItem.IsReadOnly = !this.SetToolParameterScreenModel.CanBeEdited || this.SetToolParameterScreenModel.SyringeTypeParameter.ParameterDescription.IsReadOnly;

                    if (this.SetToolParameterScreenModel.SyringeTypeParameter.ParameterDescription.EnumValues.IsNoneAllowed)
                    {
                        // When the description allows no selection, a null option labelled None is
                        // placed ahead of the real choices.
                        syringeTypeItem.AddOption(null, "None");
                    }

                    foreach (MachineObjectReference syringeTypeOption in this.SetToolParameterScreenModel.SyringeTypes)
                    {
                        // The stored option value is the MachineObjectReference itself, taken from
                        // the model's SyringeTypes list; TrimString shortens the shown name to 32
                        // characters.
                        syringeTypeItem.AddOption(syringeTypeOption, FormattingHelper.TrimString(syringeTypeOption.ObjectName, 32));
                    }

                    // Preselecting the current value makes the list open on the setting already
                    // held by the parameter.
                    syringeTypeItem.SelectedValue = this.SetToolParameterScreenModel.SyringeTypeParameter.Value;

                    this.parameterList.AddItem(syringeTypeItem);
                }

                #endregion

                #region Needle Guide Type

                if (this.SetToolParameterScreenModel.NeedleGuideTypeParameter != null)
                {
                    EnumListViewItem needleGuideTypeItem = new EnumListViewItem();
                    needleGuideTypeItem.DataObject = this.SetToolParameterScreenModel.NeedleGuideTypeParameter;
                    needleGuideTypeItem.Caption = this.SetToolParameterScreenModel.NeedleGuideTypeFieldName;
                    needleGuideTypeItem.EditModeChanged += this.HandleEnumParameterEdited;
                    needleGuideTypeItem.IsReadOnly = !this.SetToolParameterScreenModel.CanBeEdited;

                    // Unlike the other sections, the needle guide options come from the
                    // description's own enum values, pairing GetEnumValue(i) with
                    // GetEnumOptionName(i) by index, and no None option is added.
                    for (int i = 0; i < this.SetToolParameterScreenModel.NeedleGuideTypeParameter.ParameterDescription.EnumValues.Count; i++)
                    {
                        needleGuideTypeItem.AddOption(
                            this.SetToolParameterScreenModel.NeedleGuideTypeParameter.ParameterDescription.EnumValues.GetEnumValue(i),
                            FormattingHelper.TrimString(
                                this.SetToolParameterScreenModel.NeedleGuideTypeParameter.ParameterDescription.EnumValues.GetEnumOptionName(i),
                                32));
                    }

                    needleGuideTypeItem.SelectedValue = this.SetToolParameterScreenModel.NeedleGuideTypeParameter.Value;

                    this.parameterList.AddItem(needleGuideTypeItem);

                }

                #endregion

                #region Needle Type

                if (this.SetToolParameterScreenModel.NeedleTypeParameter != null)
                {
                    EnumListViewItem needleTypeItem = new EnumListViewItem();
                    needleTypeItem.DataObject = this.SetToolParameterScreenModel.NeedleTypeParameter;
                    needleTypeItem.Caption = this.SetToolParameterScreenModel.NeedleTypeFieldName;
                    needleTypeItem.EditModeChanged += this.HandleEnumParameterEdited;
                    needleTypeItem.IsReadOnly = !this.SetToolParameterScreenModel.CanBeEdited;

                    if (this.SetToolParameterScreenModel.NeedleTypeParameter.ParameterDescription.EnumValues.IsNoneAllowed)
                    {
                        needleTypeItem.AddOption(null, "None");
                    }

                    // As with syringe types, the options come from a model list of references,
                    // here NeedleTypes.
                    foreach (MachineObjectReference needleTypeOption in this.SetToolParameterScreenModel.NeedleTypes)
                    {
                        needleTypeItem.AddOption(needleTypeOption, FormattingHelper.TrimString(needleTypeOption.ObjectName, 32));
                    }

                    needleTypeItem.SelectedValue = this.SetToolParameterScreenModel.NeedleTypeParameter.Value;

                    this.parameterList.AddItem(needleTypeItem);

                }

                #endregion

                #region Adapter Type

                if (this.SetToolParameterScreenModel.AdapterTypeParameter != null)
                {
                    EnumListViewItem adapterTypeItem = new EnumListViewItem();
                    adapterTypeItem.DataObject = this.SetToolParameterScreenModel.AdapterTypeParameter;
                    adapterTypeItem.Caption = this.SetToolParameterScreenModel.AdapterTypeFieldName;
                    adapterTypeItem.EditModeChanged += this.HandleEnumParameterEdited;
                    adapterTypeItem.IsReadOnly = !this.SetToolParameterScreenModel.CanBeEdited;

                    if (this.SetToolParameterScreenModel.AdapterTypeParameter.ParameterDescription.EnumValues.IsNoneAllowed)
                    {
                        adapterTypeItem.AddOption(null, "None");
                    }

                    // Adapter choices come from the model's AdapterTypes list and are trimmed to
                    // 32 characters like the others.
                    foreach (MachineObjectReference adapterTypeOption in this.SetToolParameterScreenModel.AdapterTypes)
                    {
                        adapterTypeItem.AddOption(adapterTypeOption, FormattingHelper.TrimString(adapterTypeOption.ObjectName, 32));
                    }

                    adapterTypeItem.SelectedValue = this.SetToolParameterScreenModel.AdapterTypeParameter.Value;

                    this.parameterList.AddItem(adapterTypeItem);

                }

                #endregion

                // select item
                if (selectedItemCaption != null)
                {
                    // The old selection is found again by matching captions. Example: with items
                    // for syringe, needle guide and needle, and the stored caption of the needle
                    // item, index ends at 2; with no match, index equals the item count and is not
                    // used.
                    int index = 0;
                    bool itemFound = false;
                    foreach (FormattedListViewItem item in this.parameterList.Items)
                    {
                        if (item.Caption == selectedItemCaption)
                        {
                            itemFound = true;
                            break;
                        }
                        index++;
                    }

                    if (this.parameterList.Count > 0)
                    {
                        // A caption that no longer exists falls back to the first item.
                        this.parameterList.SelectedIndex = itemFound ? index : 0;
                    }
                    else
                    {
                        // deselect selected item
                        this.parameterList.SelectedIndex = -1;
                    }
                }
                else if (this.parameterList.Count > 0)
                {
                    // select first item
                    this.parameterList.SelectedIndex = 0;
                }

                // Passing true resumes updates and applies the accumulated changes in one step.
                parameterList.ResumeUpdates(true);
            }
        }

        /// <summary>
        /// Save an enum parameter in the model when changed
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HandleEnumParameterEdited(object sender, EventArgs e)
        {
            // Events from any sender other than an EnumListViewItem are ignored.
            EnumListViewItem sendingItem = sender as EnumListViewItem;

            // save the changed parameter in case of a changed value
            if (sendingItem != null)
            {
                // update IsDirty state
                this.SetToolParameterScreenModel.IsInEditMode = sendingItem.IsEditing;

                // editing has finished
                if (!sendingItem.IsEditing)
                {
                    // CreateParameterView set DataObject to the parameter, so for items built
                    // there the cast holds and Name gives the key for the model.
                    IParameter changedParameter = (IParameter)sendingItem.DataObject;
                    // The value is saved every time editing ends, whether or not the selection
                    // differs from before.
                    this.SetToolParameterScreenModel.SaveChangedParameter(changedParameter.Name, sendingItem.SelectedValue);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when called from Dispose; the base class then
            // releases its own resources.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is called from the constructor to initialize UI elements.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetToolParameterScreenView));
            this.infoTextLabel = new System.Windows.Forms.Label();
            this.titledLabel1 = new Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel();
            this.parameterList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.helpLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // infoTextLabel
            // 
            resources.ApplyResources(this.infoTextLabel, "infoTextLabel");
            this.infoTextLabel.Name = "infoTextLabel";
            // 
            // titledLabel1
            // 
            this.titledLabel1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.titledLabel1, "titledLabel1");
            this.titledLabel1.DrawLine = true;
            this.titledLabel1.Name = "titledLabel1";
            this.titledLabel1.TabStop = false;
            this.titledLabel1.TextMargin = 3;
            this.titledLabel1.Title = "";
            // 
            // parameterList
            // 
            this.parameterList.BackColor = System.Drawing.SystemColors.Window;
            this.parameterList.CaptionFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.parameterList.DrawGrid = true;
            resources.ApplyResources(this.parameterList, "parameterList");
            this.parameterList.ItemHeight = 24;
            this.parameterList.Name = "parameterList";
            this.parameterList.SelectedColor = System.Drawing.Color.LightBlue;
            this.parameterList.SelectedIndex = -1;
            this.parameterList.ShowBottomSeparator = false;
            this.parameterList.ShowTopSeparator = true;
            this.parameterList.TextMargin = 5;
            // 
            // helpLabel
            // 
            resources.ApplyResources(this.helpLabel, "helpLabel");
            this.helpLabel.Name = "helpLabel";
            // 
            // SetToolParameterScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.helpLabel);
            this.Controls.Add(this.titledLabel1);
            this.Controls.Add(this.infoTextLabel);
            this.Controls.Add(this.parameterList);
            this.Name = "SetToolParameterScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion
    }
}
