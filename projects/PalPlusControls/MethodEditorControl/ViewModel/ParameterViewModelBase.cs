using System;
using System.ComponentModel;
using System.Windows.Input;
using Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel;
using Telbezo.Palplus.Integration.Driver.Controls;
using NLog;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel
{
    /// <summary>
    /// Base class for parameter view model.
    /// </summary>
    public abstract class ParameterViewModelBase : ViewModelBase, IDataErrorInfo, IParameterViewModel
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(ParameterViewModelBase).FullName);

        /// <summary>
        /// Description of the parameter.
        /// </summary>
        protected IParameterDescription parameterDescription;

        /// <summary>
        /// Command for setting the value
        /// </summary>
        private readonly DelegateCommand<object> setValueCommand;

        /// <summary>
        /// Initial value of the parameter.
        /// </summary>
        protected object initialValue;

        /// <summary>
        /// Read-only flag of this parameter.
        /// </summary>
        private bool readOnly = false;

        /// <summary>
        /// Gets the default value of this parameter.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public abstract string DefaultValue { get; }

        /// <summary>
        /// Gets or sets the value of this parameter.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public abstract object Value { get; set; }

        /// <summary>
        /// Gets a value indicating whether this parameter is dirty (changed).
        /// </summary>
        /// <value>
        /// <c>true</c> if this parameter is dirty; otherwise, <c>false</c>.
        /// </value>
        public abstract bool IsDirty { get; }

        /// <summary>
        /// Sets the initial value.
        /// </summary>
        /// <param name="value">The value to set.</param>
        public abstract void SetInitialValue(object value);

        /// <summary>
        /// Gets the current Value.
        /// </summary>
        /// <returns></returns>
        public abstract object GetValue();

        /// <summary>
        /// Sets the value to default.
        /// </summary>
        public abstract void SetToDefault();

        /// <summary>
        /// Checks the input value.
        /// </summary>
        /// <returns></returns>
        public abstract bool CheckInputValue();

        /// <summary>
        /// Provides data for the OnParameterValueChanged event.
        /// </summary>
        public event EventHandler<ParameterValueChangedEventArgs> ParameterValueChanged;

        private string displayName=string.Empty;


        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterViewModelBase"/> class.
        /// </summary>
        /// <param name="parameterDescription">The parameter description.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        internal ParameterViewModelBase(IParameterDescription parameterDescription)
        {
            if (parameterDescription == null)
                throw new ArgumentNullException("parameterDescription");

            this.parameterDescription = parameterDescription;

            // CanSetValue rejects null, so the command is disabled for a null argument.
            this.setValueCommand = new DelegateCommand<object>(this.OnSetValue, this.CanSetValue);

            // DisplayName is the name put into every ParameterValueChangedEventArgs, so a
            // description with a blank DisplayName makes each value change throw.
            this.DisplayName = this.parameterDescription.DisplayName;
        }

        /// <summary>
        /// Occurs when request parameter validation.
        /// </summary>
        public event EventHandler RequestParameterValidation;

        /// <summary>
        /// Gets the parameter description of this parameter.
        /// </summary>
        /// <value>
        /// The parameter description.
        /// </value>
        public IParameterDescription ParameterDescription
        {
            get { return this.parameterDescription; }
        }

        /// <summary>
        /// Determines whether this instance can set the value.
        /// </summary>
        /// <param name="setValue">The set value.</param>
        /// <returns>
        /// <c>true</c> if this instance can set the value; otherwise, <c>false</c>.
        /// </returns>
        protected virtual bool CanSetValue(object setValue)
        {
            if (setValue == null)
                return false;

            return true;
        }

        /// <summary>
        /// Called when value is set.
        /// </summary>
        /// <param name="arg1">The arg1.</param>
        /// <param name="setValue">The set value.</param>
        protected virtual void OnSetValue(DelegateCommand<object> arg1, object setValue)
        {
            this.Value = setValue;
        }

        /// <summary>
        /// Gets the set value command.
        /// </summary>
        /// <value>
        /// The set value command.
        /// </value>
        public ICommand SetValueCommand
        {
            get { return this.setValueCommand; }
        }

        /// <summary>
        /// Gets the min value.
        /// </summary>
        /// <value>
        /// The min value.
        /// </value>
        public virtual string MinValue
        {
            get
            {
                if (this.parameterDescription.HasBounds)
                {
                    // Bounds are stored in SI; with a unit they are converted to the display unit
                    // before being shown, so both MinValue and MaxValue must convert to double.
                    if (this.ParameterDescription.HasUnit)
                        return Convert.ToString(Unit.ConvertFromSI(Convert.ToDouble(this.parameterDescription.MinValue)));
                    else
                        return Convert.ToString(this.parameterDescription.MinValue);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the max value.
        /// </summary>
        /// <value>
        /// The max value.
        /// </value>
        public virtual string MaxValue
        {
            get
            {
                if (this.parameterDescription.HasBounds)
                {
                    if (this.ParameterDescription.HasUnit)
                        return Convert.ToString(Unit.ConvertFromSI(Convert.ToDouble(this.parameterDescription.MaxValue)));
                    else
                        return Convert.ToString(this.parameterDescription.MaxValue);
                }

                return string.Empty;
            }
        }


        /// <summary>
        /// Gets or sets the name of the display.
        /// </summary>
        /// <value>
        /// The name of the display.
        /// </value>
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }
            set
            {
                this.displayName = value;
                OnPropertyChanged("DisplayName");
            }
        }            

        /// <summary>
        /// Gets the name of the parameter.
        /// </summary>
        /// <value>
        /// The name of the parameter.
        /// </value>
        public string Name
        {
            // Name returns the group label, not the parameter's own name, so the list's grouping
            // uses the group name.
            get { return this.GroupLabel; }
        }

        /// <summary>
        /// Gets or sets the method group item.
        /// </summary>
        /// <value>
        /// The method group item.
        /// </value>
        public MethodGroupItemViewModel MethodGroupItem { get; set; }

        /// <summary>
        /// Gets the group label.
        /// </summary>
        /// <value>
        /// The group label.
        /// </value>
        public string GroupLabel
        {
            // Throws if MethodGroupItem or its Parent is not set; GroupIndex, ParameterGroupIndex,
            // IsReadOnly and the indexer depend on it in the same way.
            get { return this.MethodGroupItem.Parent.GroupName; }
        }

        /// <summary>
        /// Gets the group index.
        /// </summary>
        /// <value>
        /// The group index.
        /// </value>
        public int GroupIndex
        {
            get { return this.MethodGroupItem.Parent.GroupIndex; }
        }

        /// <summary>
        /// Gets the index of the parameter group.
        /// </summary>
        /// <value>
        /// The index of the parameter group.
        /// </value>
        public int ParameterGroupIndex
        {
            get { return this.MethodGroupItem.ItemIndex; }
        }

        /// <summary>
        /// Gets the unit of this parameter.
        /// </summary>
        /// <value>
        /// The unit.
        /// </value>
        public Telbezo.Palplus.Base.Units.Unit Unit
        {
            get { return this.ParameterDescription.Unit; }
        }

        /// <summary>
        /// Gets a value indicating whether this parameter has a unit.
        /// </summary>
        /// <value>
        /// <c>true</c> if this parameter has unit; otherwise, <c>false</c>.
        /// </value>
        public virtual bool HasUnit
        {
            get { return this.parameterDescription.HasUnit; }
        }
 
        /// <summary>
        /// Gets a value indicating whether this instance is tool tip hidden.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is tool tip hidden; otherwise, <c>false</c>.
        /// </value>
        public bool IsToolTipHidden
        {
            // The whole tooltip is hidden only when all three parts are hidden: no text, no
            // default and no bounds.
            get { return this.IsParameterToolTipHidden && this.IsDefaultHidden && this.IsBoundsHidden; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is parameter tool tip hidden.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is parameter tool tip hidden; otherwise, <c>false</c>.
        /// </value>
        public bool IsParameterToolTipHidden
        {
            get { return string.IsNullOrEmpty(this.ParameterToolTip); }
        }

        /// <summary>
        /// Gets or sets the parameter tool tip.
        /// </summary>
        /// <value>
        /// The parameter tool tip.
        /// </value>
        public string ParameterToolTip { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is default hidden.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is default hidden; otherwise, <c>false</c>.
        /// </value>
        public bool IsDefaultHidden
        {
            get { return !this.parameterDescription.HasDefault; }
        }

        /// <summary>
        /// Gets the parameter default value.
        /// </summary>
        /// <value>
        /// The parameter default value.
        /// </value>
        public string ParameterDefaultValue
        {
            // The resource format string receives the default value as {0} and the unit as {1}.
            get{ return string.Format(Resources.ControlsResources.MethodEditor_ToolTip_DefaultValue, this.DefaultValue, this.Unit);}
        }

        /// <summary>
        /// Gets a value indicating whether this instance is bounds hidden.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is bounds hidden; otherwise, <c>false</c>.
        /// </value>
        public bool IsBoundsHidden
        {
            get { return !this.parameterDescription.HasBounds; }
        }

        /// <summary>
        /// Gets the parameter range.
        /// </summary>
        /// <value>
        /// The parameter range.
        /// </value>
        public string ParameterRange
        {
            get
            {
                // Min and max are given on separate lines; with no bounds both values are empty,
                // and IsBoundsHidden hides this part.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendFormat(Resources.ControlsResources.MethodEditor_ToolTip_MinValue, this.MinValue, this.Unit);
                 sb.AppendLine();
                 sb.AppendFormat(Resources.ControlsResources.MethodEditor_ToolTip_MaxValue, this.MaxValue, this.Unit);

                return sb.ToString();
            }            
        }

        /// <summary>
        /// Gets a value indicating whether this instance is read only.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnly
        {
            get
            {
                return this.MethodGroupItem.IsReadOnly;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ParameterViewModelBase"/> is read-only.
        /// </summary>
        /// <value>
        ///   <c>true</c> if read-only; otherwise, <c>false</c>.
        /// </value>
        public bool ReadOnly
        {
            get { return this.readOnly; }
            set
            {
                this.readOnly = value;
                // Only IsEnabled is notified, since bindings use IsEnabled, which combines this
                // flag with the group's read-only state.
                OnPropertyChanged("IsEnabled");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsEnabled
        {
            get
            {
                return !this.IsReadOnly && !this.ReadOnly;
            }
        }

        /// <summary>
        /// Evaluates the value.
        /// </summary>
        public void EvaluateValue()
        {
            // Raises Value again without changing it, so bindings read it again and IDataErrorInfo
            // validation runs again.
            this.OnPropertyChanged("Value");
        }

        /// <summary>
        /// Gets the error message for the property with the given name.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// The error message for the property. The default is an empty string ("").
        /// </returns>
        /// <param name="columnName">Column name</param>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "Value")
                {
                    // Parameters in a collapsed group always pass validation, so hidden fields
                    // never report an error.
                    if (this.MethodGroupItem.Parent.IsExpanded == false || this.CheckInputValue())
                    {
                        this.Error = string.Empty;
                    }
                    else
                    {
                        this.Error = "Value Out of Range";
                    }
                }

                // Raised asynchronously by posting to the current synchronization context, so
                // handlers run on the UI thread after this validation has finished. Raising it
                // synchronously inside the indexer would let a handler validate again while
                // this validation is still running.
                this.RaiseLater(this.RequestParameterValidation);

                return this.Error;
            }
        }

        /// <summary>
        /// Gets the error.
        /// </summary>
        /// <value>
        /// The error.
        /// </value>
        public string Error
        {
            get;
            private set;
        }

        /// <summary>
        /// Called when parameter value has been changed.
        /// </summary>
        /// <param name="e">The <see cref="ParameterValueChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnParameterValueChanged(ParameterValueChangedEventArgs e)
        {
            // The handler is copied to a local first so an unsubscribe between the null check and
            // the call cannot cause a null call.
            EventHandler<ParameterValueChangedEventArgs> temp = this.ParameterValueChanged;
            if (temp != null)
                temp(this, e);
        }
    }
}
