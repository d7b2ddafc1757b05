/*
 * Windows Forms view for the parameter screen model, showing the title, info text, help text and
 * one list row per parameter. When the model raises "Parameters", CreateParameterView rebuilds the
 * rows and picks an editor by value type: a choice list for machine-object references and
 * enumerations, and a numeric editor for double and int. When a row leaves edit mode, its handler
 * passes the value to SaveChangedParameter. Numeric rows also report edit-mode changes through
 * ParamEditModeChanged so the model can build the range hint. Other property notifications only
 * copy model values into labels or cancel a numeric edit that is open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens {
    public partial class SetupPalModulesScreenView : ApplicationScreenViewBase {

        /// <summary>
        /// InitializeComponent must run first because it creates the labels and the list that the
        /// following lines restyle. The fonts set here replace the ones assigned by the designer.
        /// </summary>
        public SetupPalModulesScreenView() {
            this.InitializeComponent();

            this.UseScreenControlNavigation = false;

            this.infoTextLabel.Font= DefaultFontRegular;
            this.titleLabel.Font = SmallDefaultFontRegular;
            this.parameterList.CaptionFont = DefaultFontRegular;
            this.parameterList.Font = DefaultFontRegular;
            this.helpTextLabel.Font = DefaultFontRegular;
            
            this.infoTextLabel.UseCompatibleTextRendering = true;
            this.helpTextLabel.UseCompatibleTextRendering = true;
        }
 
        /// <summary>
        /// Returns null when the screen model is of another type. The handlers below use it without
        /// a null check, except CreateParameterView.
        /// </summary>
        public SetupPalModulesScreenModel SetupModulesScreenModel
        {
            get
            {
                return this.ScreenModel as SetupPalModulesScreenModel;
            }
        }

        #region Event handlers
        /// <summary>
        /// Update UI after a PropertyChanged event from the screenmodel. PropertyChanged events are rised, when data
        /// in the ScreenModel has changed that should be displayed in the view.
        /// </summary>
        /// <param name="sender">The object whitch sends the event.</param>
        /// <param name="e">Change information: The name of the property, which has changed.</param>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Dispatches on the property name string, so each name must match the model's constant
            // text exactly.
            if (e.PropertyName.Equals("InfoText"))
            {
                this.infoTextLabel.Text = this.SetupModulesScreenModel.InfoText;
            }
            else if (e.PropertyName.Equals("CanBeEdited"))
            {
                foreach(FormattedListViewItem item in this.parameterList.Items) 
                {
                    // A row is read-only when the screen cannot be edited or its parameter is
                    // read-only. The cast relies on CreateParameterView storing an IParameter in
                    // every row's DataObject.
                    item.IsReadOnly = !this.SetupModulesScreenModel.CanBeEdited || ((IParameter)item.DataObject).ParameterDescription.IsReadOnly;
                }
                // Changing editability also moves the selection back to the first row.
                if (this.parameterList.Count > 0)          
                {
                    this.parameterList.SelectedIndex = 0;
                }
            }
            else if (e.PropertyName.Equals("ParameterEdit")) 
            {
                // Only numeric rows can be cancelled here. A choice row that is being edited is
                // left as it is.
                NumericListViewItem listItem = this.parameterList.SelectedItem as NumericListViewItem;
                if(listItem != null && listItem.IsEditing) 
                {
                    listItem.CancelEdit();
                }
            }
            else if (e.PropertyName.Equals("TitleText")) // update title
            {
                this.titleLabel.Title = this.SetupModulesScreenModel.Title;
                this.titleLabel.Text = this.SetupModulesScreenModel.TitleDescription;
            }
            // update help text
            else if (e.PropertyName.Equals("HelpText")) 
            {
                this.helpTextLabel.Text = this.SetupModulesScreenModel.HelpText;
            }
            else if (e.PropertyName.Equals("Parameters")) 
            {
                this.CreateParameterView();
            } 
        }
        #endregion Event handlers

        #region Methods
        /// <summary>
        /// Rebuilds every row from the model's current parameters while keeping the user's place.
        /// It remembers the selected caption, clears the list with updates suspended, adds one row
        /// per supported parameter, then selects the first row with the same caption or, failing
        /// that, the first row.
        /// </summary>
        private void CreateParameterView() {

            if (this.SetupModulesScreenModel == null)
            {
                return;
            }

            // take caption of selected item if available
            string selectedItemCaption = null;
            if(this.parameterList.SelectedItem != null) 
            {
                selectedItemCaption = this.parameterList.SelectedItem.Caption;
            }

            // suspend update
            this.parameterList.SuspendUpdates();

            this.parameterList.Clear();

            // One instance of each formatter is shared by all numeric rows built in this pass.
            var relativePrecisionFormatter = new RelativePrecisionNumberFormatter();
            var absolutePrecisionFormatter = new AbsolutePrecisionNumberFormatter();
            var numberFormatter = new NumberFormatter();

            foreach (IParameter parameter in this.SetupModulesScreenModel.Parameters) {

                // Reference parameters become choice lists of matching machine objects. The one
                // named "machineObject" is never shown.
                if(parameter.ParameterDescription.ValueType == typeof (MachineObjectReference))
                {
                    if (parameter.Name.Equals("machineObject")) continue;

                    var tempList = new EnumListViewItem
                    {
                        DataObject = parameter,
                        Caption = this.SetupModulesScreenModel.GetParameterDisplayName(parameter),
                        IsReadOnly = this.SetupModulesScreenModel.CanBeEdited? parameter.ParameterDescription.IsReadOnly: true,
                    };
                    tempList.EditModeChanged += this.HandleEnumParameterEdited;
                    // For reference rows a selection change also reaches the handler, which saves
                    // whenever the row is not in edit mode.
                    tempList.SelectionChanged += this.HandleEnumParameterEdited;
                    
                    // The "None" option carries a null value, matching a parameter whose value is
                    // null.
                    if (parameter.ParameterDescription.EnumValues.IsNoneAllowed) 
                    {
                        tempList.AddOption(null, @"None");
                    }
                    int i = 0;
                    MachineObjectReference firstValue = null;
                    foreach (var value in this.SetupModulesScreenModel.GetMatchingMachineObjects((Parameter<MachineObjectReference>) parameter).OrderBy(x => x.ObjectName))
                    {
                        i++;
                        // firstValue keeps a value only when exactly one object matched. With
                        // matches A and B it is A after the first pass and null after the second,
                        // so the ChooseDevice default below applies only to a single match.
                        firstValue = (i == 1) ? value : null;
                        tempList.AddOption(value, FormattingHelper.TrimString(value.ObjectName, 32));
                    }
                    object actualValue = parameter.Value;
                    if (parameter.Value == null) {
                        // if no logicalObject was configured, use the first object if the ChooseDevice attribute is given
                        if ((parameter.ParameterDescription.Attributes & ParameterAttributes.ChooseDevice) ==
                            ParameterAttributes.ChooseDevice && firstValue != null) actualValue = firstValue;
                    }

                    // For a null value with ChooseDevice set and one match, the lone object is
                    // preselected without being saved.
                    tempList.SelectedValue = actualValue;
                    this.parameterList.AddItem(tempList);
                }

                else if(parameter.ParameterDescription.IsEnumeration)
                {
                    // Enumeration rows subscribe only to EditModeChanged, so here a value is saved
                    // only when editing ends.
                    var tempList = new EnumListViewItem();
                    tempList.DataObject = parameter;
                    tempList.Caption = this.SetupModulesScreenModel.GetParameterDisplayName(parameter);
                    tempList.EditModeChanged += this.HandleEnumParameterEdited;
                    tempList.IsReadOnly = !this.SetupModulesScreenModel.CanBeEdited || parameter.ParameterDescription.IsReadOnly;

                    if (parameter.ParameterDescription.EnumValues.IsNoneAllowed) 
                    {
                        tempList.AddOption(null, @"None");
                    }
                    // Options are added in the description's index order, each with its value and
                    // its option name trimmed with a limit of 32.
                    for (int i = 0; i < parameter.ParameterDescription.EnumValues.Count; i++) 
                    {
                        tempList.AddOption(parameter.ParameterDescription.EnumValues.GetEnumValue(i), FormattingHelper.TrimString(parameter.ParameterDescription.EnumValues.GetEnumOptionName(i), 32));
                    }

                    tempList.SelectedValue = parameter.Value;
                    this.parameterList.AddItem(tempList);
                }

                else if(parameter.ParameterDescription.ValueType == typeof (double)
                        || parameter.ParameterDescription.ValueType == typeof (int)) 
                {
                    var tempList = new NumericListViewItem();
                    tempList.DataObject = parameter;
                    tempList.Caption = this.SetupModulesScreenModel.GetParameterDisplayName(parameter);
                    tempList.EditModeChanged += this.HandleNumericParameterEdited;
                    tempList.IsReadOnly = !this.SetupModulesScreenModel.CanBeEdited || parameter.ParameterDescription.IsReadOnly;
                    tempList.Unit = parameter.ParameterDescription.Unit;
                    // Increment, bounds and value are all converted with the invariant culture so
                    // the editor works in double.
                    tempList.IncrementValue = Convert.ToDouble(parameter.ParameterDescription.IncrementValue, System.Globalization.CultureInfo.InvariantCulture);
                    // Without bounds, the editor allows the full double range. For int parameters,
                    // values outside the int range are clamped to the int range when
                    // saved.
                    tempList.MinValue = Convert.ToDouble(parameter.ParameterDescription.HasBounds ? parameter.ParameterDescription.MinValue : double.MinValue, System.Globalization.CultureInfo.InvariantCulture);
                    tempList.MaxValue = Convert.ToDouble(parameter.ParameterDescription.HasBounds ? parameter.ParameterDescription.MaxValue : double.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
                    tempList.Value = Convert.ToDouble(parameter.Value, System.Globalization.CultureInfo.InvariantCulture);

                    // Same formatter choice as the model's help text: relative or absolute
                    // precision for doubles with a unit, and the plain number formatter otherwise.
                    // Parameters of any other type get no row at all.
                    if(parameter.ParameterDescription.HasUnit && parameter.ParameterDescription.ValueType == typeof(double)) 
                    {
                        if((parameter.ParameterDescription.Attributes & ParameterAttributes.RelativePrecision) == ParameterAttributes.RelativePrecision)
                        {
                            tempList.RelativePrecision = true;
                            tempList.Formatter = relativePrecisionFormatter;
                        } 
                        else 
                        {
                            tempList.RelativePrecision = false;
                            tempList.Formatter = absolutePrecisionFormatter;
                        }
                    } 
                    else 
                    {
                        tempList.Formatter = numberFormatter;
                    }
                    this.parameterList.AddItem(tempList);
                }
            }// end foreach loop

            // restore selection or select first parameter
            if(selectedItemCaption != null) 
            {
                // Finds the first row whose caption equals the remembered one. If two rows share a
                // caption, the earlier one is selected.
                int index = 0;
                bool selectionFound = false;
                foreach(FormattedListViewItem item in this.parameterList.Items) 
                {
                    if(item.Caption == selectedItemCaption) 
                    {
                        selectionFound = true;
                        break;
                    }
                    index++;
                }
                // A remembered caption with an empty list resets the selection to none.
                if(this.parameterList.Count > 0)
                {
                    this.parameterList.SelectedIndex = selectionFound ? index : 0;
                } 
                else 
                {
                    this.parameterList.SelectedIndex = -1;
                }
            } 
            else if(this.parameterList.Count > 0) 
            {
                this.parameterList.SelectedIndex = 0;
            }

            // resume update
            this.parameterList.ResumeUpdates(true);
        }

        /// <summary>
        /// Mirrors the row's edit state into the model, and saves the selected value whenever the
        /// row is not editing. This covers both the end of an edit and, for reference rows, a
        /// selection change. Help text is not touched for these rows.
        /// </summary>
        private void HandleEnumParameterEdited(object sender, EventArgs e) 
        {
            var listItem = sender as EnumListViewItem;
            if(listItem != null) 
            {
                this.SetupModulesScreenModel.IsInEditMode = listItem.IsEditing;
                if(!listItem.IsEditing) 
                {
                    var parameter = (IParameter) listItem.DataObject;
                    this.SetupModulesScreenModel.SaveChangedParameter(parameter, listItem.SelectedValue);
                }
            }
        }

        /// <summary>
        /// Entering edit mode only asks the model for the range hint. Leaving it first clears the
        /// hint and the edit flag, then saves the value converted to the parameter's type.
        /// </summary>
        private void HandleNumericParameterEdited(object sender, EditModeEventArgs e) 
        {
            var listItem = sender as NumericListViewItem;
            if(listItem != null)
            {
                var parameter = (IParameter)listItem.DataObject;
                if(!listItem.IsEditing) 
                {
                    this.SetupModulesScreenModel.ParamEditModeChanged(parameter, false);
                    if(parameter.ParameterDescription.ValueType == typeof (int)) 
                    {
                        // The editor works in double. Convert.ToInt32 rounds half to even, so 2.5
                        // becomes 2 and 3.5 becomes 4. Values outside the int range are clamped
                        // first.
                        int value = TerminalHelper.ToInt32Clamped(listItem.Value);
                        // The int is saved as the parameter value and compared with the current
                        // value before writing.
                        this.SetupModulesScreenModel.SaveChangedParameter(parameter, value);
                    } 
                    else if(parameter.ParameterDescription.ValueType == typeof (double)) 
                    {
                        // Doubles are saved as the editor holds them, with no rounding.
                        double value = listItem.Value;
                        this.SetupModulesScreenModel.SaveChangedParameter(parameter, value);
                    }
                } 
                else 
                {
                    this.SetupModulesScreenModel.ParamEditModeChanged(parameter, true);
                }
            }
        }
        #endregion Methods
    }
}
