/*
 * Builds and runs a grid editor for a method's parameters. LoadModelFromControlConfiguration reads
 * a control configuration and creates one parameter view model per method parameter. Each
 * parameter is placed into a configured group, or into a default group, and the name, value and
 * unit columns are sized from measured text. Each parameter's validation requests rerun a check
 * over all parameters, which enables or disables the OK command. Value changes are forwarded
 * through OnParameterValueChanged, OK and Cancel end through OnFinishInput, and
 * SaveModelIntoControlConfiguration writes each parameter's converted value back into the
 * configuration keyed by parameter name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Telbezo.Palplus.Integration.Driver.Controls.MethodEditorConfigurations;
using Telbezo.Palplus.Integration.Driver.Controls;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Input;
using Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Base;
using System.Resources;
using Telbezo.Palplus.Resources.Controls.MethodEditor.ViewModel;
using NLog;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel
{
    /// <summary>
    /// Owns the parameter and group view models, the display settings bound by the view and the
    /// three commands. Load must run before the lists hold anything, and the column widths depend
    /// on the parameters loaded.
    /// </summary>
    internal class MethodEditorViewModel : ControlViewModelBase<MethodEditorConfiguration>
    {
        /// <summary>
        /// Extra width added to measured text for the name, unit and plain text value columns, so
        /// text measuring 95 needs a column of 107.
        /// </summary>
        private const double TextBoxColumnWidthMargin = 12.0;
        /// <summary>
        /// Larger extra width for value columns shown as a list of choices, so an option measuring
        /// 60 needs a column of 100.
        /// </summary>
        private const double ComboBoxColumnWidthMargin = 40.0;

        /// <summary>
        /// Parameter view models in the order of the configuration's MethodParameters. This list
        /// drives display, validation, saving, defaults and width measurement.
        /// </summary>
        private readonly List<IParameterViewModel> parameterViewModels = new List<IParameterViewModel>();
        /// <summary>
        /// Rebuilt on every load with the default group at index 0, followed by the configured
        /// groups in their configuration order.
        /// </summary>
        private readonly List<MethodGroupViewModel> methodGroupViewModels = new List<MethodGroupViewModel>();
        private ICommand cancelCommand;
        private ICommand setToDefaultCommand;
        private ICommand okCommand;

        Brush alternationBrushEven = MethodEditorTheme.DefaultAlternationBrushEven;
        Brush alternationBrushOdd = MethodEditorTheme.DefaultAlternationBrushOdd;
        Brush parameterFontBrushEven = MethodEditorTheme.DefaultParameterFontBrush;
        Brush parameterFontBrushOdd = MethodEditorTheme.DefaultParameterFontBrush;

        Brush groupingFontBrush = MethodEditorTheme.DefaultGroupingFontBrush;

        string fontFamily = "Tahoma";
        double fontSize = 12.0;

        string groupingFontFamily = "Arial";
        double groupingFontSize = 18.0;

        /// <summary>
        /// When true, MethodParameterViewModels leaves out read-only parameters, which also removes
        /// them from IsDirty.
        /// </summary>
        bool hideReadOnly = false;

        double nameColumnWidth;

        bool showButtons = true;

        /// <summary>
        /// Starts as NaN. The setter rejects values below 150, but NaN itself passes that check
        /// because NaN &lt; 150 is false.
        /// </summary>
        double toolTipMaxWidth = double.NaN;

        double unitColumnWidth;
        double valueColumnWidth;

        bool readOnly = false;
        private readonly static NLog.Logger logger = LogManager.GetLogger(typeof(MethodEditorViewModel).FullName);


        /// <summary>
        /// Created once in the constructor and reused by every load. Parameters that match no
        /// configured group item are appended to its item list.
        /// </summary>
        MethodGroupViewModel defaultMethodGroupViewModel;

        MethodEditorTheme methodEditorTheme;

        /// <summary>
        /// The OK command's can-execute reads CanCloseMethodEditor, which stays false until
        /// CheckMethodParameterValues first runs during a load. Cancel and set-to-default can
        /// always run.
        /// </summary>
        public MethodEditorViewModel()
        {
            Description = string.Empty;

            okCommand = new DelegateCommand(CloseMethodEditor, o => CanCloseMethodEditor);
            cancelCommand = new DelegateCommand(CancelMethodEditor, o => true);
            setToDefaultCommand = new DelegateCommand(SetToDefault, o => true);

            // These starting widths act as minimums, because CalculateColumnWidth only ever widens
            // a column.
            ParameterNameColumnWidth = 120.0;
            ValueColumnWidth = 70;
            UnitColumnWidth = 30;

            // The fallback group uses the localized default label, has index 1, starts expanded
            // and has no items until parameters fall into it.
            var standardMethodGroup = new MethodGroup
                                              {
                                                  GroupName = Telbezo.Palplus.Resources.ControlsResources.MethodEditor_Grid_DefaultGroupLabel,
                                                  Index = 1,
                                                  IsExpanded = true,
                                                  GroupItems = new List<MethodGroupItem>()
                                              };


            this.defaultMethodGroupViewModel = new MethodGroupViewModel(standardMethodGroup);
        }

        /// <summary>
        /// The name, value and unit columns are measured in this font, so changing it remeasures.
        /// Because widths only grow, a smaller font leaves the columns as wide as before.
        /// </summary>
        public string ParameterFontFamily
        {
            get
            {
                return fontFamily;
            }
            set
            {
                fontFamily = value;
                CalculateColumnWidth();

                 
                OnPropertyChanged("ParameterFontFamily");
            }
        }

        /// <summary>
        /// Like the font family, a new size triggers a remeasure that can widen but never narrow
        /// the columns.
        /// </summary>
        public double ParameterFontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                fontSize = value;
                CalculateColumnWidth();
                OnPropertyChanged("ParameterFontSize");
            }
        }

        public Brush ParameterFontBrushEven
        {
            get
            {
                return parameterFontBrushEven;
            }
            set
            {
                parameterFontBrushEven = value;
                OnPropertyChanged("ParameterFontBrushEven");
            }
        }

        public Brush ParameterFontBrushOdd
        {
            get
            {
                return parameterFontBrushOdd;
            }
            set
            {
                parameterFontBrushOdd = value;
                OnPropertyChanged("ParameterFontBrushOdd");
            }
        }

        public string GroupingFontFamily
        {
            get
            {
                return groupingFontFamily;
            }
            set
            {
                groupingFontFamily = value;
                OnPropertyChanged("GroupingFontFamily");
            }
        }

        public double GroupingFontSize
        {
            get
            {
                return groupingFontSize;
            }
            set
            {
                groupingFontSize = value;
                OnPropertyChanged("GroupingFontSize");
            }
        }

        public Brush GroupingFontBrush
        {
            get
            {
                return groupingFontBrush;
            }
            set
            {
                groupingFontBrush = value;
                OnPropertyChanged("GroupingFontBrush");
            }
        }

        /// <summary>
        /// Raised here as well as at the end of CalculateColumnWidth, because that method assigns
        /// through this setter once per parameter.
        /// </summary>
        public double ParameterNameColumnWidth
        {
            get
            {
                return nameColumnWidth;
            }
            set
            {
                nameColumnWidth = value;
                OnPropertyChanged("ParameterNameColumnWidth");
            }
        }

        /// <summary>
        /// Rejects any width below 150 with ArgumentOutOfRangeException before storing it or
        /// raising a change.
        /// </summary>
        public double ToolTipMaxWidth
        {
            get { return toolTipMaxWidth; }
            set
            {
                if (value < 150)
                {
                    throw new ArgumentOutOfRangeException("ToolTipMaxWidth", "ToolTipMaxWidth must be greater or equal 150.0");
                }
                toolTipMaxWidth = value;
                OnPropertyChanged("ToolTipMaxWidth");
            }
        }

        public MethodEditorTheme MethodEditorTheme
        {
            get
            {
                return methodEditorTheme;
            }
            set
            {
                methodEditorTheme = value;
                OnPropertyChanged("MethodEditorTheme");
            }
        }

        public double UnitColumnWidth
        {
            get
            {
                return unitColumnWidth;
            }
            set
            {
                unitColumnWidth = value;
                OnPropertyChanged("UnitColumnWidth");
            }
        }

        public double ValueColumnWidth
        {
            get
            {
                return valueColumnWidth;
            }
            set
            {
                valueColumnWidth = value;
                OnPropertyChanged("ValueColumnWidth");
            }
        }

        /// <summary>
        /// Empty after construction and replaced by the configuration's method description on each
        /// load.
        /// </summary>
        public string Description
        {
            get;
            private set;
        }

        public bool ShowButtons
        {
            get
            {
                return showButtons;
            }
            set
            {
                showButtons = value;
                OnPropertyChanged("ShowButtons");
            }
        }

        /// <summary>
        /// The query is lazy and reruns on each enumeration. With HideReadOnly set it yields only
        /// parameters whose IsReadOnly is false, otherwise all of them in load order.
        /// </summary>
        public IEnumerable<IParameterViewModel> MethodParameterViewModels
        {
            get
            {

                return HideReadOnly ? from p in parameterViewModels where (!p.IsReadOnly) select p : from p in parameterViewModels select p;
            }
        }

        public ICommand OkCommand
        {
            get
            {
                return okCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return cancelCommand;
            }
        }

        public ICommand SetToDefaultCommand
        {
            get
            {
                return setToDefaultCommand;
            }
        }

        /// <summary>
        /// True when every parameter passes CheckInputValue, and also true when there are no
        /// parameters. It is written only by CheckMethodParameterValues.
        /// </summary>
        private bool CanCloseMethodEditor
        {
            get;
            set;
        }

        /// <summary>
        /// Set by the first OK or Cancel, so that a repeated invocation returns early and
        /// OnFinishInput is not raised twice.
        /// </summary>
        public bool IsClosing
        {
            get;
            set;
        }

        /// <summary>
        /// Raises a change for MethodParameterViewModels rather than for this property, because
        /// that filtered list is what the view must rebind.
        /// </summary>
        public bool HideReadOnly
        {
            get
            {
                return hideReadOnly;
            }
            set
            {
                hideReadOnly = value;
                OnPropertyChanged("MethodParameterViewModels");
            }
        }

        /// <summary>
        /// Checks only the parameters that are currently visible, so hidden read-only parameters
        /// never make the editor dirty.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return MethodParameterViewModels.Any(p => p.IsDirty);
            }
        }

        /// <summary>
        /// A change is raised only when the new brush is not Equal to the current one. The
        /// comparison calls Equals on the current brush.
        /// </summary>
        public Brush AlternationBrushEven
        {
            get
            {
                return alternationBrushEven;
            }
            set
            {
                if (!AlternationBrushEven.Equals(value))
                {
                    alternationBrushEven = value;
                    OnPropertyChanged("AlternationBrushEven");
                }
            }
        }

        public Brush AlternationBrushOdd
        {
            get
            {
                return alternationBrushOdd;
            }
            set
            {
                if (!AlternationBrushOdd.Equals(value))
                {
                    alternationBrushOdd = value;
                    OnPropertyChanged("AlternationBrushOdd");
                }
            }
        }

        /// <summary>
        /// Finds a group by a case-insensitive name match, including the default group, and returns
        /// the first match or null.
        /// </summary>
        public MethodGroupViewModel GetGroupingDescription(string groupName)
        {
            return (from methodGroup in this.methodGroupViewModels where (methodGroup.GroupName.Equals(groupName, StringComparison.InvariantCultureIgnoreCase)) select methodGroup).FirstOrDefault();
        }

        /// <summary>
        /// A description that is only whitespace counts as no description, because it is trimmed
        /// before the emptiness check.
        /// </summary>
        public bool HasMethodDescription
        {
            get
            {
                return !string.IsNullOrEmpty(Description.Trim());
            }
        }

        /// <summary>
        /// Checks all parameters regardless of HideReadOnly, so the view can tell whether hiding
        /// would change anything.
        /// </summary>
        public bool HasReadOnly
        {
            get
            {
                return this.parameterViewModels.Any(parameterViewModel => parameterViewModel.IsReadOnly);
            }
        }

        /// <summary>
        /// Called with true by OK and false by Cancel, only for the first of the two invocations.
        /// </summary>
        public Action<bool> OnFinishInput
        {
            get; set;
        }

        /// <summary>
        /// Receives the name, old value and new value from each parameter's change event.
        /// ParameterViewModel fills the name with its DisplayName.
        /// </summary>
        public Action<string, object, object> OnParameterValueChanged { get; set; }
 
        internal bool UseTabControl
        {
            get; set;
        }

        /// <summary>
        /// Pushed to the parameters that already exist. Load also copies it into each new
        /// parameter, so this can be set before or after loading.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return this.readOnly;
            }
            set
            {
                this.readOnly = value;

                if (this.parameterViewModels.Any() == true)
                {
                    this.parameterViewModels.ForEach(x => x.ReadOnly = value);
                }
            }
        }

        /// <summary>
        /// Adds or overwrites one entry per parameter, keyed by the description name. GetValue may
        /// turn a parameter's stored text into a number as a side effect.
        /// </summary>
        protected internal override void SaveModelIntoControlConfiguration()
        {
            foreach (var parameter in this.parameterViewModels)
            {
                ControlConfiguration.MethodValues[parameter.ParameterDescription.Name] = parameter.GetValue();
            }
        }

        /// <summary>
        /// Rebuilds everything from ControlConfiguration. The order is groups first, then
        /// parameters with their group assignment, then widths, then validity, then one change
        /// notice for all properties.
        /// </summary>
        protected internal override void LoadModelFromControlConfiguration()
        {
            this.parameterViewModels.Clear();

            Description = ControlConfiguration.MethodDescription;

            this.methodGroupViewModels.Clear();
            // The default group goes in first, so the group search below considers it before the
            // configured groups.
            this.methodGroupViewModels.Add(this.defaultMethodGroupViewModel);
            foreach (var group in ControlConfiguration.Groups)
            {
                this.methodGroupViewModels.Add(new MethodGroupViewModel(group));
            }

            foreach (var methodParameter in ControlConfiguration.MethodParameters)
            {
                IParameterViewModel parameterViewModel;

                // The view model type is chosen in this order: machine object references, then
                // enumerations, then booleans, and every other type becomes a ParameterViewModel.
                // CalculateColumnWidth depends on that last case.
                if (methodParameter.ValueType == typeof(MachineObjectReference))
                {
                    var parameterViewModelMachineObject = new MachineObjectParameterViewModel(methodParameter, ControlConfiguration.DataService);
                    parameterViewModelMachineObject.SetInitialValue(ControlConfiguration.MethodValues[methodParameter.Name]);
                    parameterViewModel = parameterViewModelMachineObject;
                }
                else if (methodParameter.IsEnumeration)
                {
                    var parameterViewModelEnumEnumerable = new EnumerationParameterViewModel(methodParameter);
                    parameterViewModelEnumEnumerable.SetInitialValue(ControlConfiguration.MethodValues[methodParameter.Name]);
                    parameterViewModel = parameterViewModelEnumEnumerable;
                }
                else if (methodParameter.ValueType == typeof(bool))
                {
                    var parameterViewModelEnum = new BooleanParameterViewModel(methodParameter);
                    parameterViewModelEnum.SetInitialValue(ControlConfiguration.MethodValues[methodParameter.Name]);
                    parameterViewModel = parameterViewModelEnum;
                }
                else
                {
                    var parameterViewModelEnum = new ParameterViewModel(methodParameter);
                    parameterViewModelEnum.SetInitialValue(ControlConfiguration.MethodValues[methodParameter.Name]);
                    parameterViewModel = parameterViewModelEnum;
                }

                // Lets a parameter ask for the whole editor to be revalidated, which updates the
                // OK command's state.
                parameterViewModel.RequestParameterValidation += this.OnRequestParameterValidation; 
                
                // the methodParameter.Name is a script name ergo the methodParameter.Name may be wrong 
                // that is why e need the algo below to find the correct parameter
                string parameterName = methodParameter.Name;
                // Looks for the first translation whose script name matches case-insensitively.
                // Without one, the parameter keeps its own display name and tooltip.
                var translation =
                    ControlConfiguration.ParameterTranslations.FirstOrDefault(
                        p => p.ParameterScriptName.Equals(parameterName, StringComparison.InvariantCultureIgnoreCase));

                if (translation != null)
                {
                    // An empty translated name or description leaves the parameter's existing text
                    // in place.
                    if (!string.IsNullOrEmpty(translation.ParameterDisplayName))
                    {
                        parameterViewModel.DisplayName = translation.ParameterDisplayName;
                    }

                    if (!string.IsNullOrEmpty(translation.ParameterDescription))
                    {
                        parameterViewModel.ParameterToolTip = translation.ParameterDescription;
                    }
                }

                // The break leaves only the inner loop, so the search goes on through later
                // groups. If several groups list the same name, the last group in the list sets
                // MethodGroupItem.
                foreach (var methodGroup in methodGroupViewModels)
                {
                    foreach (var groupItem in methodGroup.GroupItems.Where(groupItem => (groupItem.ItemName.Equals(parameterName, StringComparison.InvariantCultureIgnoreCase))))
                    {
                        parameterViewModel.MethodGroupItem = groupItem;
                        break;
                    }
                }

                // Parameters named in no group get a new item in the default group, with index 1
                // and not read-only.
                if (parameterViewModel.MethodGroupItem == null)
                {
                    var groupItem = new MethodGroupItemViewModel(this.defaultMethodGroupViewModel,
                                                                new MethodGroupItem()
                                                                    {
                                                                        IsReadOnly = false,
                                                                        PropertyName = parameterViewModel.ParameterDescription.Name,
                                                                        PropertyIndex = 1
                                                                    });
                    defaultMethodGroupViewModel.AddItem(groupItem);
                    parameterViewModel.MethodGroupItem = groupItem;
                }

                // Value changes are forwarded to OnParameterValueChanged through
                // ParameterValueChanged.
                parameterViewModel.ParameterValueChanged += this.ParameterValueChanged;

                parameterViewModel.ReadOnly = this.ReadOnly;

                this.parameterViewModels.Add(parameterViewModel);
            }

            // Widths are measured only after all parameters exist, and validity is checked before
            // the view is told to refresh.
            CalculateColumnWidth();
            CheckMethodParameterValues();
            // An empty property name tells WPF bindings that every property of this object may
            // have changed.
            OnPropertyChanged(string.Empty);
        }

        private void ParameterValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (OnParameterValueChanged != null)
            {
                OnParameterValueChanged(e.ParameterName, e.OldValue, e.NewValue);
            }
        }

        /// <summary>
        /// Measures text in the current UI culture with the parameter font. It sets each column to
        /// the larger of its current width and the measured width plus a margin, so columns only
        /// grow. For example, a name measuring 95 gives 107, and against a current 120 the column
        /// stays at 120.
        /// </summary>
        private void CalculateColumnWidth()
        {
            
            foreach (var parameterViewModel in this.parameterViewModels)
            {
                var formattedText = new FormattedText(parameterViewModel.DisplayName,
                        System.Globalization.CultureInfo.CurrentUICulture,
                        FlowDirection.LeftToRight,
                        new Typeface(ParameterFontFamily),
                        ParameterFontSize,
                        Brushes.Black);

                var formattedTextWidth = formattedText.Width + TextBoxColumnWidthMargin;
                ParameterNameColumnWidth = (formattedTextWidth > ParameterNameColumnWidth) ? formattedTextWidth : ParameterNameColumnWidth;

                // Columns that show a list of choices are sized from every option they offer,
                // using the combo box margin, not from the current value.
                if (parameterViewModel is MachineObjectParameterViewModel)
                {
                    MachineObjectParameterViewModel objParameterViewModel = parameterViewModel as MachineObjectParameterViewModel;
                    foreach (var methodValue in objParameterViewModel.EnumValues)
                    {
                        var valueText = new FormattedText(methodValue.ObjectName,
                       System.Globalization.CultureInfo.CurrentUICulture,
                       FlowDirection.LeftToRight,
                       new Typeface(ParameterFontFamily),
                       ParameterFontSize,
                       Brushes.Black);

                        var textSize = valueText.Width + ComboBoxColumnWidthMargin;
                        ValueColumnWidth = (textSize > valueColumnWidth) ? textSize : valueColumnWidth;
                    }
                }
                else if (parameterViewModel is EnumerationParameterViewModel)
                {
                    EnumerationParameterViewModel enumParameterViewModel = parameterViewModel as EnumerationParameterViewModel;
                    foreach (var e in enumParameterViewModel.EnumValues)
                    {
                        var valueText = new FormattedText(e,
                       System.Globalization.CultureInfo.CurrentUICulture,
                       FlowDirection.LeftToRight,
                       new Typeface(ParameterFontFamily),
                       ParameterFontSize,
                       Brushes.Black);

                        var textSize = valueText.Width + ComboBoxColumnWidthMargin;
                        ValueColumnWidth = (textSize > valueColumnWidth) ? textSize : valueColumnWidth;
                    }
                }
                else if (parameterViewModel is BooleanParameterViewModel)
                {
                    var enumParameterViewModel = parameterViewModel as BooleanParameterViewModel;
                    foreach (var e in enumParameterViewModel.EnumValues)
                    {
                        var valueText = new FormattedText(e,
                       System.Globalization.CultureInfo.CurrentUICulture,
                       FlowDirection.LeftToRight,
                       new Typeface(ParameterFontFamily),
                       ParameterFontSize,
                       Brushes.Black);

                        var textSize = valueText.Width + ComboBoxColumnWidthMargin;
                        ValueColumnWidth = (textSize > ValueColumnWidth) ? textSize : ValueColumnWidth;
                    }
                }
                else
                {
                    // The remaining parameters are assumed to be ParameterViewModel, which is what
                    // the load method creates for every other type. Their current value is
                    // converted to text in the current culture and measured with the text box
                    // margin.
                    FormattedText valueText = new FormattedText(
                        Convert.ToString(((ParameterViewModel)parameterViewModel).Value),
                        System.Globalization.CultureInfo.CurrentUICulture,
                        FlowDirection.LeftToRight,
                        new Typeface(ParameterFontFamily),
                        ParameterFontSize,
                        Brushes.Black);

                    var textSize = valueText.Width + TextBoxColumnWidthMargin;
                    ValueColumnWidth = (textSize > valueColumnWidth) ? textSize : valueColumnWidth;
                }

                // Only parameters with a unit widen the unit column, measured from the unit symbol
                // plus the text box margin.
                if (((ParameterViewModelBase)parameterViewModel).HasUnit)
                {
                    var unitText = new FormattedText(parameterViewModel.ParameterDescription.Unit.UnitSymbol,
                                                        System.Globalization.CultureInfo.CurrentUICulture,
                                                        FlowDirection.LeftToRight,
                                                        new Typeface(ParameterFontFamily),
                                                        ParameterFontSize,
                                                         Brushes.Black);

                    var textSize = unitText.Width + TextBoxColumnWidthMargin;
                    UnitColumnWidth = (textSize > unitColumnWidth) ? textSize : unitColumnWidth;
                    logger.Debug("DisplayName: {0} - FormattedText Size: {1}, Font: {2}, FontSize: {3}", parameterViewModel.ParameterDescription.Unit.UnitSymbol, textSize, ParameterFontFamily, ParameterFontSize);

                }
            }

            // Raised again after the loop so the view refreshes even when no width grew.
            OnPropertyChanged("ParameterNameColumnWidth");
            OnPropertyChanged("ValueColumnWidth");
            OnPropertyChanged("UnitColumnWidth");
        }

        /// <summary>
        /// Finds the group case-insensitively, then matches each item name against parameter
        /// description names case-sensitively, and asks every matching parameter to re-evaluate its
        /// value.
        /// </summary>
        public void UpdateGroupMembers(string groupName)
        {
            MethodGroupViewModel methodGroup = this.methodGroupViewModels.FirstOrDefault(group => group.GroupName.Equals(groupName, StringComparison.InvariantCultureIgnoreCase));
            if (methodGroup != null)
            {
                foreach (var groupItem in methodGroup.GroupItems)
                {
                    IParameterViewModel item = this.parameterViewModels.FirstOrDefault(p => p.ParameterDescription.Name.Equals(groupItem.ItemName));
                    if (item != null)
                    {
                        item.EvaluateValue();
                    }
                }
            }
        }

        /// <summary>
        /// Starts from true and stops at the first parameter that fails CheckInputValue, so it
        /// reports only whether all pass, not which ones fail.
        /// </summary>
        private void CheckMethodParameterValues()
        {
            CanCloseMethodEditor = true;
            if (this.parameterViewModels.Any())
            {
                foreach (IParameterViewModel parameterInfo in parameterViewModels)
                {
                    if (!parameterInfo.CheckInputValue())
                    {
                        CanCloseMethodEditor = false;
                        break;
                    }
                }
            }
            // Asks WPF to requery command states and raises the OK command's change directly, so
            // the button reflects the new result at once.
            CommandManager.InvalidateRequerySuggested();
            ((DelegateCommand)okCommand).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The can-execute predicate reads CanCloseMethodEditor. This method checks only IsClosing
        /// before reporting success through OnFinishInput.
        /// </summary>
        private void CloseMethodEditor(DelegateCommand arg1, object arg2)
        {
            if (IsClosing)
            {
                return;
            }

            IsClosing = true;

            if (OnFinishInput != null)
            {
                OnFinishInput(true);
            }
        }

        /// <summary>
        /// Same guard as OK, but reports false, so the caller can discard the input.
        /// </summary>
        private void CancelMethodEditor(DelegateCommand arg1, object arg2)
        {
            if (IsClosing)
            {
                return;
            }

            IsClosing = true;

            if (OnFinishInput != null)
            {
                OnFinishInput(false);
            }
        }

        /// <summary>
        /// Each parameter resets itself. For ParameterViewModel the reset goes through the Value
        /// setter, so change events fire per parameter.
        /// </summary>
        private void SetToDefault(DelegateCommand arg1, object arg2)
        {
            foreach (var parameterInfo in parameterViewModels)
            {
                parameterInfo.SetToDefault();
            }
        }

        /// <summary>
        /// Handles RequestParameterValidation from any parameter by rechecking all of them.
        /// </summary>
        private void OnRequestParameterValidation(object sender, EventArgs e)
        {
            CheckMethodParameterValues();
        }

        /// <summary>
        /// Unlike CheckMethodParameterValues, this does not stop at the first failure: it returns
        /// one result per failing parameter, and an empty list when all pass or none exist.
        /// </summary>
        internal IEnumerable<MethodEditorValidationResult> Validate()
        {
            var result = new List<MethodEditorValidationResult>();

            if (this.parameterViewModels.Any())
            {
                foreach (IParameterViewModel parameterInfo in parameterViewModels)
                {
                    if (!parameterInfo.CheckInputValue())
                    {
                        result.Add(new MethodEditorValidationResult(parameterInfo));
                    }
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Wraps a configured method group. Each configured item is copied into an item view model that
    /// points back to this group.
    /// </summary>
    public class MethodGroupViewModel : ViewModelBase
    {
        private static readonly NLog.Logger logger = LogManager.GetCurrentClassLogger();

        private readonly List<MethodGroupItemViewModel> groupItems = new List<MethodGroupItemViewModel>();
        private bool isExpanded;

        public MethodGroupViewModel(MethodGroup methodGroup)
        {
            if (methodGroup == null)
            {
                throw new ArgumentNullException("methodGroup");
            }

            this.GroupName = methodGroup.GroupName;
            this.GroupIndex = methodGroup.Index;

            foreach (var itemsInGroup in methodGroup.GroupItems)
            {
                this.groupItems.Add(new MethodGroupItemViewModel(this,itemsInGroup));
            
            }

            this.IsExpanded = methodGroup.IsExpanded;
            this.Description = methodGroup.Description;
        }

        public string GroupName
        {
            get;
            private set;
        }

        public int GroupIndex
        {
            get;
            private set;
        }

        /// <summary>
        /// Exposes the live list, so items added later through AddItem appear in later
        /// enumerations.
        /// </summary>
        public IEnumerable<MethodGroupItemViewModel> GroupItems
        {
            get { return this.groupItems; }
        }

        /// <summary>
        /// Every assignment raises a change and writes a debug log entry, even when the value is
        /// the same.
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }
            set
            {
                isExpanded = value;
                OnPropertyChanged("IsExpanded");
                logger.Debug("In Group {0} the value IsExpanded was changed to {1}", GroupName, value);
            }
        }

        public string Description { get; private set; }

        /// <summary>
        /// Appends without checking for an item of the same name.
        /// </summary>
        public void AddItem(MethodGroupItemViewModel itemViewModel)
        {
            groupItems.Add(itemViewModel);
        }
    }

    /// <summary>
    /// Holds a copy of one group item's configuration plus its owning group. Nothing can be changed
    /// after construction.
    /// </summary>
    public class MethodGroupItemViewModel
    {
        private static readonly NLog.Logger logger = LogManager.GetCurrentClassLogger();

        public MethodGroupItemViewModel(MethodGroupViewModel methodGroup, MethodGroupItem methodGroupItem)
        {
            if (methodGroup == null)
            {
                throw new ArgumentNullException("methodGroup");
            }

            if (methodGroupItem == null)
            {
                throw new ArgumentNullException("methodGroupItem");
            }

            this.ItemIndex = methodGroupItem.PropertyIndex;
            // The item name comes from the configured PropertyName and is what parameters are
            // matched against.
            this.ItemName = methodGroupItem.PropertyName;
            this.IsReadOnly = methodGroupItem.IsReadOnly;
            this.Parent = methodGroup;
        }
 
        public string ItemName
        {
            get;
            private set;
        }

        public int ItemIndex
        {
            get;
            private set;
        }

        public bool IsReadOnly
        {
            get;
            private set;
        }

        public MethodGroupViewModel Parent
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Handles parameters edited as text. The stored value may be the text as typed, a number after
    /// GetValue converts it, or the raw configured value for other types.
    /// </summary>
    public class ParameterViewModel : ParameterViewModelBase
    {
        private readonly static NLog.Logger logger = LogManager.GetLogger(typeof(ParameterViewModel).FullName);
        private object paramValue;

        internal ParameterViewModel(IParameterDescription parameterDescription) : base(parameterDescription)
        {
        }

        /// <summary>
        /// Returns the default as text in the current culture. With a unit, the stored default is
        /// taken as an SI value and converted to the display unit first. Without a default it
        /// returns an empty string.
        /// </summary>
        public override string DefaultValue
        {
            get
            {
                if (this.parameterDescription.HasDefault)
                {
                    if (this.ParameterDescription.HasUnit)
                    {
                        return Convert.ToString(Unit.ConvertFromSI(Convert.ToDouble(this.parameterDescription.DefaultValue)));
                    }

                    return Convert.ToString(this.parameterDescription.DefaultValue);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// The setter raises the parameter change event with the old value before storing the new
        /// one, and it does so on every assignment, even when the value is unchanged.
        /// </summary>
        public override object Value
        {
            get
            {
                return this.paramValue;
            }

            set
            {
                // The event carries DisplayName, not the description name, as the parameter name.
                OnParameterValueChanged(new ParameterValueChangedEventArgs(DisplayName, paramValue, value));

                this.paramValue = value;
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Compares the current value with the snapshot taken in SetInitialValue.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                bool retVal;

                if (Value is double)
                {
                    // A double is compared with a relative tolerance, so rounding during the unit
                    // round trip does not mark the parameter dirty. An initial value kept as text is
                    // read in the current culture, and text that does not parse counts as dirty.
                    double initial;
                    // For example, a snapshot of "1,5" read in a culture with a decimal comma
                    // parses to 1.5, and a current 1.5000000000000002 is within NearlyEqual, so
                    // the parameter is not dirty.
                    retVal = !double.TryParse(Convert.ToString(this.initialValue, CultureInfo.CurrentCulture), NumberStyles.Any, CultureInfo.CurrentCulture, out initial) || !NearlyEqual(initial, (double)this.paramValue);
                }
                else
                {
                    // Any value that is not a double is compared with the object != operator,
                    // which compares references. It counts as clean only while it is the very
                    // object stored at initialisation.
                    retVal = (this.initialValue != this.paramValue);
                }

                return retVal;
            }
        }

        public override void SetInitialValue(object value)
        {
            // value is Null only at the start of the Script when the parameter with unit is not initialized in the blob
            if (value == null)
            {
                if (HasUnit)
                {
                    // With a unit, the default is treated as an SI value. It is converted to the
                    // display unit, and the result is kept as text in the current culture, the
                    // same form a user would type.
                    this.paramValue = Unit.ConvertFromSI(Convert.ToDouble(this.parameterDescription.DefaultValue)).ToString(CultureInfo.CurrentCulture);
                }
                else
                {
                    // Without a unit, the configured default is stored as it is, with no
                    // conversion.
                    this.paramValue = this.parameterDescription.DefaultValue;
                }
            }
            else if (value is Quantity)
            {
                // Set the initial value without triggering an event
                this.paramValue = Unit.ConvertFromSI(((Quantity)value).ValueSI).ToString(CultureInfo.CurrentCulture);
            }
            else
            {
                // Set the initial value without triggering an event
                this.paramValue = value;
            }

            // The result is not used here. For a bounded double, CheckInputValue calls GetValue,
            // which replaces the stored text with a parsed double, so the snapshot on the next
            // line is taken after that conversion.
            CheckInputValue();

            this.initialValue = Value;
        }

        /// <summary>
        /// Converts the stored value in place for double and int types, in the current culture.
        /// Text that does not parse raises InvalidOperationException. For a parameter with a unit,
        /// the number is wrapped in a Quantity. A FormatException while building that Quantity
        /// returns the configured default instead.
        /// </summary>
        public override object GetValue()
        {
            try
            {
                if (ParameterDescription.ValueType == typeof(double))
                {
                    try
                    {
                        var val = Convert.ToDouble(this.paramValue, CultureInfo.CurrentCulture);
                        // Storing the parsed number means later reads of Value return a double,
                        // which puts IsDirty on its tolerance branch. No property change is raised
                        // for this.
                        this.paramValue = val;
                    }
                    catch (FormatException)
                    {
                        throw new InvalidOperationException("wrong number format");
                    }
                }
                else if (ParameterDescription.ValueType == typeof(int))
                {
                    try
                    {
                        var val = Convert.ToInt32(this.paramValue, CultureInfo.CurrentCulture);
                        this.paramValue = val;
                    }
                    catch (FormatException)
                    {
                        throw new InvalidOperationException("wrong number format");
                    }
                }

                // The stored number is converted to double, so an int-typed parameter that has a
                // unit, which stores a boxed int here, also works.
                if (HasUnit)
                {
                    return new Quantity(Convert.ToDouble(this.paramValue, CultureInfo.CurrentCulture), Unit);
                }

                return Value;
            }
            catch (FormatException)
            {
                return this.parameterDescription.DefaultValue;
            }
        }

        /// <summary>
        /// Does nothing when there is no default. With a unit, the SI default is converted and
        /// stored as a double rather than as text, through the Value setter so events fire.
        /// </summary>
        public override void SetToDefault()
        {
            if (this.parameterDescription.HasDefault)
            {
                if (HasUnit && Unit != null)
                {
                    var baseUnit = Unit.SIUnit;

                    Value = Unit.ConvertFromSI(Convert.ToDouble(this.parameterDescription.DefaultValue));
                }
                else
                {
                    Value = this.parameterDescription.DefaultValue;
                }
            }
        }

        /// <summary>
        /// Doubles must parse in the current culture and, when bounded, lie within the bounds. Ints
        /// must parse and lie within the bounds. Every other type always passes. A FormatException
        /// anywhere counts as invalid.
        /// </summary>
        public override bool CheckInputValue()
        {
            // check number value
            try
            {
                if (ParameterDescription.ValueType == typeof(double))
                {
                    double result;
                    // Parsed in the current culture, as GetValue converts the text and as the
                    // shown values are written.
                    var isValid = double.TryParse(Convert.ToString(Value), NumberStyles.Any, CultureInfo.CurrentCulture, out result);

                    if (isValid == false)
                    {
                        return false;
                    }

                    if (ParameterDescription.HasBounds == false)
                    {
                        return true;
                    }

                    double paramValue;
                    // Bounds are compared in SI units when there is a unit, so MinValue and
                    // MaxValue must be boxed doubles in SI.
                    if (this.parameterDescription.HasUnit)
                    {
                        paramValue = ((Quantity)GetValue()).ValueSI;
                    }
                    else
                    {
                        paramValue = (double)GetValue();
                    }

                    // Values within NearlyEqual of a bound are accepted. With a max of 10, a value
                    // of 10.0000000000001 has a relative difference near 5e-15 and passes.
                    if (NearlyEqual(paramValue, (double)ParameterDescription.MinValue) || NearlyEqual(paramValue, (double)ParameterDescription.MaxValue))
                    {
                        return true;
                    }

                    if (paramValue < (double)ParameterDescription.MinValue || paramValue > (double)ParameterDescription.MaxValue)
                    {
                        return false;
                    }

                    return true;
                }
                else if (ParameterDescription.ValueType == typeof(int))
                {
                    int result;
                    // Int bounds are compared with the parsed display number with no unit
                    // conversion, and the bounds must be boxed ints for the casts below.
                    var isValid = int.TryParse(Value.ToString(), out result);

                    if (isValid == false)
                    {
                        return false;
                    }

                    if (ParameterDescription.HasBounds == false)
                    {
                        return true;
                    }

                    if (this.paramValue == null)
                    {
                        return false;
                    }


                    if (result < (int)ParameterDescription.MinValue || result > (int)ParameterDescription.MaxValue)
                    {
                        return false;
                    }

                    return true;
                }

                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// When either value is zero, or their product underflows to zero, the absolute difference
        /// must be below 1e-26. Otherwise the difference divided by the sum of magnitudes must be
        /// below 1e-13. For example, 1 and 1+1e-14 give 5e-15 and are equal, 0 and 1e-20 are not,
        /// and values of opposite sign give exactly 1 and are never equal.
        /// </summary>
        public static bool NearlyEqual(double a, double b)
        {
            // http://floating-point-gui.de/errors/NearlyEqualsTest.java
            // http://floating-point-gui.de/references/C/#equality

            //  This function takes two floating-point numbers and compares them for equality.
            //  It returns true if they are "approximately equal".
            const double Small = 1E-13;
            const double VerySmall = 1E-26;

            double absA = Math.Abs(a);
            double absB = Math.Abs(b);
            double diff = Math.Abs(a - b);

            // Near zero a relative test is meaningless, so this case falls back to an absolute
            // tolerance.
            if (a * b == 0)
            {
                return (diff < VerySmall);
            }
            else
            {
                return (diff / (absA + absB) < Small);
            }
        }
    }
}
