/*
 * Shows and edits one needle penetration depth value, together with an info text, a title and an
 * optional teaching image, all taken from a CheckNeedlePenetrationScreenModel.
 * HandlePropertyChanged maps the model's notifications onto the controls. The first
 * PenetrationDepth notification builds a single numeric list item, and later ones update it in
 * place. Edits flow back the other way: while the item is being edited, each value change is
 * written into the model as a quantity in SI units and the check is rerun. Entering and leaving
 * edit mode is forwarded to the model's start and end editing calls.
 */
using System;
using System.Linq;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Image = System.Drawing.Image;
using Vector = Telbezo.Palplus.Base.Mathematics.Vector;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Represents the view to check needle penetration.
    /// </summary>
    public partial class CheckNeedlePenetrationScreenView : ApplicationScreenViewBase
    {
        /// <summary>
        /// Initializes a new instame of the <see cref="CheckNeedlePenetrationScreenView"/> class.
        /// </summary>
        public CheckNeedlePenetrationScreenView()
        {
            // InitializeComponent sets designer fonts first. The lines below then replace them
            // with the base view's default fonts, so the order matters.
            InitializeComponent();
            UseScreenControlNavigation = false;

            parameterList.CaptionFont = DefaultFontRegular;
            parameterList.Font = DefaultFontRegular;

            titledLabel1.Font = SmallDefaultFontRegular;

            infoTextLabel.UseCompatibleTextRendering = true;
        }
        #region Properties
        /// <summary>
        /// Gets a reference to the CheckNeedlePenetrationScreenModel.
        /// </summary>
        public CheckNeedlePenetrationScreenModel CheckNeedlePenetrationScreenModel => this.ScreenModel as CheckNeedlePenetrationScreenModel;

        #endregion
        #region Private Methods

        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Notifications are told apart only by the property name string. Names not listed here
            // are ignored.
            if (e.PropertyName.Equals("InfoText"))
            {
                infoTextLabel.Text = CheckNeedlePenetrationScreenModel.InfoText;
            }
            else if (e.PropertyName.Equals("PenetrationDepth"))
            {
                // The list is built on the first depth notification. After that,
                // UpdateNeedlePenetrationView only changes the existing item.
                if (parameterList.Count <= 0)
                {
                    this.CreateNeedlePenetrationParameterView();
                }
                else
                {
                    UpdateNeedlePenetrationView();
                }
                    
            }               
            else if (e.PropertyName.Equals("CanBeEdited"))
            {
                    // Each item's read-only flag follows the model's CanBeEdited. The first item
                    // is then selected again so that one item stays selected.
                    foreach (FormattedListViewItem item in parameterList.Items)
                    {
                        item.IsReadOnly = !CheckNeedlePenetrationScreenModel.CanBeEdited;
                    }

                    if (parameterList.Count > 0)
                    {
                        parameterList.SelectedIndex = 0;
                    }                
            }
            else if (e.PropertyName.Equals("ParameterEdit"))
            {
                // Lets the model cancel an edit that is in progress. This only applies when the
                // selected item is numeric and currently editing.
                NumericListViewItem item = parameterList.SelectedItem as NumericListViewItem;
                if (item != null && item.IsEditing)
                {
                    item.CancelEdit();
                }
            }
            else if (e.PropertyName.Equals("TitleText"))
            {
                this.titledLabel1.Title = CheckNeedlePenetrationScreenModel.Title;
                this.titledLabel1.Text = CheckNeedlePenetrationScreenModel.TitleDescription;
            }
            else if (e.PropertyName.Equals("ImageChanged"))
            {
                // A null image hides the picture box but leaves its previous image assigned.
                Image image = CheckNeedlePenetrationScreenModel.TeachingImage;
                if (image != null)
                {
                    this.pictureBox1.Image = image;
                    this.pictureBox1.Visible = true;
                }
                else
                {
                    this.pictureBox1.Visible = false;
                }
            }
        }

        private void CreateNeedlePenetrationParameterView()
        {
            if (CheckNeedlePenetrationScreenModel != null)
            {
                // The suspend and resume pair batches the item insertion and selection into a
                // single refresh.
                parameterList.SuspendUpdates();
                AbsolutePrecisionFixUnitNumberFormatter formatter = new AbsolutePrecisionFixUnitNumberFormatter();
                // The range and step come from the depth description, converted to double. Value
                // is ValueSI, so the item holds the depth in SI units.
                NumericListViewItem item = new NumericListViewItem
                {
                    Formatter = formatter,
                    SlowMode = true,
                    DataObject = this.CheckNeedlePenetrationScreenModel.PenetrationDepth,
                    Caption = CheckNeedlePenetrationScreenModel.PenetrationDepthDescription.DisplayName,
                    MinValue = Convert.ToDouble(CheckNeedlePenetrationScreenModel.PenetrationDepthDescription.MinValue),
                    MaxValue = Convert.ToDouble(CheckNeedlePenetrationScreenModel.PenetrationDepthDescription.MaxValue),
                    IncrementValue = Convert.ToDouble(CheckNeedlePenetrationScreenModel.PenetrationDepthDescription.IncrementValue),
                    Unit = CheckNeedlePenetrationScreenModel.PenetrationDepthDescription.Unit,
                    Value =  CheckNeedlePenetrationScreenModel.PenetrationDepth.ValueSI,
                    IsReadOnly = !CheckNeedlePenetrationScreenModel.CanBeEdited
                };
                item.EditModeChanged += HandlePositionEdited;
                item.ValueChanged += HandlePositionChanged;
                // This screen has exactly one item, so the update code can rely on index 0.
                parameterList.AddItem(item);
                parameterList.SelectedIndex = 0;
                parameterList.ResumeUpdates(true);
            }
        }

        private void UpdateNeedlePenetrationView()
        {
            if (CheckNeedlePenetrationScreenModel != null)
            {
                // The caller only calls this when the list is not empty, so items[0] exists. Only
                // the maximum, the value and the read-only flag are refreshed here. The minimum
                // and the increment keep the values set when the item was created.
                FormattedListViewItem[] items = parameterList.Items.ToArray();
                parameterList.SuspendUpdates();
                NumericListViewItem item = items[0] as NumericListViewItem;
                if (item != null)
                {
                    item.MaxValue = Convert.ToDouble(CheckNeedlePenetrationScreenModel.PenetrationDepthDescription.MaxValue);
                    item.Value = CheckNeedlePenetrationScreenModel.PenetrationDepth.ValueSI;
                    item.IsReadOnly = !CheckNeedlePenetrationScreenModel.CanBeEdited;
                }
                parameterList.ResumeUpdates(true);
            }
        }
        #endregion

        private void HandlePositionChanged(object sender, EventArgs e)
        {
            NumericListViewItem item = sender as NumericListViewItem;
            // Changes are pushed to the model only while the item is being edited. Values assigned
            // by the view itself outside of editing are not written back to the model.
            if (item != null && item.IsEditing)
            {
                // Because the item's value is in SI, it is paired with the SI unit of the item's
                // unit. For example, 0.005 becomes 0.005 of the SI unit. CheckNeedlePenetration
                // then runs on every such change.
                CheckNeedlePenetrationScreenModel.PenetrationDepth = new Quantity(item.Value, item.Unit.SIUnit);
                CheckNeedlePenetrationScreenModel.CheckNeedlePenetration();
            }
        }

        private void HandlePositionEdited(object sender, EditModeEventArgs e)
        {
            NumericListViewItem item = sender as NumericListViewItem;
            if (item != null)
            {
                // The model's edit flag mirrors the item's edit state before any start or end
                // call.
                CheckNeedlePenetrationScreenModel.IsInEditMode = item.IsEditing;
                if (item.IsEditing)
                {
                    CheckNeedlePenetrationScreenModel.StartEditingPosition();
                }
                else
                {
                    // Only an explicit cancel discards the edit. Any other reason for leaving edit
                    // mode counts as a commit.
                    if (e.Reason == EditModeChangeReason.CancelEdit)
                    {
                        CheckNeedlePenetrationScreenModel.EndEditingPosition(false);
                    }
                    else
                    {
                        CheckNeedlePenetrationScreenModel.EndEditingPosition(true);
                    }
                }
            }
        }
    }
}
