/*
 * Keeps one ToolStatusViewModel per tool and exposes them as an ordered list for the view.
 * Collector packages arrive through Update and pass to the collector processor. The processor
 * calls back into UpdateTools, RemoveTool or UpdateParameterForTool, which add, refresh, hide or
 * drop items. When an item leaves the overview, it raises IsShowingGeneralEventHandler, and the
 * handler here collapses every other item so that only one stays expanded. SetToolStatusTypeMode
 * must be called before LoadModelFromControlConfiguration for a head-specific mode to narrow the
 * list to that head's tool.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Telbezo.Palplus.Integration.Controls.ToolStatusControl.WPF;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.Collectors;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.Integration.Controls.ToolStatusControl.ViewModel
{
    public class ToolsStatusViewModel : ControlViewModelBase<ToolsUpdateConfiguration>
    {
        #region private members

        private readonly ToolStatusControlCollectorProcessor _toolStatusControlCollectorProcessor;
        /// <summary>
        /// Set when a placeholder is created for a head with no mounted tool. The next non-null
        /// tool update then goes to the first item, and the flag is cleared.
        /// </summary>
        private bool _addedToolNotMounted;
        private ToolStatusViewModel _selectedToolStatusViewModel;
        private bool _hideSampleLeft;

        /// <summary>
        /// Backing store in insertion order. The ToolStatusViewModels getter returns a reordered
        /// copy of it.
        /// </summary>
        private List<ToolStatusViewModel> toolStatusViewModels = new List<ToolStatusViewModel>();
        /// <summary>
        /// Read only inside LoadModelFromControlConfiguration, so a later change has no effect
        /// until the model is loaded again.
        /// </summary>
        private ToolStatusType selectedToolStatusType = ToolStatusType.ShowAllTools;

        #endregion private members

        #region properties

        public bool ShowUserDescriptions { get; set; } = true;

        #endregion

        #region constructors

        public ToolsStatusViewModel()
        {
            _toolStatusControlCollectorProcessor = new ToolStatusControlCollectorProcessor(this);
        }

        #endregion

        #region protected

        /// <summary>
        /// Builds one item per configuration, then optionally narrows the list to a single head.
        /// </summary>
        protected internal override void LoadModelFromControlConfiguration()
        {
            foreach (var nextConfiguration in this.ControlConfiguration.ToolUpdateConfigurations)
            {
                ToolStatusViewModel newStatusViewModel;
                // Both branches pass true when either the view flag or CanOnlyShowOneTool holds,
                // and false otherwise.
                if (IsOneToolView || this.ControlConfiguration.CanOnlyShowOneTool)
                {
                    newStatusViewModel = new ToolStatusViewModel(IsOneToolView || this.ControlConfiguration.CanOnlyShowOneTool);
                }
                else
                {
                    newStatusViewModel = new ToolStatusViewModel(false);
                }

                newStatusViewModel.ShowUserDescriptions = this.ShowUserDescriptions;
                newStatusViewModel.HideSamplesLeft = this.HideSamplesLeft;
                newStatusViewModel.IsShowingGeneralEventHandler += NewToolStatusViewModelIsShowingGeneralEventHandler;
                newStatusViewModel.ControlConfiguration = nextConfiguration;
                newStatusViewModel.IsShowingOneToolAndHeadSpecific = (IsOneToolView || this.ControlConfiguration.CanOnlyShowOneTool);
                // Once true, IsOneToolView stays true for the rest of the loop and for later
                // UpdateTools calls.
                IsOneToolView = (IsOneToolView || this.ControlConfiguration.CanOnlyShowOneTool);
                toolStatusViewModels.Add(newStatusViewModel);
            }

            if (selectedToolStatusType.Equals(ToolStatusType.ShowLeftHeadTool))
            {
                GetToolStatusForHead(ControlConfiguration.LeftHeadToolControl, ControlsResources.ToolStatus_Header_LeftHead);
            }
            else if (selectedToolStatusType.Equals(ToolStatusType.ShowRightHeadTool))
            {
                GetToolStatusForHead(ControlConfiguration.RightHeadToolControl, ControlsResources.ToolStatus_Header_RightHead);
            }

            // Reading ToolStatusViewModels also resets SelectedToolStatusViewModel to the first
            // non-collapsed item.
            OnPropertyChanged(nameof(ToolStatusViewModels));
            OnPropertyChanged(nameof(SelectedToolStatusViewModel));
        }

        /// <summary>
        /// An empty head Guid leaves the list untouched. If an item already has this control Guid,
        /// only matching items are kept, and each is expanded and selected. Otherwise the list is
        /// cleared and replaced by a headed placeholder that waits for a tool.
        /// </summary>
        private void GetToolStatusForHead(Guid headToolControl, string locationHeader)
        {
            if (headToolControl != Guid.Empty)
            {
                IsOneToolView = true;
                if (toolStatusViewModels.Any(x => x.ToolControlGuid.Equals(headToolControl)))
                {
                    // Iterates over a copy so items can be removed from the live list inside the
                    // loop.
                    foreach (var nextStatusViewModel in toolStatusViewModels.ToList())
                    {
                        if (!nextStatusViewModel.ToolControlGuid.Equals(headToolControl))
                        {
                            toolStatusViewModels.Remove(nextStatusViewModel);
                        }
                        else
                        {
                            nextStatusViewModel.IsShowingOneToolAndHeadSpecific = true;
                            nextStatusViewModel.IsShowingOverview = false;
                            nextStatusViewModel.IsToolStatusCollapsed = false;
                            nextStatusViewModel.IsShowingGeneral = true;
                            SelectedToolStatusViewModel = nextStatusViewModel;
                        }
                    }
                }
                else
                {
                    // Removes every non-null item, emptying the list of view models.
                    toolStatusViewModels.RemoveAll(x => x != null);

                    var toolStatus = new ToolStatusViewModel(headToolControl, true);
                    toolStatus.ShowUserDescriptions = this.ShowUserDescriptions;
                    toolStatus.HideSamplesLeft = this.HideSamplesLeft;
                    toolStatus.Header = locationHeader;
                    toolStatusViewModels.Add(toolStatus);
                    _addedToolNotMounted = true;

                    SelectedToolStatusViewModel = toolStatus;
                }
            }
        }

        /// <summary>
        /// A null tool means the slot was emptied. In one-tool view, the null goes to the first
        /// item. Otherwise the item whose tool parent matches parentGuid is removed with fromHead
        /// set. A non-null tool is sent to the first item when a placeholder is pending or the
        /// tool's parent has the "ToolControlRsiDescription" description. Otherwise it is matched
        /// by ObjectId, which reveals a hidden match. If nothing matches, a new item is added in
        /// the overview, or the first item is replaced in one-tool view.
        /// </summary>
        public void UpdateTools(Guid parentGuid, MachineObjectData tool, MachineObjectData smartObject, IMachineObjectDescriptionData description, IMachineObjectDescriptionData toolDescription, string parentLocationName, string locationName, bool isInHead)
        {
            if (tool == null)
            {
                if (IsOneToolView)
                {
                    toolStatusViewModels.FirstOrDefault()?.UpdateTool(null, smartObject, description, toolDescription, parentLocationName, locationName, isInHead);
                }
                else
                {
                    RemoveTool(parentGuid, true);
                }
            }
            else
            {
                var toolWasAdded = ( !string.IsNullOrEmpty(tool.Parent?.DescriptionName) && tool.Parent.DescriptionName.Equals("ToolControlRsiDescription") );

                if (_addedToolNotMounted || toolWasAdded)
                {
                    toolStatusViewModels.FirstOrDefault()?.UpdateTool(tool, smartObject, description, toolDescription, parentLocationName, locationName, isInHead);
                    _addedToolNotMounted = false;
                }
                else
                {
                    var statusViewModel = toolStatusViewModels.FirstOrDefault(x => x.Tool.MachineObject.ObjectId.Equals(tool.ObjectId));
                    if (statusViewModel != null)
                    {
                        if (statusViewModel.IsHiddenInOverview)
                        {
                            statusViewModel.IsHiddenInOverview = false;
                        }

                        statusViewModel.UpdateTool(tool, smartObject, description, toolDescription, parentLocationName, locationName, isInHead);
                    }
                    else if (!IsOneToolView)
                    {
                        AddTool(tool, smartObject, description, toolDescription, parentLocationName, locationName, isInHead);
                    }
                    else
                    {
                        toolStatusViewModels.FirstOrDefault()?.UpdateTool(tool, smartObject, description, toolDescription, parentLocationName, locationName, isInHead);
                    }
                }

                // Change notifications are raised only on the non-null path. The removal path
                // raises its own.
                OnPropertyChanged(nameof(ToolStatusViewModels));
                OnPropertyChanged(nameof(SelectedToolStatusViewModel));
            }
        }

        /// <summary>
        /// Finds the item by its tool's parent ObjectId. If some item is expanded and has the same
        /// tool Name, and the call is not from a head, the item is kept but hidden and relabelled.
        /// For example, expanded tool "A" leaving its park station gets the header "&lt;NA text&gt;
        /// - A". If an item is expanded and the call is from a head, nothing is removed. In every
        /// other case the item is unsubscribed and removed.
        /// </summary>
        public void RemoveTool(Guid parentGuid, bool fromHead = false)
        {
            var toolStatusViewModel = toolStatusViewModels.FirstOrDefault(x => x.Tool.MachineObject.Parent.ObjectId.Equals(parentGuid));
            if (toolStatusViewModel != null)
            {
                var alreadyExpanded = toolStatusViewModels.FirstOrDefault(x => !x.IsShowingOverview);
                if (alreadyExpanded != null)
                {
                    if (alreadyExpanded.Tool.Name.Equals(toolStatusViewModel.Tool.Name) && !fromHead)
                    {
                        alreadyExpanded.IsHiddenInOverview = true;
                        alreadyExpanded.Header = $"{ControlsResources.ToolStatus_Header_NA} - {alreadyExpanded.Tool.Name}";
                        return;
                    }

                    if (fromHead)
                    {
                        return;
                    }
                }

                // Unsubscribing means a removed item can no longer collapse the others.
                toolStatusViewModel.IsShowingGeneralEventHandler -= NewToolStatusViewModelIsShowingGeneralEventHandler;
                toolStatusViewModels.Remove(toolStatusViewModel);
                OnPropertyChanged(nameof(ToolStatusViewModels));
            }
        }

        private void AddTool(MachineObjectData tool, MachineObjectData smartObject, IMachineObjectDescriptionData description, IMachineObjectDescriptionData toolDescription, string parentLocationName, string locationName, bool isInHead)
        {
            var toolStatus = new ToolStatusViewModel(false);
            toolStatus.ShowUserDescriptions = this.ShowUserDescriptions;
            toolStatus.HideSamplesLeft = this.HideSamplesLeft;
            // The new item's configuration is built from the tool's reference address.
            toolStatus.ControlConfiguration = new ToolUpdateConfiguration(tool.GetReference().Address);
            toolStatus.UpdateTool(tool, smartObject, description, toolDescription, parentLocationName, locationName, isInHead);
            toolStatus.IsShowingGeneralEventHandler += NewToolStatusViewModelIsShowingGeneralEventHandler;

            // If another item is already expanded, the new one starts collapsed so only one stays
            // open.
            if (toolStatusViewModels.FirstOrDefault(x => !x.IsShowingOverview) != null)
            {
                toolStatus.IsToolStatusCollapsed = true;
            }

            toolStatusViewModels.Add(toolStatus);
            OnPropertyChanged(nameof(ToolStatusViewModels));
        }

        /// <summary>
        /// Routes the parameter change to the item whose tool ObjectId equals toolGuid. If no item
        /// matches, the update is dropped.
        /// </summary>
        public void UpdateParameterForTool(Guid objectGuid, Guid toolGuid, Guid toolControlGuid, object eDict)
        {
            toolStatusViewModels.FirstOrDefault(x => x.Tool.MachineObject.ObjectId.Equals(toolGuid))?.UpdateParameterForTool(objectGuid, toolGuid, toolControlGuid, eDict);
        }

        /// <summary>
        /// When the sender leaves the overview, every other item collapses. When it returns, all
        /// items expand. Afterwards at most one hidden item, the first found, is removed per event,
        /// which completes the deferred removal started in RemoveTool.
        /// </summary>
        private void NewToolStatusViewModelIsShowingGeneralEventHandler(object sender, StatusControlEventArgs e)
        {
            if (!e.IsShowingOverview)
            {
                foreach (var nextTool in toolStatusViewModels.Where(x => !x.Equals(sender)))
                {
                    nextTool.IsToolStatusCollapsed = true;
                }
            }
            else
            {
                foreach (var nextTool in toolStatusViewModels)
                {
                    nextTool.IsToolStatusCollapsed = false;
                }
            }

            var hidden = toolStatusViewModels.FirstOrDefault(x => x.IsHiddenInOverview);
            if (hidden != null)
            {
                toolStatusViewModels.Remove(hidden);
            }

            OnPropertyChanged(nameof(IsSomethingCollapsed));
            OnPropertyChanged(nameof(ToolStatusViewModels));
        }

        /// <summary>
        /// Only stores the mode. It takes effect on the next LoadModelFromControlConfiguration.
        /// </summary>
        public void SetToolStatusTypeMode(ToolStatusType toolStatusType)
        {
            selectedToolStatusType = toolStatusType;
        }

        #endregion protected

        #region public

        public ToolStatusViewModel SelectedToolStatusViewModel
        {
            get { return _selectedToolStatusViewModel; }
            set
            {
                _selectedToolStatusViewModel = value;
                OnPropertyChanged(nameof(SelectedToolStatusViewModel));
            }
        }

        public bool IsSomethingCollapsed
        {
            // True while any item is out of the overview, meaning one item is expanded.
            get { return toolStatusViewModels.Any(x => !x.IsShowingOverview); }
        }

        public List<ToolStatusViewModel> ToolStatusViewModels
        {
            get
            {
                // Reading this property has a side effect: it reassigns the selection and raises
                // its change notification.
                SelectedToolStatusViewModel = toolStatusViewModels.FirstOrDefault(x => !x.IsToolStatusCollapsed);

                // Head tools come first in stored order, including hidden ones. Non-head items
                // that are not hidden follow, sorted by LocationName. Union drops duplicates.
                var headModels = new ObservableCollection<ToolStatusViewModel>(toolStatusViewModels.Where(x => x.IsToolInHead));
                var orderedStations = toolStatusViewModels.Where(x => !x.IsToolInHead && !x.IsHiddenInOverview).OrderBy(x => x.LocationName);
                return new List<ToolStatusViewModel>(headModels.Union(orderedStations));
            }
            // Replaces the backing list directly without raising a change notification.
            set { toolStatusViewModels = value; }
        }

        public void Update(ControlCollectorDataPackage clientPackage)
        {
            _toolStatusControlCollectorProcessor.Process(clientPackage);
        }

        public bool IsOneToolView { get; set; }

        /// <summary>
        /// Pushes the value to existing items. Items created later copy it when they are built.
        /// </summary>
        public bool HideSamplesLeft
        {
            get { return _hideSampleLeft; }
            set
            {
                _hideSampleLeft = value;
                foreach (var next in toolStatusViewModels)
                {
                    next.HideSamplesLeft = value;
                }

                OnPropertyChanged(nameof(HideSamplesLeft));
            }
        }

        #endregion public
    }
}
