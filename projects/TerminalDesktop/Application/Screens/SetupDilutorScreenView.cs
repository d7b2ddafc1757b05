/*
 * Shows the parameters of a SetupDilutorScreenModel as an editable list and writes the user's
 * edits back to that model. HandlePropertyChanged reacts to named change notifications from the
 * model. It updates the labels, refreshes read-only state, cancels a numeric edit in progress, or
 * rebuilds the whole list through CreateParameterView. Each parameter becomes an option row
 * (machine-object references and enumerations) or a numeric row (double or int); parameters of any
 * other type get no row. The row event handlers report edit mode to the model and save the final
 * value once editing ends, and a rebuild keeps the selected row by matching its caption.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.Resources;
using System.Globalization;
using System.Linq;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class SetupDilutorScreenView : ApplicationScreenViewBase
    {
        private System.ComponentModel.IContainer components;
        private Label infoTextLabel;
        private FormattedListView parameterList;
        private Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel titleLabel;
        private Label helpTextLabel;

        /// <summary>
        /// Fonts are set after InitializeComponent so they replace the designer values, such as the
        /// Tahoma caption font set there.
        /// </summary>
        public SetupDilutorScreenView()
        {
            InitializeComponent();

            UseScreenControlNavigation = false;
            infoTextLabel.Font = DefaultFontRegular;
            titleLabel.Font = SmallDefaultFontRegular;
            parameterList.CaptionFont = DefaultFontRegular;
            parameterList.Font = DefaultFontRegular;

            infoTextLabel.UseCompatibleTextRendering = true;
        }

        /// <summary>
        /// Returns null when ScreenModel is unset or is not a SetupDilutorScreenModel.
        /// </summary>
        public SetupDilutorScreenModel SetupModulesScreenModel
        {
            get { return ScreenModel as SetupDilutorScreenModel; }
        }

        /// <summary>
        /// Compares the property name exactly and case-sensitively, so the model must raise these
        /// literal names for the view to react.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("InfoText"))
            {
                infoTextLabel.Text = SetupModulesScreenModel.InfoText;
            }
            else if (e.PropertyName.Equals("CanBeEdited"))
            {
                // Every row is read-only when editing is off or its description is read-only.
                foreach (FormattedListViewItem item in parameterList.Items)
                {
                    item.IsReadOnly = !SetupModulesScreenModel.CanBeEdited || ((IParameter)item.DataObject).ParameterDescription.IsReadOnly;
                }
                // Changing editability always moves the selection back to the first row, if there
                // is one.
                if (parameterList.Count > 0)
                {
                    parameterList.SelectedIndex = 0;
                }
            }
            else if (e.PropertyName.Equals("ParameterEdit"))
            {
                // Only a numeric row that is in edit mode is cancelled; an option row, or a
                // numeric row not being edited, is left as it is.
                NumericListViewItem item = parameterList.SelectedItem as NumericListViewItem;
                if (item != null && item.IsEditing)
                {
                    item.CancelEdit();
                }
                return;
            }
            else if (e.PropertyName.Equals("TitleText"))
            {
                // The title text comes from Title and the line under it from TitleDescription.
                titleLabel.Title = SetupModulesScreenModel.Title;
                titleLabel.Text = SetupModulesScreenModel.TitleDescription;
            }
            else if (e.PropertyName.Equals("HelpText"))
            {
                helpTextLabel.Text = SetupModulesScreenModel.HelpText;
            }
            else if (e.PropertyName.Equals("Parameters"))
            {
                CreateParameterView();
            }
        }
        
        /// <summary>
        /// Rebuilds every row from the model's Parameters and then restores the previous selection.
        /// Nothing happens while the view has no matching model.
        /// </summary>
        private void CreateParameterView()
        {
            // The caption is read before Clear, because Clear removes the selected item.
            string caption = parameterList.SelectedItem != null ? parameterList.SelectedItem.Caption : null;
            if (SetupModulesScreenModel != null)
            {
                // Updates are suspended while rows are added, and ResumeUpdates(true) at the end
                // releases them; the two calls must stay paired.
                parameterList.SuspendUpdates();
                parameterList.Clear();
                // One instance of each formatter is created per rebuild and shared by all numeric
                // rows that use it.
                RelativePrecisionNumberFormatter relativeFormatter = new RelativePrecisionNumberFormatter();
                AbsolutePrecisionNumberFormatter absoluteFormatter = new AbsolutePrecisionNumberFormatter();
                NumberFormatter defaultFormatter = new NumberFormatter();

                foreach (IParameter setupModulesParameter in SetupModulesScreenModel.Parameters)
                {
                    // This test comes before IsEnumeration, so reference parameters get their
                    // options from the model's machine objects rather than from EnumValues.
                    if (setupModulesParameter.ParameterDescription.ValueType == typeof(MachineObjectReference))
                    {
                        EnumListViewItem enumListViewItem = new EnumListViewItem();
                        enumListViewItem.DataObject = setupModulesParameter;
                        enumListViewItem.Caption = SetupModulesScreenModel.GetParameterDisplayName(setupModulesParameter);
                        enumListViewItem.EditModeChanged += HandleEnumParameterEdited;
                        // Only reference rows also save on SelectionChanged. The handler saves
                        // whenever the row is not editing, so a selection change outside edit mode
                        // is saved at once.
                        enumListViewItem.SelectionChanged += HandleEnumParameterEdited;
                        // A row is read-only whenever the screen cannot be edited; otherwise the
                        // description's own IsReadOnly flag decides.
                        enumListViewItem.IsReadOnly = SetupModulesScreenModel.CanBeEdited ? setupModulesParameter.ParameterDescription.IsReadOnly : true;

                        if (setupModulesParameter.ParameterDescription.EnumValues.IsNoneAllowed)
                        {
                            // The null option is added first, so "None" appears at the top of the
                            // list.
                            enumListViewItem.AddOption(null, "None");
                        }
                        var referableMachineObjects = SetupModulesScreenModel.GetMatchingMachineObjects((Parameter<MachineObjectReference>)
                                                                                                        setupModulesParameter);
                        // Machine objects are listed alphabetically by ObjectName, whatever order
                        // the model returns them in.
                        foreach (var machineObject in referableMachineObjects.OrderBy(x => x.ObjectName))
                        {
                            enumListViewItem.AddOption(machineObject, machineObject.ObjectName);
                        }
                        // The selection is set only after all options exist, so the current value
                        // can match one of them.
                        enumListViewItem.SelectedValue = setupModulesParameter.Value;
                        parameterList.AddItem(enumListViewItem);
                    }
                    else if (setupModulesParameter.ParameterDescription.IsEnumeration)
                    {
                        EnumListViewItem enumListViewItem = new EnumListViewItem();
                        enumListViewItem.DataObject = setupModulesParameter;
                        enumListViewItem.Caption = SetupModulesScreenModel.GetParameterDisplayName(setupModulesParameter);
                        enumListViewItem.EditModeChanged += HandleEnumParameterEdited;
                        enumListViewItem.IsReadOnly = SetupModulesScreenModel.CanBeEdited ? setupModulesParameter.ParameterDescription.IsReadOnly : true;

                        if (setupModulesParameter.ParameterDescription.EnumValues.IsNoneAllowed)
                        {
                            enumListViewItem.AddOption(null, "None");
                        }
                        // Options keep the index order of EnumValues, with each value paired with
                        // the option name at the same index.
                        for (int i = 0; i < setupModulesParameter.ParameterDescription.EnumValues.Count; i++)
                        {
                            enumListViewItem.AddOption(setupModulesParameter.ParameterDescription.EnumValues.GetEnumValue(i),
                                                     setupModulesParameter.ParameterDescription.EnumValues.GetEnumOptionName(i));

                        }

                        enumListViewItem.SelectedValue = setupModulesParameter.Value;
                        parameterList.AddItem(enumListViewItem);
                    }
                    else if ((setupModulesParameter.ParameterDescription.ValueType == typeof(double)) ||
                             (setupModulesParameter.ParameterDescription.ValueType == typeof(int)))
                    {
                        NumericListViewItem numericListViewItem = new NumericListViewItem();
                        numericListViewItem.DataObject = setupModulesParameter;
                        numericListViewItem.Caption = SetupModulesScreenModel.GetParameterDisplayName(setupModulesParameter);
                        numericListViewItem.EditModeChanged += HandleNumericParameterEdited;
                        numericListViewItem.IsReadOnly = SetupModulesScreenModel.CanBeEdited ? setupModulesParameter.ParameterDescription.IsReadOnly : true;
                        numericListViewItem.Unit = setupModulesParameter.ParameterDescription.Unit;
                        // The description values are converted with the invariant culture, so
                        // string values must use '.' as the decimal separator.
                        numericListViewItem.IncrementValue =
                            Convert.ToDouble(setupModulesParameter.ParameterDescription.IncrementValue, CultureInfo.InvariantCulture);
                        // Without bounds the limits become double.MinValue and double.MaxValue,
                        // which places no practical limit on the value.
                        numericListViewItem.MinValue = Convert.ToDouble(
                            setupModulesParameter.ParameterDescription.HasBounds ? setupModulesParameter.ParameterDescription.MinValue : double.MinValue,
                            CultureInfo.InvariantCulture);
                        numericListViewItem.MaxValue = Convert.ToDouble(
                            setupModulesParameter.ParameterDescription.HasBounds ? setupModulesParameter.ParameterDescription.MaxValue : double.MaxValue,
                            CultureInfo.InvariantCulture);
                        numericListViewItem.Value = Convert.ToDouble(setupModulesParameter.Value, CultureInfo.InvariantCulture);
                        // A double with a unit uses relative or absolute precision formatting,
                        // chosen by the attribute flag. An int, or a double without a unit, uses
                        // the plain NumberFormatter, and RelativePrecision is left unset.
                        if (setupModulesParameter.ParameterDescription.HasUnit &&
                            setupModulesParameter.ParameterDescription.ValueType == typeof(double))
                        {
                            // This is a bit test, so other attribute flags set at the same time do
                            // not affect the result.
                            if ((setupModulesParameter.ParameterDescription.Attributes &
                                 ParameterAttributes.RelativePrecisionSignificantFigures) ==
                                ParameterAttributes.RelativePrecisionSignificantFigures)
                            {
                                numericListViewItem.RelativePrecision = true;
                                numericListViewItem.Formatter = relativeFormatter;
                            }
                            else
                            {
                                numericListViewItem.RelativePrecision = false;
                                numericListViewItem.Formatter = absoluteFormatter;
                            }
                        }
                        else
                        {
                            numericListViewItem.Formatter = defaultFormatter;
                        }
                        parameterList.AddItem(numericListViewItem);
                    }
                }
                // Finds the index of the first row whose caption matches the old one. For example,
                // if "Volume" was selected and is now the third row, i stops at 2 and
                // SelectedIndex becomes 2. If no row matches, SelectedIndex is 0, and if the list
                // is empty it is -1.
                if (caption != null)
                {
                    int i = 0;
                    bool itemFound = false;
                    foreach (FormattedListViewItem item in parameterList.Items)
                    {
                        if (item.Caption == caption)
                        {
                            itemFound = true;
                            break;
                        }
                        // When no caption matches, i ends equal to the row count, but it is not
                        // used in that case.
                        i = i + 1;
                    }
                    if (parameterList.Count > 0)
                    {
                        parameterList.SelectedIndex = (itemFound) ? i : 0;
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
        /// Copies the row's editing state into IsInEditMode. The chosen value is saved only when
        /// the row is no longer editing, so opening the editor saves nothing.
        /// </summary>
        private void HandleEnumParameterEdited(object sender, EventArgs e)
        {
            EnumListViewItem enumListViewItem = sender as EnumListViewItem;
            if (enumListViewItem == null)
                return;

            SetupModulesScreenModel.IsInEditMode = enumListViewItem.IsEditing;
            if (enumListViewItem.IsEditing)
                return;

            IParameter changedParameter = (IParameter)enumListViewItem.DataObject;
            SetupModulesScreenModel.SaveChangedParameter(changedParameter, enumListViewItem.SelectedValue);
        }

        /// <summary>
        /// Tells the model each time editing starts or stops. When editing stops, the value is
        /// saved in the type the parameter declares, so an int parameter receives an int and not
        /// the double the row holds.
        /// </summary>
        private void HandleNumericParameterEdited(object sender, EditModeEventArgs e)
        {
            NumericListViewItem numericListViewItem = sender as NumericListViewItem;
            if (numericListViewItem == null)
                return;

            IParameter changedParameter = (IParameter)numericListViewItem.DataObject;
            if (!numericListViewItem.IsEditing)
            {
                SetupModulesScreenModel.ParamEditModeChanged(changedParameter, false);
                if (changedParameter.ParameterDescription.ValueType == typeof(int))
                {
                    // Convert.ToInt32 rounds halves to even: 2.5 gives 2, 3.5 gives 4. Values
                    // outside the int range are first clamped to that range.
                    int changedinteger = TerminalHelper.ToInt32Clamped(numericListViewItem.Value);
                    SetupModulesScreenModel.SaveChangedParameter(changedParameter, changedinteger);
                }
                else if (changedParameter.ParameterDescription.ValueType == typeof(double))
                {
                    double changedDoubleValue = numericListViewItem.Value;
                    SetupModulesScreenModel.SaveChangedParameter(changedParameter, changedDoubleValue);
                }
            }
            else
            {
                SetupModulesScreenModel.ParamEditModeChanged(changedParameter, true);
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's component container is disposed only on an explicit Dispose, not from
            // a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Positions, sizes and texts come from the form's resources through ApplyResources. The
        /// later Controls.Add calls set the z-order of the four controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupDilutorScreenView));
            this.infoTextLabel = new System.Windows.Forms.Label();
            this.titleLabel = new Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel();
            this.parameterList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.helpTextLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // infoTextLabel
            // 
            resources.ApplyResources(this.infoTextLabel, "infoTextLabel");
            this.infoTextLabel.Name = "infoTextLabel";
            // 
            // titleLabel
            // 
            this.titleLabel.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.DrawLine = true;
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.TabStop = false;
            this.titleLabel.TextMargin = 3;
            this.titleLabel.Title = "";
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
            // helpTextLabel
            // 
            resources.ApplyResources(this.helpTextLabel, "helpTextLabel");
            this.helpTextLabel.Name = "helpTextLabel";
            // 
            // SetupDilutorScreenView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.helpTextLabel);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.infoTextLabel);
            this.Controls.Add(this.parameterList);
            this.Name = "SetupDilutorScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion
    }
}
