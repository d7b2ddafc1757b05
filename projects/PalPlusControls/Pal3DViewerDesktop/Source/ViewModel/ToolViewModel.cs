namespace Telbezo.Palplus.Integration.Controls.Pal3DViewerDesktop.Source.ViewModel
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Units;
    using Telbezo.Palplus.Integration.Controls.Base;
    using Telbezo.Palplus.Integration.Controls.Base.Interface;
    using Telbezo.Palplus.Integration.Controls.Base.Parameter;
    using Telbezo.Palplus.Integration.Controls.Interaction;
    using Telbezo.Palplus.Integration.Driver.Controls;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Resources;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// view model of a tool
    /// </summary>
    public partial class ToolViewModel : ViewModelBase, IDisposable
    {
        private const string GenericToolType = "GenericToolType";

        /// <summary>
        /// The logger
        /// </summary>
        private readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Flag to define if it is a Temperature tool.
        /// </summary>
        private bool isTemperatureTool;

        /// <summary>
        /// collection of the smart syringe parameters
        /// </summary>
        private readonly ObservableCollection<IToolParameter> smartSyringeParameters = new ObservableCollection<IToolParameter>();

        /// <summary>
        /// List of parameters with ISO-Date information
        /// </summary>
        private readonly List<string> isoDateParameterNames = new List<string>() { "FirstUsageDateIso", "LastUsageDateIso" };

        /// <summary>
        /// List of parameters whose visibility depends on the parameter value not being 0, null or empty
        /// </summary>
        private readonly Dictionary<string, List<string>> toChangeVisibilityParameterNamesAll = new Dictionary<string, List<string>> { { "InnerPhase", new List<string>() { "InnerPhase", "InnerPhaseThickness", "InnerPhaseVolume", "InnerPhaseSurface" } },
                                                                   { "MiddlePhase", new List<string>() { "MiddlePhase", "MiddlePhaseThickness", "MiddlePhaseVolume", "MiddlePhaseSurface" } },
                                                                   { "MaximumStrokesCount", new List<string>() { "RemainingStrokes",  "StrokesAboveMaximum" } },
                                                                   { "ExpiryDuration", new List<string>() { "DaysTillExpiry", "ExpiredDays" } },
                                                                   { "TempAboveMaxDuration", new List<string>() { "TempAboveMaxValue", "TempAboveMaxDuration" } } };

        /// <summary>
        /// List of parameters which are not to be shown for all tools
        /// </summary>
        private readonly List<string> toolParameterNamesNotToShow = new List<string>() { "SyringeType", "RemainingDays", "RemainingSamples" };

        /// <summary>
        /// List of parameters which are not to be shown only for smart tools
        /// </summary>
        private List<string> _smartParameterNamesNotToShow = new List<string>();

        /// <summary>
        /// List of parameters which need null handling
        /// </summary>
        private readonly List<string> toolParameterNamesHandlingNullValueToNone = new List<string>() { "SyringeType", "GenericToolType", "GenericToolType", "Dilutor", "NeedleType", "LeftNeedleType", "RightNeedleType" };

        private bool isOnePage;
        private string toolName;
        private bool isToolInHead;
        private bool isGeneric;

        /// <summary>
        /// Flag to handle whether General or Details tab are shown
        /// </summary>
        private bool isShowingGeneral = true;

        /// <summary>
        /// set the value of the remaining days progress bar value in Percent
        /// </summary>
        private double _remainingDaysProgressBarValueInPercent;

        /// <summary>
        /// set the value of the remaining samples progress bar value in Percent
        /// </summary>
        private double _remainingSamplesProgressBarValueInPercent;

        /// <summary>
        /// Flag to decide whether to show some kind of progress bar for syringe samples left
        /// </summary>
        private bool _hasRemainingSamples;

        /// <summary>
        /// Flag to decide whether to show some kind of progress bar for syringe days left
        /// </summary>
        private bool _hasRemainingDays;

        /// <summary>
        /// Flag to decide whether to show the content that informs the syringe has no remaining samples left.
        /// </summary>
        private bool _showNoRemainingSamplesContent;

        /// <summary>
        /// Flag to decide whether to show the content that informs the syringe has no remaining days left.
        /// </summary>
        private bool _showNoRemainingDaysContent;

        /// <summary>
        /// Remaining syringe samples
        /// </summary>
        private string _remainingSamplesString;

        /// <summary>
        /// Remaining syringe days
        /// </summary>
        private string _remainingDaysString;

        /// <summary>
        /// Flag to decide whether to hide the remaining syringe samples Infos
        /// </summary>
        private bool _hideSamplesLeft;

        private Guid toolControlObjectId;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolViewModel" /> class.
        /// </summary>
        public ToolViewModel()
        {
            this.IsTemperatureTool = false;
            this.ShowGeneralCommand = new RelayCommand(this.ShowGeneral);
            this.ShowDetailsCommand = new RelayCommand(this.ShowDetails);
            this.IsOnePage = false;
            // The mediator holds this handler until Dispose unregisters it. Until then the view
            // model keeps reacting to machine changes.
            EventMediator.Register("MachineObjectChanged", this.ToolViewModel_ModuleDataChangedEvent);

            this.IsToolInHead = false;
        }

        /// <summary>
        /// Displays the details tab.
        /// </summary>
        /// <param name="obj">not needed object</param>
        private void ShowDetails(object obj)
        {
            this.IsShowingGeneral = false;
        }

        /// <summary>
        /// Displays the general tab.
        /// </summary>
        /// <param name="obj">not needed object</param>
        private void ShowGeneral(object obj)
        {
            this.IsShowingGeneral = true;
        }

        /// <summary>
        /// update the ui on module data changed
        /// </summary>
        /// <param name="e">the machine object event arguments</param>
        private void ToolViewModel_ModuleDataChangedEvent(object e)
        {
            if (e == null)
            {
                return;
            }

            try
            {
                // A payload that is not MachineObjectEventArgs throws here. The exception is
                // logged at debug level and the event is ignored.
                var modifiedMachineObject = ((MachineObjectEventArgs)e).ModifiedMachineObject;
                if (modifiedMachineObject != null)
                {
                    // Only the tool itself, or a direct child whose parent name matches, triggers
                    // an update. Deeper descendants do not.
                    if (modifiedMachineObject.Name.Equals(this.ToolName))
                    {
                        this.UpdateParameters(modifiedMachineObject);
                    }
                    else if (modifiedMachineObject.Parent != null && modifiedMachineObject.Parent.ObjectName.Equals(this.ToolName))
                    {
                        this.UpdateParameters(modifiedMachineObject);
                    }
                }
            }
            catch (InvalidCastException invalidCastException)
            {
                this.logger.Debug(invalidCastException);
            }
        }

        /// <summary>
        /// Set counter to the defined value.
        /// </summary>
        /// <param name="parameterName">name of the parameter to be set</param>
        /// <param name="value">value to be set</param>
        public void UpdateCounters(string parameterName, int value)
        {
            // Only the first row with a matching name is updated. An unknown name changes nothing,
            // but both page lists are still re-notified.
            var parameter = this.smartSyringeParameters.FirstOrDefault(x => x.ParameterDescription.Name.Equals(parameterName));
            if (parameter != null)
            {
                parameter.ParameterValue = value;
            }

            // The page lists are computed on each read, so they must be re-notified for the view
            // to pick up the new counter value.
            this.OnPropertyChanged(() => this.DetailsToolParameters);
            this.OnPropertyChanged(() => this.GeneralToolParameters);
        }

        internal void CreateTool(IMachineObjectData toolModule, IMachineObjectData smartObject, Guid toolControlGuid, IMachineDataService dataService)
        {
            // A null tool leaves all current state untouched.
            if (toolModule == null)
            {
                return;
            }

            // Assigned before the rows are built, so ToolControlObjectGuid identifies the control
            // of the current tool.
            this.toolControlObjectId = toolControlGuid;
            this.ToolObjectGuid = toolModule.ObjectId;

            // The list is cleared so that calling CreateTool again rebuilds the rows from scratch
            // instead of appending to them.
            this.smartSyringeParameters.Clear();

            this.ToolName = toolModule.Name;

            // IsTemperatureTool is reassigned only when the tool has children. A tool without
            // children keeps the previous value.
            if (toolModule.Children.Any())
            {
                // A tool counts as a temperature tool when any child has the
                // SyringeHeaterDescription description.
                var syringeHeaterReferenceChildModule = toolModule.Children.FirstOrDefault(x => x.DescriptionName.Equals("SyringeHeaterDescription"));
                this.IsTemperatureTool = syringeHeaterReferenceChildModule != null;
            }

            var descriptionName = string.Empty;

            if (smartObject != null)
            {
                this.ToolSmartObjectGuid = smartObject.ObjectId;

                descriptionName = smartObject.DescriptionName;

                this.IsOnePage = false;

                foreach (IParameter smartParameter in smartObject.Parameters)
                {
                    // This list starts empty and is filled only by
                    // AddSmartParametersWhichShouldBeNotShown.
                    if (!this._smartParameterNamesNotToShow.Contains(smartParameter.ParameterDescription.Name))
                    {
                        ToolParameterViewModelFactory factory = new ToolParameterViewModelFactory();
                        var parameter = factory.Create(descriptionName, smartParameter, smartParameter.ParameterDescription, ToolParameterGroupEnumeration.Details, dataService);
                        // The factory may return null for a parameter it does not handle; such
                        // parameters are skipped.
                        if (parameter != null)
                        {
                            this.smartSyringeParameters.Add(parameter);
                        }
                    }
                }

                this.HandleDateParameters();

                this.HandleProgressBarParameters();
            }
            else
            {
                // Without a smart object there is no separate details content, so the view uses a
                // single page.
                this.IsOnePage = true;
            }

            // A tool is generic when its description defines a GenericToolType parameter, whatever
            // that parameter's value.
            this.isGeneric = toolModule.MachineObjectDescription.HasParameter(GenericToolType);

            foreach (var parameter in toolModule.Parameters)
            {
                // Filter unnecessary parameters
                if ((smartObject == null) || this.isGeneric || (!this.toolParameterNamesNotToShow.Contains(parameter.ParameterDescription.Name) && !this._smartParameterNamesNotToShow.Contains(parameter.ParameterDescription.Name)))
                {
                    if (parameter.Name.Equals("SmartSpmeProductNumber") || parameter.Name.Equals("SmartSyringeProductNumber") || parameter.Name.Equals("ProductNumber"))
                    {
                        // This uses Contains rather than Equals, so the first smart parameter
                        // whose name contains "ProductNumber" takes the tool's product-number slot
                        // on the General page, using the tool's sort order. The continue stops a
                        // second product-number row from being added.
                        var productNumberItem = this.smartSyringeParameters.FirstOrDefault(x => x.ParameterDescription.Name.Contains("ProductNumber"));
                        if (productNumberItem != null)
                        {
                            productNumberItem.GeneralIndex = parameter.ParameterDescription.Sort;
                            productNumberItem.IsVisibleOnGeneral = true;
                            productNumberItem.Group = ToolParameterGroupEnumeration.General;
                            continue;
                        }
                    }

                    // A tool parameter with the same name as a smart parameter is merged into the
                    // existing row, not added twice. The smart row and its value stay, and it is
                    // only moved onto the General page.
                    var item = this.smartSyringeParameters.FirstOrDefault(x => x.ParameterDescription.Name.Equals(parameter.Name));
                    if (item != null)
                    {
                        // Only smart rows that are editable become editable on the General page;
                        // read-only rows stay read-only there.
                        if (!item.IsReadOnly)
                        {
                            item.IsReadOnlyOnGeneral = false;
                        }

                        if (ToolParameterViewModelFactory.IsVisible(parameter.ParameterDescription))
                        {
                            item.GeneralIndex = parameter.ParameterDescription.Sort;
                            item.Group = ToolParameterGroupEnumeration.General;
                            item.IsVisibleOnGeneral = true;
                        }
                    }
                    else
                    {
                        var factory = new ToolParameterViewModelFactory();
                        // descriptionName is the smart object's description name, or empty when
                        // there is no smart object.
                        var toolParameter = factory.Create(descriptionName, parameter, parameter.ParameterDescription, ToolParameterGroupEnumeration.Normal, dataService);
                        if (toolParameter != null)
                        {
                            toolParameter.IsVisibleOnGeneral = ToolParameterViewModelFactory.IsVisible(parameter.ParameterDescription);

                            this.smartSyringeParameters.Add(toolParameter);
                        }
                    }
                }
            }

            // This second pass runs after the tool parameters are merged, so rows that came from
            // the tool are also converted and counted.
            this.HandleDateParameters();
            // Visibility runs after every row exists. A controlling value of 0, empty or false
            // hides its dependent rows on both pages. For example, MaximumStrokesCount 0 hides
            // RemainingStrokes and StrokesAboveMaximum. InnerPhase and MiddlePhase appear in their
            // own lists, so the controlling row is hidden as well.
            this.HandlingParameterVisibility();
            this.HandleProgressBarParameters();

            this.OnPropertyChanged(() => this.DetailsToolParameters);
            this.OnPropertyChanged(() => this.GeneralToolParameters);
            this.OnPropertyChanged(() => this.IsOnePage);
            this.OnPropertyChanged(() => this.IsToolInHead);
        }

        /// <summary>
        /// Gets or sets the tool object Guid.
        /// </summary>
        public Guid ToolObjectGuid { get; set; }

        /// <summary>
        /// Gets the tool control object Guid.
        /// </summary>
        public Guid ToolControlObjectGuid
        {
            get { return this.toolControlObjectId; }
        }

        /// <summary>
        /// Gets or sets the tool smart object Guid.
        /// </summary>
        public Guid ToolSmartObjectGuid { get; set; }

        /// <summary>
        /// set/get is this view with just one level
        /// </summary>
        public bool IsOnePage
        {
            get
            {
                return this.isOnePage;
            }

            private set
            {
                this.isOnePage = value;
                this.OnPropertyChanged("IsOnePage");
            }
        }

        /// <summary>
        /// gets whether a tool name is set
        /// </summary>
        public bool IsVisible
        {
            get
            {
                // The view is shown only once a tool name has been assigned.
                return !string.IsNullOrEmpty(this.ToolName);
            }
        }

        /// <summary>
        /// set/get is tool in
        /// </summary>
        public bool IsToolInHead
        {
            get
            {
                return this.isToolInHead;
            }

            set
            {
                this.isToolInHead = value;
                this.OnPropertyChanged("IsToolInHead");
            }
        }

        /// <summary>
        /// set/get is this a temperature tool
        /// </summary>
        public bool IsTemperatureTool
        {
            get
            {
                return this.isTemperatureTool;
            }

            set
            {
                this.isTemperatureTool = value;
                this.OnPropertyChanged("IsTemperatureTool");
            }
        }

        /// <summary>
        /// Gets the message shown when the tool is not mounted
        /// </summary>
        public string ToolNotMountedMessage
        {
            get
            {
                string notMountedMessage = TerminalResources.ResourceManager.GetString("SmartSyringeNotMountedWarning");
                // A missing resource yields an empty string instead of null.
                return string.IsNullOrEmpty(notMountedMessage) ? string.Empty : notMountedMessage;
            }
        }

        /// <summary>
        /// gets the parameters for the details view
        /// </summary>
        public IEnumerable<IToolParameter> DetailsToolParameters
        {
            get
            {
                if (this.IsTemperatureTool)
                {
                    // Temperature tools also list temperature parameters. Both pages' groups are
                    // included, sorted by DetailsIndex, then by display name.
                    return this.smartSyringeParameters.Where(p => (p.Group == ToolParameterGroupEnumeration.Details || p.Group == ToolParameterGroupEnumeration.General) && p.IsVisible)
                                                      .OrderBy(x => x.DetailsIndex)
                                                      .ThenBy(x => x.DisplayName);
                }
                else
                {
                    return this.smartSyringeParameters.Where(p => (p.Group == ToolParameterGroupEnumeration.Details || p.Group == ToolParameterGroupEnumeration.General)
                                                                  && !p.IsTemperatureParameter && p.IsVisible).OrderBy(x => x.DetailsIndex)
                                                      .ThenBy(x => x.DisplayName);
                }
            }
        }

        /// <summary>
        /// gets the parameters for the general view
        /// </summary>
        public IEnumerable<IToolParameter> GeneralToolParameters
        {
            get
            {
                // The General page shows Normal and General rows flagged visible there, sorted by
                // GeneralIndex, then by display name.
                return this.smartSyringeParameters.Where(p => p != null &&
                                                         (p.Group == ToolParameterGroupEnumeration.Normal ||
                                                          p.Group == ToolParameterGroupEnumeration.General) &&
                                                          p.IsVisibleOnGeneral).OrderBy(x => x.GeneralIndex).ThenBy(x => x.DisplayName);
            }
        }

        /// <summary>
        /// Gets the command to show general parameters.
        /// </summary>
        public RelayCommand ShowGeneralCommand { get; private set; }

        /// <summary>
        /// Gets the command to show details parameters.
        /// </summary>
        public RelayCommand ShowDetailsCommand { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the general tab is shown
        /// </summary>
        public bool IsShowingGeneral
        {
            get
            {
                return this.isShowingGeneral;
            }

            set
            {
                this.isShowingGeneral = value;
                this.OnPropertyChanged("IsShowingGeneral");
            }
        }

        /// <summary>
        /// Gets or sets HasRemainingSamples property
        /// </summary>
        public bool HasRemainingSamples
        {
            get
            {
                return this._hasRemainingSamples;
            }

            set
            {
                this._hasRemainingSamples = value;
                this.OnPropertyChanged("HasRemainingSamples");
            }
        }

        /// <summary>
        /// Gets or sets HasRemainingDays property
        /// </summary>
        public bool HasRemainingDays
        {
            get
            {
                return this._hasRemainingDays;
            }

            set
            {
                this._hasRemainingDays = value;
                this.OnPropertyChanged("HasRemainingDays");
            }
        }

        /// <summary>
        /// Gets or sets ShowNoRemainingSamplesContent property
        /// </summary>
        public bool ShowNoRemainingSamplesContent
        {
            get
            {
                return this._showNoRemainingSamplesContent;
            }

            set
            {
                this._showNoRemainingSamplesContent = value;
                this.OnPropertyChanged("ShowNoRemainingSamplesContent");
            }
        }

        /// <summary>
        /// Gets or sets ShowNoRemainingDaysContent property
        /// </summary>
        public bool ShowNoRemainingDaysContent
        {
            get
            {
                return this._showNoRemainingDaysContent;
            }

            set
            {
                this._showNoRemainingDaysContent = value;
                this.OnPropertyChanged("ShowNoRemainingDaysContent");
            }
        }

        /// <summary>
        /// Gets or sets RemainingSamples property
        /// </summary>
        public string RemainingSamplesString
        {
            get
            {
                // The value is always wrapped in parentheses; a null value yields "()".
                return string.Concat("(", this._remainingSamplesString, ")");
            }

            set
            {
                _remainingSamplesString = value;
                OnPropertyChanged("RemainingSamplesString");
                OnPropertyChanged("IsToolInHead");
            }
        }

        /// <summary>
        /// Gets or sets RemainingDays property
        /// </summary>
        public string RemainingDaysString
        {
            get
            {
                return string.Concat("(", this._remainingDaysString, ")");
            }

            set
            {
                _remainingDaysString = value;
                OnPropertyChanged("RemainingDaysString");
                OnPropertyChanged("IsToolInHead");
            }
        }

        /// <summary>
        /// set/get toolname
        /// </summary>
        public string ToolName
        {
            get
            {
                return this.toolName;
            }

            set
            {
                this.toolName = value;
                this.OnPropertyChanged("ToolName");
            }
        }

        /// <summary>
        /// Gets or sets HideSamplesLeft property
        /// </summary>
        public bool HideSamplesLeft
        {
            get
            {
                return this._hideSamplesLeft;
            }

            set
            {
                this._hideSamplesLeft = value;
                this.OnPropertyChanged("HideSamplesLeft");
            }
        }

        /// <summary>
        /// Gets the remaining syringe days
        /// </summary>
        public double RemainingDaysProgressBarValueInPercent
        {
            get { return this._remainingDaysProgressBarValueInPercent; }
            set { this._remainingDaysProgressBarValueInPercent = value; this.OnPropertyChanged("RemainingDaysProgressBarValueInPercent"); }
        }

        /// <summary>
        /// Gets the remaining syringe samples
        /// </summary>
        public double RemainingSamplesProgressBarValueInPercent
        {
            get { return this._remainingSamplesProgressBarValueInPercent; }
            set { this._remainingSamplesProgressBarValueInPercent = value; this.OnPropertyChanged("RemainingSamplesProgressBarValueInPercent"); }
        }

        /// <summary>
        /// Add smart parameters to the filterlist, which should be never shown
        /// </summary>
        private void AddSmartParametersWhichShouldBeNotShown()
        {
            // Each call appends again, so calling it twice leaves duplicate names in the list.
            this._smartParameterNamesNotToShow.Add("UserDescription1");
            this._smartParameterNamesNotToShow.Add("UserDescription2");
        }

        /// <summary>
        /// Sets specific parameter visibility, or makes this parameter hidden if it doesn't satisfy the visibility conditions
        /// </summary>
        /// <param name="name">Specific parameter name, which visibility should be changed</param>
        /// <param name="visiblityCondition">Visiblity condition</param>
        private void SetParameterVisibility(string name, bool visiblityCondition)
        {
            // The row's visibility on the General page and its general visibility are always set
            // together.
            var p = this.smartSyringeParameters.FirstOrDefault(x => x.ParameterDescription.Name.Equals(name));
            if (p != null)
            {
                if (visiblityCondition)
                {
                    p.IsVisibleOnGeneral = true;
                    p.IsVisible = true;
                }
                else
                {
                    p.IsVisibleOnGeneral = false;
                    p.IsVisible = false;
                }
            }
        }

        /// <summary>
        /// Makes parameters from the list of parameters visible/unvisible
        /// </summary>
        private void HandlingParameterVisibility()
        {
            foreach (var changeVisibilityParameterName in this.toChangeVisibilityParameterNamesAll)
            {
                var parameter = this.smartSyringeParameters.FirstOrDefault(x => x.ParameterDescription.Name.Equals(changeVisibilityParameterName.Key));
                if (parameter != null)
                {
                    foreach (var item in changeVisibilityParameterName.Value)
                    {
                        var visibilityCondition = false;
                        // A controlling parameter of any other view model type leaves the
                        // condition false, so its dependent rows are hidden.
                        if (parameter is StringSyringeParameterViewModel)
                        {
                            visibilityCondition = !string.IsNullOrEmpty((string)parameter.ParameterValue);
                        }
                        else if (parameter is IntegerSyringeParameterViewModel)
                        {
                            // Unboxing needs the exact boxed type, so a value that is not an int
                            // throws here.
                            visibilityCondition = (int)parameter.ParameterValue != 0;
                        }
                        else if (parameter is BooleanSyringeParameterViewModel)
                        {
                            visibilityCondition = ((bool)parameter.ParameterValue);
                        }

                        this.SetParameterVisibility(item, visibilityCondition);
                    }
                }
            }
        }

        /// <summary>
        /// Method to handle the 2 progress bars based on Parameters from data model which are brought by CIP...
        /// </summary>
        private void HandleProgressBarParameters()
        {
            var expiryDurationParameterName = this.smartSyringeParameters.FirstOrDefault(x => x.ParameterDescription.Name.Equals("ExpiryDuration"));
            if (expiryDurationParameterName != null)
            {
                // When the parameter is absent, this flag and the samples flag keep their previous
                // values.
                if ((int)expiryDurationParameterName.GetValue() == 0)
                {
                    this.ShowNoRemainingDaysContent = true;
                }
                else
                {
                    this.ShowNoRemainingDaysContent = false;
                }
            }

            var maximumStrokesParameter = this.smartSyringeParameters.FirstOrDefault(x => x.ParameterDescription.Name.Equals("MaximumStrokesCount"));
            if (maximumStrokesParameter != null)
            {
                if ((int)maximumStrokesParameter.GetValue() == 0)
                {
                    this.ShowNoRemainingSamplesContent = true;
                }
                else
                {
                    this.ShowNoRemainingSamplesContent = false;
                }
            }

            // HasRemainingDays follows only whether the percent row exists, not its value.
            var percentRemainingDaysCalculatedParameter = this.smartSyringeParameters.FirstOrDefault(x => x.ParameterDescription.Name.Equals("PercentRemainingDays"));
            if (percentRemainingDaysCalculatedParameter != null)
            {
                // The quantity's ValueUnit goes to the bar unchanged, with no clamping to 0..100.
                var dataCalculatedInputValue = ((Quantity)percentRemainingDaysCalculatedParameter.GetValue()).ValueUnit;
                this.RemainingDaysProgressBarValueInPercent = dataCalculatedInputValue;
                this.HasRemainingDays = true;
            }
            else if (percentRemainingDaysCalculatedParameter == null)
            {
                this.HasRemainingDays = false;
            }

            var percentRemainingSamplesCalculatedParameter = this.smartSyringeParameters.FirstOrDefault(x => x.ParameterDescription.Name.Equals("PercentRemainingSamples"));
            if (percentRemainingSamplesCalculatedParameter != null)
            {
                var dataCalculatedInputValue = ((Quantity)percentRemainingSamplesCalculatedParameter.GetValue()).ValueUnit;
                this.RemainingSamplesProgressBarValueInPercent = dataCalculatedInputValue;
                this.HasRemainingSamples = true;
            }
            else if (percentRemainingSamplesCalculatedParameter == null)
            {
                this.HasRemainingSamples = false;
            }

            var remainingSamplesParameter = this.smartSyringeParameters.FirstOrDefault(x => x.ParameterDescription.Name.Equals("RemainingSamples"));
            if (remainingSamplesParameter != null)
            {
                // The text shown in the view gets its parentheses from the getter, so only the
                // number is stored here.
                this.RemainingSamplesString = ((int)remainingSamplesParameter.GetValue()).ToString();
            }

            var daysTillExpiryParameter = this.smartSyringeParameters.FirstOrDefault(x => x.ParameterDescription.Name.Equals("DaysTillExpiry"));
            if (daysTillExpiryParameter != null)
            {
                this.RemainingDaysString = ((int)daysTillExpiryParameter.GetValue()).ToString();
            }
        }

        /// <summary>
        /// Converts smart syringe date parameters into the correct format using the current system culture.
        /// </summary>
        private void HandleDateParameters()
        {
            //Convert ISO to standard date parameters
            foreach (var isoDateParameterName in this.isoDateParameterNames)
            {
                //Process date parameter if it exists
                var item = this.smartSyringeParameters.FirstOrDefault(x => x.ParameterDescription.Name.Equals(isoDateParameterName));
                if (item != null)
                {
                    //Determine target date parameter name
                    string dateParameterName = isoDateParameterName.Substring(0, isoDateParameterName.Length - 3);

                    //Parameter to save the converted date
                    var targetDateParameter = this.smartSyringeParameters.FirstOrDefault(p => p.ParameterDescription.Name.Equals(dateParameterName));
                    if (targetDateParameter != null)
                    {
                        var parameterValue = (string)item.ParameterValue;
                        try
                        {
                            var culture = CultureInfo.CurrentCulture;
                            // Parsing uses the current culture. A value it cannot read is caught
                            // and logged, and the target keeps its previous value. On success the
                            // target holds day, abbreviated month name and four-digit year in the
                            // current culture.
                            DateTime parsedDate = DateTime.Parse(parameterValue);
                            targetDateParameter.ParameterValue = parsedDate.ToString("dd-MMM-yyyy", culture);
                        }
                        catch (Exception ex)
                        {
                            logger.Debug(string.Format("Error transforming date of Parameter {0}. " + ex.Message, item));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method to clear ProgressBar data if CIP returns null for parameters which eat up showing these 2 progressbars
        /// </summary>
        private void ClearProgressBar()
        {
            // Resets both bars and their "no remaining" content to hidden and zero.
            this.HasRemainingSamples = false;
            this.ShowNoRemainingSamplesContent = false;
            this.RemainingSamplesProgressBarValueInPercent = default(double);

            this.HasRemainingDays = false;
            this.ShowNoRemainingDaysContent = false;
            this.RemainingDaysProgressBarValueInPercent = default(double);

            this.OnPropertyChanged(() => this.IsToolInHead);
        }

        /// <summary>
        /// Deregister the ModuleDataChanged eventhandler.
        /// </summary>
        public void Dispose()
        {
            // Must use the same event name and handler as the registration for the unregister to
            // match.
            EventMediator.Unregister("MachineObjectChanged", this.ToolViewModel_ModuleDataChangedEvent);
        }
    }
}
