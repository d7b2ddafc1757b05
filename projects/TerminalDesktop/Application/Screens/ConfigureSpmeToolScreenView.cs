/*
 * Keeps an info label, a titled header, an optional picture and a two-row numeric list in step
 * with a ConfigureSpmeToolScreenModel by reacting to named property-change notifications. Row 0
 * holds the fiber alignment and row 1 the standby position offset. The rows are built on the first
 * FiberAlignment or StandbyPosition notification and refreshed in place after that. When the user
 * starts editing a row, the edit-mode handler tells the model which parameter is being edited.
 * While the edit lasts, each value change writes a new quantity back to the model and asks it to
 * move the robot arm, so edit-mode events must come before value events.
 */
using System;
using Telbezo.Palplus.PalPlusApi;
using NLog;
using Telbezo.Palplus.Resources;
using System.Linq;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// This screen is used to configure the service point measurement tool
    /// </summary>
    public partial class ConfigureSpmeToolScreenView
        : ApplicationScreenViewBase
    {
        /// <summary>
        /// Creates a new screen
        /// </summary>
        public ConfigureSpmeToolScreenView()
        {
            // InitializeComponent has to run first, because the font settings below work on the
            // controls it creates.
            InitializeComponent();

            // in the SPME app there are no control buttons on this screen
            UseScreenControlNavigation = false;

            // Adjust some settings
            infoTextLabel.Font = DefaultFontRegular;
            titledLabel1.Font = SmallDefaultFontRegular;
            // This replaces the Tahoma caption font set by the designer with the screen's default
            // regular font.
            parameterList.CaptionFont = DefaultFontRegular;
            parameterList.Font = DefaultFontRegular;
            infoTextLabel.UseCompatibleTextRendering = true;
        }

        /// <summary>
        /// Returns null when ScreenModel is of another type; the create and update methods below
        /// check for that case.
        /// </summary>
        public ConfigureSpmeToolScreenModel SpmeConfigurationModel
        {
            get
            {
                return ScreenModel as ConfigureSpmeToolScreenModel;
            }
        }

        /// <summary>
        /// This event handles all property changes in the model.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Names are compared exactly, case included, and any name not listed here is ignored.
            if (e.PropertyName.Equals("InfoText"))
            {
                // update the text
                infoTextLabel.Text = SpmeConfigurationModel.InfoText;
            }
            else if (e.PropertyName.Equals("FiberAlignmentMinimum"))
            {
                // Suspend and resume bracket the change, so the list receives the limit and the
                // value as one batch.
                parameterList.SuspendUpdates();

                // The row's value is read before MinValue is replaced and assigned again
                // afterwards, so the item is handed its previous value under the new minimum.
                double currentValue = ((NumericListViewItem)parameterList.ItemAt(0)).Value;

                ((NumericListViewItem)parameterList.ItemAt(0)).MinValue = (double)SpmeConfigurationModel.FiberAlignmentMinimum;

                ((NumericListViewItem)parameterList.ItemAt(0)).Value = currentValue;

                parameterList.ResumeUpdates(true);
            }
            else if (e.PropertyName.Equals("StandbyPositionMaximum"))
            {
                // Only the upper limit of the standby row changes here; unlike row 0, its value is
                // not assigned again.
                parameterList.SuspendUpdates();

                ((NumericListViewItem)parameterList.ItemAt(1)).MaxValue = (double)SpmeConfigurationModel.StandbyPositionOffsetMaximum;

                parameterList.ResumeUpdates(true);
            }
            else if (e.PropertyName.Equals("FiberAlignment"))
            {
                // An empty list means the rows have not been built yet; either notification builds
                // both rows, and any later one refreshes both rows from the model.
                if (parameterList.Count == 0)
                    CreateToolFiberParameterView();
                else
                    UpdateToolFiberParameterView();
            }
            else if (e.PropertyName.Equals("StandbyPosition"))
            {
                if (parameterList.Count == 0)
                    CreateToolFiberParameterView();
                else
                    UpdateToolFiberParameterView();
            }
            else if (e.PropertyName.Equals("CanBeEdited"))
            {
                // change read-only flag for all list view items
                foreach (FormattedListViewItem item in parameterList.Items)
                {
                    // This covers only rows that already exist; rows built later take the flag in
                    // CreateToolFiberParameterView.
                    item.IsReadOnly = !SpmeConfigurationModel.CanBeEdited;
                }
                if (parameterList.Count > 0)
                {
                    // Selection moves back to the first row; an empty list keeps its index.
                    parameterList.SelectedIndex = 0;
                }
            }
            else if (e.PropertyName.Equals("ParameterEdit"))
            {
                // If nothing is selected or the selected row is not numeric, the null-conditional
                // makes this a no-op.
                if ((parameterList.SelectedItem as NumericListViewItem)?.IsEditing == true)
                {
                    (parameterList.SelectedItem as NumericListViewItem)?.CancelEdit();
                }
            }
            else if (e.PropertyName.Equals("TitleText"))
            {
                // The model's Title goes to the label's title and TitleDescription to its body
                // text.
                titledLabel1.Title = SpmeConfigurationModel.Title;
                titledLabel1.Text = SpmeConfigurationModel.TitleDescription;
            }
            else if (e.PropertyName.Equals("ImageChanged"))
            {
                System.Drawing.Image newImage = SpmeConfigurationModel.TeachingImage;

                // A null image only hides the picture box; the previous image stays assigned.
                if (newImage != null)
                {
                    pictureBox1.Image = newImage;
                    pictureBox1.Visible = true;
                }
                else
                {
                    pictureBox1.Visible = false;
                }
            }
        }

        /// <summary>
        /// Creates the fiber alignment and standby position offset parameter items.
        /// </summary>
        private void CreateToolFiberParameterView()
        {
            // Without a model nothing is built, and the list stays empty.
            if (SpmeConfigurationModel != null)
            {
                parameterList.SuspendUpdates();

                // Both rows share one formatter instance.
                AbsolutePrecisionNumberFormatter formatter = new AbsolutePrecisionNumberFormatter();

                // For fiber alignment the minimum comes from the model's minimum quantity in SI,
                // while the maximum and increment come from the parameter description. The standby
                // row below works the other way round. Each Tag's first letter, 'f' or 's', is
                // what HandlePositionEdited dispatches on.
                NumericListViewItem item1 = new NumericListViewItem()
                {
                    Formatter = formatter,
                    SlowMode = true,
                    DataObject = SpmeConfigurationModel.FiberAlignment,
                    Caption = SpmeConfigurationModel.FiberAlignmentFieldName,
                    Tag = "fiberAlignmentLength",
                    MinValue = SpmeConfigurationModel.FiberAlignmentMinimum.ValueSI,
                    MaxValue = Convert.ToDouble(SpmeConfigurationModel.FiberAlignmentDescription.MaxValue),
                    IncrementValue = Convert.ToDouble(SpmeConfigurationModel.FiberAlignmentDescription.IncrementValue),
                    Unit = SpmeConfigurationModel.FiberAlignmentUnit,
                    Value = SpmeConfigurationModel.FiberAlignment.ValueSI
                };

                // Handlers are attached before the item is added, so events raised by the list
                // reach the model from the start.
                item1.EditModeChanged += HandlePositionEdited;
                item1.ValueChanged += HandlePositionChanged;
                item1.IsReadOnly = !SpmeConfigurationModel.CanBeEdited;

                parameterList.AddItem(item1);

                NumericListViewItem item2 = new NumericListViewItem()
                {
                    Formatter = formatter,
                    SlowMode = true,
                    DataObject = SpmeConfigurationModel.StandbyPositionOffset,
                    Caption = SpmeConfigurationModel.StandbyPositionOffsetFieldName,
                    Tag = "standbyPositionOffset",
                    MinValue = Convert.ToDouble(SpmeConfigurationModel.StandbyPositionOffsetDescription.MinValue),
                    MaxValue = SpmeConfigurationModel.StandbyPositionOffsetMaximum.ValueSI,
                    IncrementValue = Convert.ToDouble(SpmeConfigurationModel.StandbyPositionOffsetDescription.IncrementValue),
                    Unit = SpmeConfigurationModel.StandbyPositionUnit,
                    Value = SpmeConfigurationModel.StandbyPositionOffset.ValueSI
                };

                item2.EditModeChanged += HandlePositionEdited;
                item2.ValueChanged += HandlePositionChanged;
                item2.IsReadOnly = !SpmeConfigurationModel.CanBeEdited;

                parameterList.AddItem(item2);

                parameterList.SelectedIndex = 0;
                parameterList.ResumeUpdates(true);
            }
        }

        private void UpdateToolFiberParameterView()
        {
            if (SpmeConfigurationModel != null)
            {
                // This assumes the two rows exist in creation order: index 0 for fiber alignment
                // and index 1 for the standby offset.
                var items = parameterList.Items.ToArray();

                parameterList.SuspendUpdates();

                (items[0] as NumericListViewItem).Value = SpmeConfigurationModel.FiberAlignment.ValueSI;
                (items[0] as NumericListViewItem).IsReadOnly = !SpmeConfigurationModel.CanBeEdited;

                (items[1] as NumericListViewItem).Value = SpmeConfigurationModel.StandbyPositionOffset.ValueSI;
                (items[1] as NumericListViewItem).IsReadOnly = !SpmeConfigurationModel.CanBeEdited;

                parameterList.ResumeUpdates(true);
            }

        }

        private void HandlePositionChanged(object sender, EventArgs e)
        {
            NumericListViewItem editedProperty = sender as NumericListViewItem;

            // Only changes made during a user edit go to the model, so values assigned by
            // UpdateToolFiberParameterView outside an edit are not written back.
            if (editedProperty?.IsEditing == true)
            {
                switch (SpmeConfigurationModel.CurrentEditedParameter)
                {
                    case ConfigureSpmeToolScreenModel.SpmeParameterType.FiberAlignment:
                        // The displayed number is wrapped in the SI unit of FiberAlignmentUnit,
                        // while the standby case takes the SI unit of the current offset
                        // quantity's own unit.
                        SpmeConfigurationModel.FiberAlignment = new Base.Units.Quantity(editedProperty.Value, SpmeConfigurationModel.FiberAlignmentUnit.SIUnit);
                        break;

                    case ConfigureSpmeToolScreenModel.SpmeParameterType.StandbyPositionOffset:
                        SpmeConfigurationModel.StandbyPositionOffset = new Base.Units.Quantity(editedProperty.Value, SpmeConfigurationModel.StandbyPositionOffset.Unit.SIUnit);
                        break;

                }
                // The arm is asked to move after every forwarded change, even when
                // CurrentEditedParameter matched neither case.
                SpmeConfigurationModel.MoveRobotArm();
            }
        }

        private void HandlePositionEdited(object sender, EditModeEventArgs e)
        {
            NumericListViewItem editedProperty = sender as NumericListViewItem;

            if (editedProperty != null)
            {
                if (editedProperty.IsEditing)
                {
                    // "fiberAlignmentLength" yields 'f' and "standbyPositionOffset" yields 's'. An
                    // empty tag yields a space that matches no case, which leaves
                    // CurrentEditedParameter unchanged, although StartEditingPosition is still
                    // called.
                    switch ((editedProperty.Tag.ToString().Length > 0) ? editedProperty.Tag.ToString()[0] : ' ')
                    {
                        case 'f':
                            SpmeConfigurationModel.CurrentEditedParameter = ConfigureSpmeToolScreenModel.SpmeParameterType.FiberAlignment;
                            break;

                        case 's':
                            SpmeConfigurationModel.CurrentEditedParameter = ConfigureSpmeToolScreenModel.SpmeParameterType.StandbyPositionOffset;
                            break;
                    }

                    SpmeConfigurationModel.StartEditingPosition();
                }
                else
                {
                    // Only a cancel ends editing with false; every other reason ends it with true.
                    if (e.Reason == EditModeChangeReason.CancelEdit)
                    {
                        SpmeConfigurationModel.EndEditingPosition(false);
                    }
                    else
                    {
                        SpmeConfigurationModel.EndEditingPosition(true);
                    }

                    // Resetting to None after the edit ends means later value changes are not
                    // mapped to either parameter.
                    SpmeConfigurationModel.CurrentEditedParameter = ConfigureSpmeToolScreenModel.SpmeParameterType.None;
                }
            }
        }
        #region private fields

        /// <summary>
        /// Logger for this class
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(ConfigureSpmeToolScreenView).FullName);

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
