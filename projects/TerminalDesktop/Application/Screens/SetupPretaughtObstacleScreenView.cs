/*
 * Shows a screen model's parameters as an editable list next to an info text, a titled label and a
 * picture, and writes edited values back to the model. The model drives the view through
 * property-change notifications. HandlePropertyChanged copies text, title and image, refreshes
 * read-only states, cancels an open numeric edit, or rebuilds the whole list through
 * CreateParameterView when the parameter set changes. Each row keeps its parameter as DataObject,
 * and the edit handlers read it back when a row leaves edit mode and pass the new value to
 * SaveChangedParameter. Meanwhile the model's IsInEditMode follows whether a row is being edited.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public partial class SetupPretaughtObstacleScreenView : ApplicationScreenViewBase
    {
        /// <summary>
        /// Standard constructor.
        /// </summary>
        public SetupPretaughtObstacleScreenView()
        {
            InitializeComponent();

            UseScreenControlNavigation = false;

            // These are set after InitializeComponent, so they replace the fonts that the designer
            // and resource file applied.
            infoTextLabel.Font = DefaultFontRegular;
            titledLabel1.Font = SmallDefaultFontRegular;
            parameterList.CaptionFont = DefaultFontRegular;
            parameterList.Font = DefaultFontRegular;

            infoTextLabel.UseCompatibleTextRendering = true;
        }

        /// <summary>
        /// The SetupPretaughtObstacleScreenModel of the view.
        /// </summary>
        public SetupPretaughtObstacleScreenModel SetupPretaughtObstacleScreenModel => ScreenModel as SetupPretaughtObstacleScreenModel;

        /// <summary>
        /// Called when any PropertyChanged is received.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the first matching branch runs. ParameterEditCancelled and TitleChanged are
            // compared by their values, not with nameof, so they act as notification keys rather
            // than properties read here.
            if (e.PropertyName.Equals(nameof(SetupPretaughtObstacleScreenModel.InfoText)))
            {
                infoTextLabel.Text = SetupPretaughtObstacleScreenModel.InfoText;
            }
            else if (e.PropertyName.Equals(nameof(SetupPretaughtObstacleScreenModel.CanBeEdited)))
            {
                // Every existing row takes its read-only state from CanBeEdited and its
                // description. The selection then goes back to the first row.
                foreach (FormattedListViewItem item in parameterList.Items)
                {
                    // The cast relies on every row's DataObject being an IParameter, which
                    // CreateParameterView sets on each row it adds.
                    item.IsReadOnly = !SetupPretaughtObstacleScreenModel.CanBeEdited || ((IParameter)item.DataObject).ParameterDescription.IsReadOnly;
                }

                // Guarded so that an empty list keeps its current selection instead of being set
                // to row 0.
                if (parameterList.Count > 0)
                {
                    parameterList.SelectedIndex = 0;
                }
            }
            else if (e.PropertyName.Equals(SetupPretaughtObstacleScreenModel.ParameterEditCancelled))
            {
                // check if model wants to cancel an open edit
                NumericListViewItem editingItem = parameterList.SelectedItem as NumericListViewItem;
                // Only a numeric row that is in edit mode is cancelled; an enum row, or a row not
                // being edited, is left alone.
                if (editingItem != null && editingItem.IsEditing)
                {
                    editingItem.CancelEdit();
                }
            }
            else if (e.PropertyName.Equals(SetupPretaughtObstacleScreenModel.TitleChanged))
            {
                // Title and description arrive in one notification and are always updated
                // together.
                titledLabel1.Title = SetupPretaughtObstacleScreenModel.Title;
                titledLabel1.Text = SetupPretaughtObstacleScreenModel.TitleDescription;
            }
            else if (e.PropertyName.Equals(nameof(SetupPretaughtObstacleScreenModel.Image)))
            {
                this.pictureBox1.Image = SetupPretaughtObstacleScreenModel.Image;
            }
            else if (e.PropertyName.Equals(nameof(SetupPretaughtObstacleScreenModel.Parameters)))
            {
                // Rebuilds the entire list from the model's current Parameters, keeping the
                // selected row where possible.
                CreateParameterView();
            }
        }

        /// <summary>
        /// Called to create the listview for showing the demonstrations parameter.
        /// </summary>
        private void CreateParameterView()
        {
            // The caption is remembered before Clear so that the same row can be selected again
            // after the rebuild; it is null when nothing was selected.
            String selectedItemCaption = parameterList.SelectedItem != null ? parameterList.SelectedItem.Caption : null;

            // When ScreenModel is missing or not a SetupPretaughtObstacleScreenModel, the list is
            // left untouched.
            if (SetupPretaughtObstacleScreenModel != null)
            {
                // This is paired with ResumeUpdates(true) at the end of this block; there is no
                // return in between, so every change below happens while updates are suspended.
                parameterList.SuspendUpdates();
                parameterList.Clear();

                // One formatter of each kind is shared by all numeric rows of this build.
                RelativePrecisionNumberFormatter relFormatter = new RelativePrecisionNumberFormatter();
                AbsolutePrecisionNumberFormatter absFormatter = new AbsolutePrecisionNumberFormatter();
                NumberFormatter intFormatter = new NumberFormatter();

                foreach (IParameter parameter in SetupPretaughtObstacleScreenModel.Parameters)
                {
                    // The MachineObjectReference check comes before IsEnumeration, so such a
                    // parameter takes this branch even if its description is also an enumeration.
                    // A parameter that matches none of the three branches gets no row.
                    if (parameter.ParameterDescription.ValueType == typeof(MachineObjectReference))
                    {
                        EnumListViewItem enumItem = new EnumListViewItem();

                        enumItem.DataObject = parameter;
                        enumItem.Caption = SetupPretaughtObstacleScreenModel.GetParameterDisplayName(parameter);
                        enumItem.EditModeChanged += HandleEnumParameterEdited;
                        // Unlike the plain enumeration branch, this row also reports
                        // SelectionChanged, so HandleEnumParameterEdited runs both when edit mode
                        // changes and when the chosen option changes.
                        enumItem.SelectionChanged += HandleEnumParameterEdited;
                        // A row is read-only whenever the screen cannot be edited; otherwise its
                        // description decides. This is the same rule HandlePropertyChanged applies
                        // on CanBeEdited.
                        enumItem.IsReadOnly = SetupPretaughtObstacleScreenModel.CanBeEdited ? parameter.ParameterDescription.IsReadOnly : true;

                        if (parameter.ParameterDescription.EnumValues.IsNoneAllowed)
                        {
                            // When the description allows no value, a null option labelled None
                            // comes first.
                            enumItem.AddOption(null, "None");
                        }

                        // The options are the machine objects the model reports as matching,
                        // sorted by ObjectName. The cast requires the parameter to be a
                        // Parameter<MachineObjectReference>.
                        foreach (MachineObjectReference reference in SetupPretaughtObstacleScreenModel.GetMatchingMachineObjects((Parameter<MachineObjectReference>) parameter).OrderBy(x => x.ObjectName))
                        {
                            enumItem.AddOption(reference, reference.ObjectName);
                        }

                        enumItem.SelectedValue = parameter.Value;

                        parameterList.AddItem(enumItem);
                    }
                    else if (parameter.ParameterDescription.IsEnumeration)
                    {
                        EnumListViewItem enumItem = new EnumListViewItem();

                        enumItem.DataObject = parameter;
                        enumItem.Caption = SetupPretaughtObstacleScreenModel.GetParameterDisplayName(parameter);
                        enumItem.EditModeChanged += HandleEnumParameterEdited;
                        enumItem.IsReadOnly = SetupPretaughtObstacleScreenModel.CanBeEdited ? parameter.ParameterDescription.IsReadOnly : true;

                        if (parameter.ParameterDescription.EnumValues.IsNoneAllowed)
                        {
                            enumItem.AddOption(null, "None");
                        }

                        // Options follow the description's order, with index i pairing each enum
                        // value with its option name.
                        for (int i = 0; i < parameter.ParameterDescription.EnumValues.Count; i++)
                        {
                            enumItem.AddOption(parameter.ParameterDescription.EnumValues.GetEnumValue(i), 
                                               parameter.ParameterDescription.EnumValues.GetEnumOptionName(i));
                        }

                        enumItem.SelectedValue = parameter.Value;

                        parameterList.AddItem(enumItem);
                    }
                    else if (parameter.ParameterDescription.ValueType == typeof(double) ||
                             parameter.ParameterDescription.ValueType == typeof(int))
                    {
                        NumericListViewItem numericItem = new NumericListViewItem();

                        numericItem.DataObject = parameter;
                        numericItem.Caption = SetupPretaughtObstacleScreenModel.GetParameterDisplayName(parameter);
                        numericItem.EditModeChanged += HandleNumericParameterEdited;
                        numericItem.IsReadOnly = SetupPretaughtObstacleScreenModel.CanBeEdited ? parameter.ParameterDescription.IsReadOnly : true;
                        numericItem.Unit = parameter.ParameterDescription.Unit;

                        // Description values are converted with InvariantCulture, so a value held
                        // as text is read the same way under any system locale.
                        numericItem.IncrementValue = Convert.ToDouble(parameter.ParameterDescription.IncrementValue,
                                                                      CultureInfo.InvariantCulture);

                        // Without bounds the range spans all doubles, so an int parameter is not
                        // held to the int range here; ToInt32Clamped in
                        // HandleNumericParameterEdited limits it when saving.
                        numericItem.MinValue = Convert.ToDouble(parameter.ParameterDescription.HasBounds ? 
                                                                parameter.ParameterDescription.MinValue : 
                                                                double.MinValue, CultureInfo.InvariantCulture);
                        numericItem.MaxValue = Convert.ToDouble(parameter.ParameterDescription.HasBounds ? 
                                                                parameter.ParameterDescription.MaxValue :
                                                                double.MaxValue, CultureInfo.InvariantCulture);
                        numericItem.Value = Convert.ToDouble(parameter.Value, CultureInfo.InvariantCulture);

                        // Only a double with a unit gets a precision formatter. An int, or a
                        // double without a unit, uses the plain NumberFormatter.
                        if (parameter.ParameterDescription.HasUnit && parameter.ParameterDescription.ValueType == typeof(double))
                        {
                            // The masked comparison is true only when the Relative bit is set,
                            // whatever other attribute flags are present.
                            if ((parameter.ParameterDescription.Attributes & ParameterAttributes.Relative) == ParameterAttributes.Relative)
                            {
                                numericItem.RelativePrecision = true;
                                numericItem.Formatter = relFormatter;
                            }
                            else
                            {
                                numericItem.RelativePrecision = false;
                                numericItem.Formatter = absFormatter;
                            }
                        }
                        else
                        {
                            numericItem.Formatter = intFormatter;
                        }

                        parameterList.AddItem(numericItem);
                    }
                }

                // The earlier selection is restored by caption, picking the first row with the
                // same caption. If no row matches, row 0 is selected, and if the list is now
                // empty, -1. For example, an earlier selection that is now the third row gives
                // index 2. With no earlier selection, row 0 is chosen whenever rows exist.
                if (selectedItemCaption != null)
                {
                    int itemIndex = 0;
                    bool valueFound = false;
                    foreach (FormattedListViewItem item in parameterList.Items)
                    {
                        if (item.Caption == selectedItemCaption)
                        {
                            valueFound = true;
                            break;
                        }

                        itemIndex++;
                    }
                    if (parameterList.Count > 0)
                    {
                        parameterList.SelectedIndex = valueFound ? itemIndex : 0;
                    }
                    else
                    {
                        parameterList.SelectedIndex = -1;
                    }
                }
                else if (parameterList.Count > 0)
                {
                    parameterList.SelectedIndex = 0;
                }

                parameterList.ResumeUpdates(true);
            }
        }

        /// <summary>
        /// Called when a enum parameter is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleEnumParameterEdited(object sender, EventArgs e)
        {
            // The sender is an EnumListViewItem raising EditModeChanged or SelectionChanged; any
            // other sender is ignored.
            EnumListViewItem item = sender as EnumListViewItem;

            if (item != null)
            {
                // The model's edit flag follows the row on every event, including a selection
                // change.
                SetupPretaughtObstacleScreenModel.IsInEditMode = item.IsEditing;

                // A value is saved only when the row is not editing, so a selection change during
                // editing updates only the flag.
                if (item.IsEditing == false)
                {
                    IParameter parameter = (IParameter) item.DataObject;

                    // SelectedValue is null when the None option is chosen, and that null is
                    // passed to the model as the new value.
                    SetupPretaughtObstacleScreenModel.SaveChangedParameter(parameter, item.SelectedValue);
                }
            }
        }

        /// <summary>
        /// Called when a numeric parameter is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleNumericParameterEdited(object sender, EditModeEventArgs e)
        {
            // Only NumericListViewItem senders are handled; any other sender is ignored.
            NumericListViewItem item = sender as NumericListViewItem;

            if (item != null)
            {
                IParameter parameter = (IParameter) item.DataObject;

                // Leaving edit mode saves the value in the parameter's own type; entering edit
                // mode only sets the model's flag.
                if (item.IsEditing == false)
                {
                    if (parameter.ParameterDescription.ValueType == typeof(int))
                    {
                        // Convert.ToInt32 rounds to the nearest integer with ties to even, e.g.
                        // 2.5 gives 2 and 3.5 gives 4. A value outside the int range is clamped
                        // first.
                        int intValue = TerminalHelper.ToInt32Clamped(item.Value);

                        // The flag is cleared before saving, so the model is already out of edit
                        // mode when SaveChangedParameter runs.
                        SetupPretaughtObstacleScreenModel.IsInEditMode = false;

                        SetupPretaughtObstacleScreenModel.SaveChangedParameter(parameter, intValue);
                    } 
                    else if (parameter.ParameterDescription.ValueType == typeof(double))
                    {
                        // A double parameter is saved with the row's value unchanged, without
                        // rounding or clamping.
                        double doubleValue = item.Value;

                        SetupPretaughtObstacleScreenModel.IsInEditMode = false;

                        SetupPretaughtObstacleScreenModel.SaveChangedParameter(parameter, doubleValue);
                    }
                }
                else
                {
                    // Only int and double parameters get numeric rows, so this check matches every
                    // row CreateParameterView built with this handler.
                    if (parameter.ParameterDescription.ValueType == typeof(int) ||
                        parameter.ParameterDescription.ValueType == typeof(double))
                    {
                        SetupPretaughtObstacleScreenModel.IsInEditMode = true;
                    }
                }
            }
        }
    }
}
