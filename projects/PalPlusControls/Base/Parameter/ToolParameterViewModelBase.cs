/*
 * Abstract base for tool parameter view models. It holds the description and display settings and
 * implements IDataErrorInfo by calling the subclass's CheckInputValue and GetError whenever
 * ParameterValue is queried. Subclasses supply value storage, initial-value handling and
 * validation, and may override GetValue and DisplayUnit.
 */
using System;
using Telbezo.Palplus.Base.ParameterFramework;

using Telbezo.Palplus.Integration.Controls.Base.Interface;
using Telbezo.Palplus.Integration.Driver.Controls;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace Telbezo.Palplus.Integration.Controls.Base.Parameter
{
    public abstract class ToolParameterViewModelBase : ViewModelBase, IToolParameter
    {
        private string displayName;
        private object paramValue;

        /// <summary>
        /// A null description throws. Visibility flags start false, and read-only on the general
        /// view starts true, while the plain read-only flag is copied from the description.
        /// </summary>
        protected ToolParameterViewModelBase(IParameterDescription parameterDescription)
        {
            if (parameterDescription == null)
            {
                throw new ArgumentNullException("parameterDescription");
            }
            this.ParameterDescription = parameterDescription;
            this.Group = ToolParameterGroupEnumeration.None;
            IsTemperatureParameter = false;

            this.IsReadOnly = parameterDescription.IsReadOnly;
            this.IsReadOnlyOnGeneral = true;
        }

        public IParameterDescription ParameterDescription
        {
            get;
            private set;
        }

        public bool IsVisible
        {
            get;
            set;
        }

        public bool IsVisibleOnGeneral
        {
            get;
            set;
        }

        public bool IsReadOnly
        {
            get;
            set;
        }

        public bool IsReadOnlyOnGeneral
        {
            get;
            set;
        }

        /// <summary>
        /// Derived on every read. Like the other plain properties here, it raises no
        /// PropertyChanged; in this class, only the ParameterValue setter notifies.
        /// </summary>
        public bool IsNotReadOnlyOnGeneral
        {
            get
            {
                return !IsReadOnlyOnGeneral;
            }
        }

        public string DisplayName
        {
            get { return this.displayName; }
            set { this.displayName = value; }
        }

        public string ToolTip
        {
            get;
            set;
        }

        public ToolParameterGroupEnumeration Group
        {
            get;
            set;
        }

        public int GeneralIndex
        {
            get;
            set;
        }

        public int DetailsIndex
        {
            get;
            set;
        }
        /// <summary>
        /// Integer and quantity subclasses override this with their own storage and notification.
        /// </summary>
        public virtual object ParameterValue
        {
            get { return this.paramValue; }
            set
            {
                this.paramValue = value;
                this.OnPropertyChanged("ParameterValue");
            }
        }

        public bool IsTemperatureParameter
        {
            get;
            set;
        }

        public event EventHandler RequestParameterValidation;

        /// <summary>
        /// Stays null until the indexer first validates ParameterValue, and then keeps the latest
        /// result.
        /// </summary>
        public string Error { get; private set; }

        /// <summary>
        /// Only the "ParameterValue" column runs validation; any other name returns the last Error
        /// unchanged. For example, integer input "-3" fails the regex with no message, so Error
        /// becomes "Value Out of Range". RequestParameterValidation is raised for every column name
        /// queried.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "ParameterValue")
                {
                    if (CheckInputValue())
                    {
                        this.Error = string.Empty;
                    }
                    else
                    {
                        this.Error = String.IsNullOrEmpty(GetError()) ? "Value Out of Range" : GetError();
                    }
                }

                // Raised asynchronously by posting to the current synchronization context, so
                // handlers run on the UI thread after this validation has finished.
                RaiseLater(RequestParameterValidation);

                return Error;
            }
        }

        public virtual string DisplayUnit
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Returns the raw value unchanged unless a subclass converts and checks it.
        /// </summary>
        public virtual object GetValue()
        {
            return this.ParameterValue;
        }

        public abstract void SetInitialValue(object value);

        public abstract bool CheckInputValue();

        public abstract string GetError();
    }
}
