/*
 * Manages a set of valve drive tubing configuration editors. It loads them from the control
 * configuration or from XML strings, lets the user add, select and remove them, and writes them
 * back. Removal only sets IsRemoved, so removed editors stay in one backing collection and are
 * reported as deleted on save. Selecting an editor clears ToSave on every editor and sets it on
 * the chosen one, so only the current selection is written on save. Every editor's save-error
 * event goes to one handler, which checks the selected editor's connections and re-raises the
 * event to listeners of this view model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Telbezo.Palplus.Integration.Controls.Interaction;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.WPF;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.XML;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.ValveDriveConfigurations;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.ViewModel
{
    public class ValveDrivesTubingManagerViewModel : ControlViewModelBase<ValveDriveConfiguration>, IDisposable
    {
        #region Fields
        /// <summary>
        /// Changed through SelectedConfiguration so that the ToSave flags follow it.
        /// </summary>
        private ValveDrivesEditorViewModel selectedConfiguration;

        /// <summary>
        /// Holds the editor most recently created by AddExecute.
        /// </summary>
        private ValveDrivesEditorViewModel newConfiguration;

        /// <summary>
        /// Backing store of every editor, removed ones included; ConfigurationList and
        /// AllConfigurationList return lists built from it.
        /// </summary>
        public ObservableCollection<ValveDrivesEditorViewModel> configurationList;
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public ValveDrivesTubingManagerViewModel()
        {
            RemoveCommand = new RelayCommand(RemoveExecute, RemoveCanExecute);
            AddCommand = new RelayCommand(AddExecute, AddCanExecute);
        }

        protected internal override void LoadModelFromControlConfiguration()
        {
            // A new collection replaces the old one, so editors from an earlier load are dropped.
            configurationList = new ObservableCollection<ValveDrivesEditorViewModel>();
            foreach (ConfigurationDataObject cdo in ControlConfiguration.ValveDriveConnectionConfigurationDatas)
            {
                var newEditor = new ValveDrivesEditorViewModel(ControlConfiguration, cdo, cdo.Name);
                newEditor.SaveErrorEventHandler += NewValveDrivesEditorViewModel_SaveErrorEventHandler;
                configurationList.Add(newEditor);
            }
            if (ConfigurationList.FirstOrDefault() != null)
            {
                // Selects the first editor in load order, not the first by name as
                // ConfigurationList sorts them.
                SelectedConfiguration = configurationList.First();
            }
        }

        /// <summary>
        /// Only the selected editor's connections are checked, whichever editor raised the event.
        /// If any connection has errors, NoErrorInTubing becomes false and listeners get null event
        /// args; otherwise they get a new EventArgs, so the args tell the two outcomes apart.
        /// </summary>
        void NewValveDrivesEditorViewModel_SaveErrorEventHandler(object sender, EventArgs e)
        {
            bool fromSaveBtn = false;
            selectedConfiguration.NoErrorInTubing = true;
            foreach (var connection in selectedConfiguration.Connections)
            {
                if (connection.Errors.Any())
                {
                    fromSaveBtn = true;
                    selectedConfiguration.NoErrorInTubing = false;
                    break;
                }
            }
            if (fromSaveBtn)
            {
                OnSavingEventHandler(this, null);
            }
            else
            {
                EventArgs eventArgs = new EventArgs();
                OnSavingEventHandler(this, eventArgs);
            }
        }
        protected internal override void SaveModelIntoControlConfiguration()
        {
            // All three collections are rebuilt from scratch on each save. Example: with A
            // selected, an existing B removed, and a new C added and then removed, the data and
            // updated names get A, the removed names get B, and C appears nowhere.
            ControlConfiguration.ValveDriveConnectionConfigurationDatas.Clear();
            ControlConfiguration.UpdatedConfigurationFilenames.Clear();
            ControlConfiguration.RemovedConfigurationFilenames.Clear();
            foreach (ValveDrivesEditorViewModel configuration in AllConfigurationList)
            {
                if (!configuration.IsRemoved && configuration.ToSave)
                {
                    ControlConfiguration.UpdatedConfigurationFilenames.Add(configuration.ConfigurationName);
                    ControlConfiguration.ValveDriveConnectionConfigurationDatas.Add(MapValveDrivesEditorViewModelToConfigurationDataObject(configuration));
                }

                if (configuration.IsRemoved && configuration.IsNew == false)
                {
                    ControlConfiguration.RemovedConfigurationFilenames.Add(configuration.ConfigurationName);
                }
            }
        }

        private ConfigurationDataObject MapValveDrivesEditorViewModelToConfigurationDataObject(ValveDrivesEditorViewModel valveDrivesEditorViewModel)
        {
            // Connections are copied into a list and serialized together with the name and
            // arrangements.
            return new ConfigurationDataObject()
            {
                Configuration = ConfigParser.ToXML(valveDrivesEditorViewModel.ConfigurationName, valveDrivesEditorViewModel.Arrangements, valveDrivesEditorViewModel.Connections.ToList()),
                Name = valveDrivesEditorViewModel.ConfigurationName,
            };
        }

        #region Commands

        private bool RemoveCanExecute(object obj)
        {
            return SelectedConfiguration != null;
        }

        private void RemoveExecute(object obj)
        {
            // The selected editor itself is flagged as removed.
            SelectedConfiguration.IsRemoved = true;
            // ConfigurationList already excludes the editor that was just flagged.
            if (ConfigurationList.Any())
            {
                // The setter runs, so the ToSave flags are reset, the new selection is marked and
                // the change is announced.
                SelectedConfiguration = ConfigurationList.First();
            }
            OnPropertyChanged("ConfigurationList");
        }

        public RelayCommand RemoveCommand { get; private set; }

        private bool AddCanExecute(object obj)
        {
            // Counts only visible editors: with nine the tenth may be added, with ten the command
            // is disabled, and removing an editor frees a slot.
            if (ConfigurationList.Count() < 10)
            {
                return true;
            }
            return false;
        }

        private void AddExecute(object obj)
        {
            // The dialog receives the names of visible editors only; names of removed editors are
            // not passed to it.
            var conditionWindow = new EnterFileNameWindow(ConfigurationList.Select(x => x.ConfigurationName).ToList());
            conditionWindow.ShowDialog();
            if (conditionWindow.DialogResult == true)
            {
                newConfiguration = new ValveDrivesEditorViewModel(ControlConfiguration, string.Empty);
                newConfiguration.ConfigurationName = conditionWindow.ConfigurationName;
                newConfiguration.SaveErrorEventHandler += NewValveDrivesEditorViewModel_SaveErrorEventHandler;
                // The new editor goes into the backing collection, and setting
                // SelectedConfiguration next makes it the only editor marked to save.
                configurationList.Add(newConfiguration);
                OnPropertyChanged("ConfigurationList");
                SelectedConfiguration = newConfiguration;
                OnPropertyChanged("SelectedConfiguration");
            }
        }

        public RelayCommand AddCommand { get; private set; }

        #endregion

        #region Properties
        public List<ValveDrivesEditorViewModel> ConfigurationList
        {
            get
            {
                // Builds a fresh filtered, name-sorted list on each read, so changes to the
                // backing collection reach the view only through an explicit OnPropertyChanged.
                return configurationList.Where(x => !x.IsRemoved).OrderBy(y => y.ConfigurationName).ToList();
            }
        }

        public List<ValveDrivesEditorViewModel> AllConfigurationList
        {
            get
            {
                // A copy that includes removed editors, used where every editor must be visited.
                return configurationList.ToList();
            }
        }

        public ValveDrivesEditorViewModel SelectedConfiguration
        {
            get { return selectedConfiguration; }
            set
            {
                selectedConfiguration = value;
                // Clearing every flag first leaves exactly one editor with ToSave set.
                ResetToUnsave();
                selectedConfiguration.ToSave = true;

                OnPropertyChanged("SelectedConfiguration");
            }
        }

        private void ResetToUnsave()
        {
            foreach (var config in AllConfigurationList)
            {
                config.ToSave = false;
            }
        }
        #endregion
        public void UpdateTubingConfigurations(List<string> configurations)
        {
            // Existing editors are discarded here; XML for which ConfigParser returns null is
            // skipped below.
            configurationList.Clear();

            foreach (string xml in configurations)
            {
                ConfigurationData data = ConfigParser.ParseConfiguration(xml);
                if (data != null)
                {
                    var name = data.Name;
                    ValveDrivesEditorViewModel valveDrivesEditorVM = new ValveDrivesEditorViewModel(ControlConfiguration, data, name);
                    valveDrivesEditorVM.SaveErrorEventHandler += NewValveDrivesEditorViewModel_SaveErrorEventHandler;
                    configurationList.Add(valveDrivesEditorVM);
                }
            }

            if (ConfigurationList.FirstOrDefault() != null)
            {
                SelectedConfiguration = configurationList.First();
            }

            OnPropertyChanged("SelectedConfiguration");
            OnPropertyChanged("ConfigurationList");
        }

        public event EventHandler SaveErrorEventHandler;

        protected virtual void OnSavingEventHandler(object sender, EventArgs e)
        {
            // Copying the delegate to a local means an unsubscribe between the null check and the
            // call cannot leave it null. The sender passed on is always this view model.
            var handler = SaveErrorEventHandler;
            if (handler != null) handler(this, e);
        }

        public void Dispose()
        {
            // Removed editors are still in the backing collection, so they are unsubscribed and
            // disposed too.
            foreach (var cfg in configurationList)
            {
                cfg.SaveErrorEventHandler -= NewValveDrivesEditorViewModel_SaveErrorEventHandler;
                cfg.Dispose();
            }
        }
    }
}
