/*
 * Validates a configuration name typed into a dialog and allows closing only while that name
 * passes validation. Each query of the IDataErrorInfo indexer for ConfigurationName stores its
 * outcome in HasError. OKCanExecute reads that flag, so the OK command reflects the most recent
 * validation. Executing OK only invokes CloseAction, and callers read the accepted name back
 * through ConfigurationName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Telbezo.Palplus.Integration.Controls.Interaction;
using Telbezo.Palplus.Integration.Driver.Controls;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.ViewModel
{
    /// <summary>
    /// Represents the view model for entering a configuration name.
    /// </summary>
    public class EnterConfigurationNameViewModel : ViewModelBase, System.ComponentModel.IDataErrorInfo
    {
        /// <summary>
        /// The indexer rejects names longer than this, so a 41-character name fails while a
        /// 40-character name passes the length check.
        /// </summary>
        private const int MaxAllowedLettersForConfigurationName = 40;

        private string configurationName = string.Empty;
        /// <summary>
        /// The parameterless constructor keeps this list empty, so no name is ever rejected as a
        /// duplicate.
        /// </summary>
        private List<string> filenames = new List<string>();

        public EnterConfigurationNameViewModel()
        {
            this.OKCommand = new RelayCommand(this.OKExecute, this.OKCanExecute);
            this.HasError = false;
        }

        public EnterConfigurationNameViewModel(List<string> filenames)
        {
            this.OKCommand = new RelayCommand(this.OKExecute, this.OKCanExecute);
            this.filenames = filenames;
            this.HasError = false;
        }

        private void OKExecute(object obj)
        {
            // CloseAction must be assigned before the command runs; if it is null, Invoke throws a
            // NullReferenceException.
            this.CloseAction.Invoke();
        }

        private bool OKCanExecute(object obj)
        {
            if (!this.HasError)
            {
                return true;
            }

            return false;
        }

        public string this[string columnName]
        {
            get
            {
                // The checks run in order: null, then length, then the character pattern, then
                // duplicates. The first failing check returns its message. A name that passes all
                // of them falls through to clear HasError and return null, meaning no error.
                if (columnName == "ConfigurationName")
                {
                    if (this.ConfigurationName == null)
                    {
                        this.HasError = true;
                        return "Configuration name is null";
                    }
                    else if (this.ConfigurationName != null && ConfigurationName.Length > MaxAllowedLettersForConfigurationName)
                    {
                        this.HasError = true;
                        return "Configuration name is too long (max. allowed letters: " + MaxAllowedLettersForConfigurationName + ")";
                    }
                    else if (Regex.Match(this.configurationName, @"(^[A-Za-z0-9\-]+)$").Success)
                    {
                        this.HasError = false;
                    }
                    else
                    {
                        this.HasError = true;
                        return "Only letters, digits and - are allowed.";
                    }

                    // The comparison ignores case, so "PUMP-A1" is rejected when the list holds
                    // "pump-a1".
                    if (this.filenames.Select(x => x.ToLower()).Contains(this.ConfigurationName.ToLower()))
                    {
                        this.HasError = true;
                        return "Configuration name is aready existing.";
                    }
                }

                this.HasError = false;
                return null;
            }
        }

        public string Error
        {
            get;
            set;
        }

        public bool HasError
        {
            get;
            private set;
        }

        public string ConfigurationName
        {
            get
            {
                return this.configurationName;
            }

            set
            {
                this.configurationName = value;
                this.OnPropertyChanged("ConfigurationName");
            }
        }

        public RelayCommand OKCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the close action.
        /// </summary>
        /// <value>The close action.</value>
        public Action CloseAction
        {
            get;
            set;
        }
    }
}
