/*
 * Drives the tool configuration dialog. LoadModelFromControlConfiguration reads the tool data held
 * by the inherited ControlConfiguration and builds parameter view models, selection lists and
 * display flags. SaveModelIntoControlConfiguration writes the user's choices back into that same
 * configuration, and it relies on the flags and selections that load has set. A tool that has
 * smart-object data and is not a generic, gripper or pipette tool takes the smart path. On that
 * path the shared _toolParameters list is filled, and GeneralParameters and DetailsParameters
 * filter and sort it for the two views. Every other tool takes the older path, which fills
 * syringe, needle, generic-tool or adapter lists, or a parameter list for gasbench tools.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Controls.Base;
using Telbezo.Palplus.Integration.Controls.Base.Interface;
using Telbezo.Palplus.Integration.Controls.Base.Parameter;
using Telbezo.Palplus.Integration.Controls.Base.ViewModel;
using Telbezo.Palplus.Integration.Controls.Interaction;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.Base;
using NLog;
using RelayCommand = Telbezo.Palplus.Integration.Controls.Interaction.RelayCommand;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel
{
    /// <summary>
    /// Serves as the IToolConfigurationViewModel for a single tool. Editable smart parameters
    /// report changes through RequestParameterValidation, which recomputes CanSave and raises
    /// UpdateCanSaveEventHandler; Unsubscribe detaches those handlers again.
    /// </summary>
    public class ToolUpdateSourceViewModel : ToolViewModelBase, IToolConfigurationViewModel
    {
        #region Explicit Interface Implementations (IToolConfigurationViewModel)

        /// <summary>
        /// Routes the interface property to the base class property, so the dialog host and the
        /// base view model work on one shared configuration object.
        /// </summary>
        ToolUpdateConfiguration IToolConfigurationViewModel.ControlConfiguration { get => base.ControlConfiguration; set => base.ControlConfiguration = value; }

        #endregion

        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Holds every parameter view model of the current load; General and Details views are
        /// filtered, ordered projections of it, and load clears it first so repeated loads do not
        /// accumulate entries.
        /// </summary>
        readonly ObservableCollection<IToolParameter> _toolParameters = new ObservableCollection<IToolParameter>();
        private ICommand cancelCommand;
        /// <summary>
        /// Both view flags start true, which makes IsShowingDetails false until ShowDetails is run.
        /// </summary>
        private bool isShowingGeneral = true;
        private bool isShowingEditableGeneral = true;
        private ICommand okCommand;
        /// <summary>
        /// Filled from the NeedleGuideType enumeration of the tool description and cleared at each
        /// load; stays empty for gripper tools.
        /// </summary>
        private readonly ObservableCollection<NeedleGuideTypeOption> needleGuideTypes;
        private ObservableCollection<GripperTool> adapterTypes;

        /// <summary>
        /// Starts empty so the label getters can call Equals before any load; only the smart path
        /// assigns it, and it is also handed to the parameter factory.
        /// </summary>
        string description = String.Empty;
        private Tool toolobj;

        private NeedleGuideTypeOption selectedNeedleGuideType;
        private Syringe selectedSyringe;
        private Needle selectedNeedle;
        private GripperTool selectedAdapterType;
        private bool isSmart = false;
        /// <summary>
        /// Tool-data parameter names that are skipped when merging smart tools and left out of the
        /// gasbench parameter list.
        /// </summary>
        private readonly List<string> toolParameterNamesNotToShow = new List<string>{"NeedleGuideType", "Location", "Length", "SyringeType" };
        private bool _showParameterList;
        private bool isErrorTextNotVisible;
        /// <summary>
        /// Entries are only ever added, through ShowUserDescriptions set to false, so once user
        /// descriptions are hidden they stay hidden for every later load of this instance.
        /// </summary>
        private List<string> _smartParameterNamesNotToShow = new List<string>();
        private double _remainingDaysProgressBarValueInPercent = 0;
        private double _remainingSamplesProgressBarValueInPercent = 0;
        private bool _hasRemainingSamples;
        private bool _hasRemainingDays;
        private bool _showNoRemainingSamplesContent = false;
        private bool _showNoRemainingDaysContent = false;
        private string _remainingSamplesString;
        private string _remainingDaysString;
        private bool _showUserDescriptions = true;

        /// <summary>
        /// The selection collections are created once here and only cleared afterwards, so bindings
        /// to Syringes, AdapterTypes and NeedleGuideTypeOptions keep the same instances across
        /// loads.
        /// </summary>
        public ToolUpdateSourceViewModel()
        {
            ShowGeneralCommand = new RelayCommand(ShowGeneral);
            ShowDetailsCommand = new RelayCommand(ShowDetails);
            syringes = new ObservableCollection<SyringeType>();
            needleGuideTypes = new ObservableCollection<NeedleGuideTypeOption>();
            adapterTypes = new ObservableCollection<GripperTool>();
            // Uses the property instead of the field so that a change notification is raised.
            IsShowingGeneral = true;
            IsErrorTextNotVisible = false;
        }

        /// <summary>
        /// Rebuilds the whole model from ControlConfiguration. Set ShowUserDescriptions before
        /// calling it, because the hidden-name list is read here. The tool kind flags are computed
        /// first, since they decide between the smart and the older path.
        /// </summary>
        protected override internal void LoadModelFromControlConfiguration()
        {
            // Clears the previous selections and parameters so that a reload starts from a blank
            // state and nothing from an earlier tool survives.
            selectedSyringe = null;
            selectedNeedle = null;
            selectedAdapterType = null;
            selectedNeedleGuideType = null;
            _toolParameters.Clear();
            IMachineObjectData toolData = ControlConfiguration.ToolData;
            // Without tool data there is nothing to display, so load stops before any flag or mode
            // has changed.
            if (toolData == null)
            {
                throw new ArgumentNullException("No Tool Data given!");
            }
            Tool = new Tool(toolData);
            IMachineObjectDescriptionData description = toolData.MachineObjectDescription;
            // These flags are set before the branch because the smart path is only taken for tools
            // that are not generic, gripper or pipette tools.
            IsGenericTool = description.HasParameter("GenericToolType");
            IsGripperTool = description.HasCapability("IToolGripper");
            IsPipetteTool = description.HasCapability("IToolPipette");
            // A gasbench tool is recognised only by matching one of two exact description names;
            // the older path uses it as the last choice among the tool kinds.
            IsGasbenchTool = description.Name.Equals("ToolTMOGasbench_55Description") ||
                             description.Name.Equals("ToolTMOGasbench_120Description");

            // Smart data combined with a plain tool kind selects the smart parameter list; every
            // other case falls through to the selection-based older path.
            if ((ControlConfiguration.SmartObjectMachineObjectData != null) && !IsGenericTool && !IsGripperTool && !IsPipetteTool)
            {
                IsSmart = true;

                _toolMode = ToolMode.Smart;
                _showParameterList = true;
                this.description = ControlConfiguration.SmartObjectMachineObjectData.DescriptionName;
                // Any description name other than these two leaves IsSmartSpme and IsSmartSyringe
                // at whatever values the configuration already holds.
                if (this.description.Equals("SmartSyringeDescription"))
                {
                    ControlConfiguration.IsSmartSpme = false;
                    ControlConfiguration.IsSmartSyringe = true;
                }
                else if (this.description.Equals("SmartSpmeDescription"))
                {
                    ControlConfiguration.IsSmartSyringe = false;
                    ControlConfiguration.IsSmartSpme = true;
                }

                // A tool mounted in the head is editable, so the error hint is hidden and the
                // editable general view is shown; an unmounted tool is read-only and shows the
                // hint.
                if (ControlConfiguration.IsToolInHead)
                {
                    IsReadOnly = false;
                    IsToolInHead = true;
                    IsErrorTextNotVisible = true;
                    IsShowingEditableGeneral = true;
                }
                else
                {
                    IsReadOnly = true;
                    IsToolInHead = false;
                    IsErrorTextNotVisible = false;
                    IsShowingEditableGeneral = false;
                }

                // Smart-object parameters are added first and placed in the Details group; the
                // tool-data loop below then matches against them by name.
                foreach (IParameter parameter in ControlConfiguration.SmartObjectMachineObjectData.Parameters)
                {
                    if(_smartParameterNamesNotToShow.Contains(parameter.ParameterDescription.Name)) continue;

                    var toolParameterViewModel = new ToolParameterViewModelFactory().Create(
                        this.description,
                        parameter,
                        parameter.ParameterDescription,
                        ToolParameterGroupEnumeration.Details,
                        ControlConfiguration.DataService);
                    if (toolParameterViewModel != null)
                    {
                        _toolParameters.Add(toolParameterViewModel);
                    }
                }

                // Merges the tool's own parameters into the smart list: a match promotes the
                // existing entry onto the general view, and a new name creates a General-only
                // entry.
                foreach (IParameter parameter in toolData.Parameters)
                {

                    // isSmart was set just above, so both skip lists always apply on this path.
                    if (isSmart && (toolParameterNamesNotToShow.Contains(parameter.ParameterDescription.Name) || _smartParameterNamesNotToShow.Contains(parameter.ParameterDescription.Name)))
                        continue;
                    IToolParameter observationToolParameter = null;
                    // Any of the three product-number names maps onto the first smart parameter
                    // whose name contains "ProductNumber". For example, a tool parameter
                    // "ProductNumber" and a smart parameter "SmartSyringeProductNumber" end up as
                    // one entry in group All. When no such entry exists, the code falls through to
                    // the exact-name match below.
                    if (parameter.Name.Equals("SmartSpmeProductNumber") || parameter.Name.Equals("SmartSyringeProductNumber") || parameter.Name.Equals("ProductNumber"))
                    {
                        observationToolParameter = _toolParameters.FirstOrDefault(x => x.ParameterDescription.Name.Contains("ProductNumber"));
                        if (observationToolParameter != null)
                        {
                            observationToolParameter.GeneralIndex = parameter.ParameterDescription.Sort;
                            observationToolParameter.IsVisibleOnGeneral = true;
                            observationToolParameter.Group = ToolParameterGroupEnumeration.All;
                            continue;
                        }
                    }

                    // Exact-name match between a tool-data parameter and an already created smart
                    // parameter.
                    observationToolParameter = _toolParameters.FirstOrDefault(x => x.ParameterDescription.Name.Equals(parameter.Name));
                    if (observationToolParameter != null)
                    {
                        if (ToolParameterViewModelFactory.IsVisible(parameter.ParameterDescription))
                        {
                            // Only a parameter that is itself editable gets editable on the
                            // general view, and it subscribes to validation only when the whole
                            // dialog is editable; Unsubscribe mirrors this by detaching only
                            // parameters that are not read-only on general.
                            if (!observationToolParameter.IsReadOnly)
                            {
                                observationToolParameter.IsReadOnlyOnGeneral = false;
                                if (!IsReadOnly)
                                {
                                    observationToolParameter.RequestParameterValidation += OnRequestParameterValidation;
                                }
                            }

                            // Takes the general-view position from the tool-data description Sort
                            // value and moves the entry into group All, so it appears in both
                            // views.
                            observationToolParameter.GeneralIndex = parameter.ParameterDescription.Sort;
                            observationToolParameter.Group = ToolParameterGroupEnumeration.All;
                            observationToolParameter.IsVisibleOnGeneral = true;
                        }
                    }
                    else
                    {
                        // A tool-data parameter with no smart counterpart joins the General group
                        // only, and it shows there exactly when the factory marks it visible.
                        var toolParameterViewModel = new ToolParameterViewModelFactory().Create(
                        this.description,
                        parameter,
                        parameter.ParameterDescription,
                        ToolParameterGroupEnumeration.General,
                        ControlConfiguration.DataService);
                        // The factory may return null for a parameter, and such parameters are
                        // dropped.
                        if (toolParameterViewModel == null) continue;
                        toolParameterViewModel.IsVisibleOnGeneral = toolParameterViewModel.IsVisible;
                        _toolParameters.Add(toolParameterViewModel);
                    }
                }


                HandleDateParameters(_toolParameters);

                // Takes a snapshot as a List because HandleProgressBarParameters expects one;
                // later changes to _toolParameters do not reach the snapshot.
                var smartParameters = _toolParameters.ToList();
                HandleProgressBarParameters(smartParameters);

                // Copies the freshly loaded values into the configuration at once, so the
                // configuration holds the current smart values even if save is never called.
                UpdateConfigurationWithCurrentSmartParameters();
            }
            else
            {
                // The older path starts read-only; the arm scan below clears the flag when any
                // valid arm holds a tool whose ObjectId equals this tool's.
                IsReadOnly = true;
                IsSmart = false;

                _toolMode = ToolMode.Old;

                syringes.Clear();
                adapterTypes.Clear();

                foreach (var arm in ControlConfiguration.Robot.GetValidArms())
                {
                    if (arm.ToolReference != null)
                    {
                        if (Equals(arm.ToolReference.ObjectId, toolData.ObjectId))
                        {
                            IsReadOnly = false;
                            break;
                        }
                    }
                }

                // Recomputes the kind flags for the older path; IsSyringeTool and IsDilutorTool
                // decide which list is filled below.
                IsSyringeTool = description.HasParameter("SyringeType");
                IsDilutorTool = description.HasParameter("NeedleType") || description.HasCapability("IToolDilutor");
                IsGenericTool = description.HasParameter("GenericToolType");
                IsFiber = description.HasCapability("IToolFiber");
                IsPipetteTool = description.HasCapability("IToolPipette");
                IsGripperTool = description.HasCapability("IToolGripper");

                // IsToolInHead then sets IsReadOnly either way, so the final read-only state
                // follows the configuration flag and not the arm scan.
                if (ControlConfiguration.IsToolInHead)
                {
                    IsReadOnly = false;
                    IsToolInHead = true;
                    IsErrorTextNotVisible = true;
                    // CanSave is set here only on the older path; on the smart path it comes from
                    // OnRequestParameterValidation.
                    CanSave = true;
                }
                else
                {
                    IsReadOnly = true;
                    IsToolInHead = false;
                    IsErrorTextNotVisible = false;
                    CanSave = false;
                }

                // Only the first matching kind runs, in this order: syringe, dilutor, generic,
                // pipette, gripper, gasbench. Pipette tools get no selection list.
                if (IsSyringeTool)
                {
                    MachineObjectReference reference = null;
                    // When the lookup yields no reference, no syringe is selected or marked
                    // current, and SelectedSyringe stays null as reset at the start of load.
                    toolData.TryGetValue("SyringeType", out reference);

                    foreach (var syr in ControlConfiguration.GetSyringes())
                    {
                        var newSyr = new Syringe(syr);
                        // Every syringe gets the same fiber flag from the tool description, so
                        // IsFiber ends up equal to that description capability.
                        newSyr.IsFiber = description.HasCapability("IToolFiber");
                        IsFiber = newSyr.IsFiber;
                        syringes.Add(newSyr);
                        if (reference != null)
                        {
                            // The current syringe is matched by name against the referenced
                            // object's name, and the match is stored on both the Tool and the
                            // selection.
                            if (newSyr.Name.Equals(reference.ObjectName))
                            {
                                Tool.SyringeType = newSyr;
                                SelectedSyringe = newSyr;
                                newSyr.IsCurrent = true;
                            }
                        }
                    }
                }
                else if (IsDilutorTool)
                {
                    MachineObjectReference needletyperef = null;
                    toolData.TryGetValue("NeedleType", out needletyperef);
                    foreach (var needle in ControlConfiguration.GetNeedles())
                    {
                        var newNeedle = new Needle(needle);
                        // Needles go into the same syringes collection, so for dilutor tools the
                        // Syringes property lists needles.
                        syringes.Add(newNeedle);
                        if (needletyperef != null)
                        {
                            if (newNeedle.Name.Equals(needletyperef.ObjectName))
                            {
                                Tool.NeedleType = newNeedle;
                                SelectedNeedle = newNeedle;
                                newNeedle.IsCurrent = true;
                            }
                        }
                    }
                }
                else if (IsGenericTool)
                {
                    MachineObjectReference genericToolTypeReference = null;
                    toolData.TryGetValue("GenericToolType", out genericToolTypeReference);
                    foreach (var genericToolType in ControlConfiguration.GetGenericToolTypes())
                    {
                        // Generic tool types are only marked current; no selection property is set
                        // for them, and saving writes no generic type.
                        var newGenericToolType = new GenericTool(genericToolType);
                        syringes.Add(newGenericToolType);
                        if (genericToolTypeReference != null)
                        {
                            if (newGenericToolType.Name.Equals(genericToolTypeReference.ObjectName))
                            {
                                newGenericToolType.IsCurrent = true;
                            }
                        }
                    }
                }
                else if (IsPipetteTool)
                {
                }
                else if (IsGripperTool)
                {
                    MachineObjectReference adapterTypeReference = null;
                    toolData.TryGetValue("AdapterType", out adapterTypeReference);
                    foreach (var adapter in ControlConfiguration.GetAdapterTypes())
                    {
                        var newAdapterType = new GripperTool(adapter);
                        adapterTypes.Add(newAdapterType);
                        if (adapterTypeReference != null)
                        {
                            if (newAdapterType.Name.Equals(adapterTypeReference.ObjectName))
                            {
                                // The magnet flag is copied from the matched adapter, so the Tool
                                // reflects the adapter that is currently fitted.
                                Tool.GripperHasMagnet = newAdapterType.MagnetAttachment;
                                Tool.AdapterType = newAdapterType;
                                SelectedAdapterType = newAdapterType;
                                newAdapterType.IsCurrent = true;
                            }
                        }
                    }
                }
                else if (IsGasbenchTool)
                {
                    // Gasbench tools are edited as a plain parameter list instead of a selection.
                    _toolMode = ToolMode.ParameterList;
                    int needleMode = -1;
                    toolData.TryGetValue<int>("NeedleMode", out needleMode);
                    foreach (var param in toolData.Parameters)
                    {
                        var toolParameterViewModel = new ToolParameterViewModelFactory().Create(
                            this.description,
                            param,
                            param.ParameterDescription,
                            ToolParameterGroupEnumeration.General,
                            ControlConfiguration.DataService);

                        if (toolParameterViewModel == null) continue;
                        // A parameter appears on the general view only if it is visible and
                        // editable; read-only parameters stay in the list but are marked read-only
                        // on general.
                        toolParameterViewModel.IsVisibleOnGeneral = toolParameterViewModel.IsVisible && !toolParameterViewModel.IsReadOnly;
                        toolParameterViewModel.IsReadOnlyOnGeneral = toolParameterViewModel.IsReadOnly;
                        // Hidden and skipped parameters never enter _toolParameters, so the
                        // Details view cannot show them either.
                        if (!toolParameterNamesNotToShow.Contains(param.ParameterDescription.Name) && toolParameterViewModel.IsVisible)
                        {
                            _toolParameters.Add(toolParameterViewModel);
                        }
                    }

                    // Writes the backing fields directly, so no change notification is raised for
                    // HideSamplesLeft or ShowParameterList here.
                    _hideSampleLeft = true;
                    _showParameterList = true;
                }
            }

            if (IsSmart)
            {
                HandlingParameterVisibility(_toolParameters);
            }

            IsTemperatureTool = ControlConfiguration.HasTemperatureControl;

            // The list is cleared before the gripper check so that gripper tools end up with no
            // needle guide options.
            needleGuideTypes.Clear();
            try
            {
                if (IsGripperTool)
                {
                    // Returning inside the try also skips the property notifications and the
                    // save-state event at the end of this method.
                    return;
                }
                int currentNGT;
                // The stored needle guide value is compared with each option value to find the
                // current option.
                toolData.TryGetValue("NeedleGuideType", out currentNGT);
                IParameterDescription pardesc = description.GetParameterDescription("NeedleGuideType"); 
                foreach (string name in pardesc.EnumValues.EnumNames)
                {
                    // Each enumeration name becomes one option carrying its numeric value, and the
                    // option equal to the stored value becomes the selection.
                    NeedleGuideTypeOption option = new NeedleGuideTypeOption(name, (int)pardesc.EnumValues.GetValueByOptionName(name));
                    needleGuideTypes.Add(option);
                    if (option.OptionValue == currentNGT)
                    {
                        Tool.NeedleGuidType = option;
                        SelectedNeedleGuideType = option;
                    }
                }
            }
            catch (Exception e)
            {
                logger.Debug("Error getting NeedleGuideType", e.Message);
            }

            // Both parameter views are computed on demand, so bindings are told to re-read them
            // now that _toolParameters is complete.
            OnPropertyChanged(() => DetailsParameters);
            OnPropertyChanged(() => GeneralParameters);

            if (IsReadOnly)
            {
                // A null argument tells listeners the dialog cannot be saved, following the same
                // convention as OnRequestParameterValidation.
                OnUpdateSaveableEventHandler(null);
            }

            OnPropertyChanged(() => ToolMode);
        }

        /// <summary>
        /// This function is needed to be able to save the tool state and its values into the syringe tool history table
        /// </summary>
        void UpdateConfigurationWithCurrentSmartParameters()
        {
            // The null-conditional access makes a missing user-description parameter store null
            // instead of throwing.
            ControlConfiguration.UserDescription1 = (string)_toolParameters.FirstOrDefault(x =>
                x.ParameterDescription.Name.Equals("UserDescription1"))?.GetValue();
            ControlConfiguration.UserDescription2 = (string)_toolParameters.FirstOrDefault(x =>
                x.ParameterDescription.Name.Equals("UserDescription2"))?.GetValue();

            var expiryDurationParameter = _toolParameters.FirstOrDefault(x =>
                x.ParameterDescription.Name.Equals("ExpiryDuration"));
            // The value is unboxed straight to int, so the parameter must hold a boxed int.
            if (expiryDurationParameter != null)
                ControlConfiguration.ExpiryDuration = (int) expiryDurationParameter.GetValue();

            var maximumstrokesParameter = _toolParameters.FirstOrDefault(x =>
                x.ParameterDescription.Name.Equals("MaximumStrokesCount"));
            if (maximumstrokesParameter != null)
                ControlConfiguration.MaximumStrokesCount = (int) maximumstrokesParameter.GetValue();

            // Both status parameters write the same Status field; when both are present,
            // SpmeStatus wins because it is written last.
            var smartSyringeToolStatus = _toolParameters.FirstOrDefault(x => x.ParameterDescription.Name.Equals("SyringeStatus"));
            if (smartSyringeToolStatus != null)
                ControlConfiguration.Status = (int) smartSyringeToolStatus.GetValue();

            var smarSpmeToolStatus = _toolParameters.FirstOrDefault(x => x.ParameterDescription.Name.Equals("SpmeStatus"));
            if (smarSpmeToolStatus != null)
                ControlConfiguration.Status = (int) smarSpmeToolStatus.GetValue();

        }


        /// <summary>
        /// Method sets the parameter for which shall be used in the progress bars and the labels
        /// </summary>
        /// <param name="smartParameters">List of given SmartParameters</param>
        void HandleProgressBarParameters(List<IToolParameter> smartParameters)
        {
            // ValueUnit of the Quantity is used directly as the bar percentage; a missing
            // parameter sets HasRemainingDays to false and leaves the old percentage as it was.
            var remainingDaysParameter = smartParameters.FirstOrDefault(x => x.ParameterDescription.Name.Equals("PercentRemainingDays"));
            if (remainingDaysParameter != null)
            {
                double valueUnit = ((Quantity) remainingDaysParameter.GetValue()).ValueUnit;
                RemainingDaysProgressBarValueInPercent = valueUnit;
                HasRemainingDays = true;
            }
            else
            {
                HasRemainingDays = false;
            }

            var remainingSamplesParameter = smartParameters.FirstOrDefault(x => x.ParameterDescription.Name.Equals("PercentRemainingSamples"));
            if (remainingSamplesParameter != null)
            {
                double valueUnit = ((Quantity)remainingSamplesParameter.GetValue()).ValueUnit;
                RemainingSamplesProgressBarValueInPercent = valueUnit;
                HasRemainingSamples = true;
            }
            else
            {
                HasRemainingSamples = false;
            }

            var expiryDurationParameter = smartParameters.FirstOrDefault(x => x.ParameterDescription.Name.Equals("ExpiryDuration"));
            if (expiryDurationParameter != null)
            {
                // An expiry duration of zero means no expiry is configured, so the alternative
                // content is shown in place of a day count. For example, ExpiryDuration 0 sets
                // ShowNoRemainingDaysContent to true, and 30 sets it to false.
                if ((int)expiryDurationParameter.GetValue() == 0)
                {
                    ShowNoRemainingDaysContent = true;
                }
                else
                {
                    ShowNoRemainingDaysContent = false;
                }
            }

            var maxStrokesParameter = smartParameters.FirstOrDefault(x => x.ParameterDescription.Name.Equals("MaximumStrokesCount"));
            if (maxStrokesParameter != null)
            {
                // A maximum strokes count of zero likewise means no sample limit is configured.
                if ((int)maxStrokesParameter.GetValue() == 0)
                {
                    ShowNoRemainingSamplesContent = true;
                }
                else
                {
                    ShowNoRemainingSamplesContent = false;
                }
            }

            var remainingSamplesParameterString = smartParameters.FirstOrDefault(x => x.ParameterDescription.Name.Equals("RemainingSamples"));
            if (remainingSamplesParameterString != null)
            {
                // The getter wraps the stored text, so a value of 42 is displayed as "(42)".
                RemainingSamplesString = ((int)remainingSamplesParameterString.GetValue()).ToString();
            }

            var remainingDaysParameterString = smartParameters.FirstOrDefault(x => x.ParameterDescription.Name.Equals("DaysTillExpiry"));
            if (remainingDaysParameterString != null)
            {
                RemainingDaysString = ((int)remainingDaysParameterString.GetValue()).ToString();
            }

            // IsToolInHead is an auto property without notification, so it is announced here to
            // refresh bindings that depend on it.
            OnPropertyChanged("IsToolInHead");
            OnPropertyChanged("ShowNoRemainingSamplesContent");
            OnPropertyChanged("ShowNoRemainingDaysContent");
            OnPropertyChanged("HasRemainingSamples");
            OnPropertyChanged("HasRemainingDays");
        }
        
        /// <summary>
        /// This method set the reamining days in percent which can either be show with a progressbar 
        /// or can be used for calculating the text which shows up when not knowing when the smart syringe
        /// will be out of service
        /// </summary>
        public double RemainingDaysProgressBarValueInPercent
        {
            get
            {
                // Set from the PercentRemainingDays quantity during load; it also feeds the text
                // shown when no expiry is known.
                return _remainingDaysProgressBarValueInPercent;
            }
            set
            {
                _remainingDaysProgressBarValueInPercent = value;
                OnPropertyChanged("RemainingDaysProgressBarValueInPercent"); 
            }
        }

        /// <summary>
        /// This method set the reamining samples in percent which can either be show with a progressbar 
        /// or can be used for calculating the text which shows up when not knowing how many more samples
        /// can be empty out of the smart syringe
        /// </summary>
        public double RemainingSamplesProgressBarValueInPercent
        {
            get
            {
                // Set from the PercentRemainingSamples quantity during load.
                return _remainingSamplesProgressBarValueInPercent;
            }
            set
            {
                _remainingSamplesProgressBarValueInPercent = value;
                OnPropertyChanged("RemainingSamplesProgressBarValueInPercent");
            }
        }

        /// <summary>
        /// This returns true when the remaining samples in percent are known
        /// </summary>
        public bool HasRemainingSamples
        {
            get
            {
                return _hasRemainingSamples;
            }
            set
            {
                _hasRemainingSamples = value;
                OnPropertyChanged("HasRemainingSamples");
            }
        }

        /// <summary>
        /// This returns true when the remaining days in percent are known
        /// </summary>
        public bool HasRemainingDays
        {
            get
            {
                return _hasRemainingDays;
            }
            set
            {
                _hasRemainingDays = value;
                OnPropertyChanged("HasRemainingDays");
            }
        }

        /// <summary>
        /// This returns the string with the remaining samples
        /// </summary>
        public string RemainingSamplesString
        {
            get
            {
                // Always adds parentheses, so a value that was never set displays as "()".
                return string.Format("({0})", _remainingSamplesString);
            }
            set
            {
                _remainingSamplesString = value;

                OnPropertyChanged("RemainingSamplesString");
                // Also re-announces IsToolInHead, because that property has no notification of its
                // own.
                OnPropertyChanged("IsToolInHead");
            }
        }

        /// <summary>
        /// This returns the remaining days
        /// </summary>
        public string RemainingDaysString
        {
            get
            {
                // Formats the same way as RemainingSamplesString; for example, "12" is shown as
                // "(12)".
                return string.Format("({0})", _remainingDaysString);
            }
            set
            {
                _remainingDaysString = value;

                OnPropertyChanged("RemainingDaysString");
                OnPropertyChanged("IsToolInHead");
            }
        }

        /// <summary>
        /// This returns true when no maximum strokes count is set for the tool
        /// </summary>
        public bool ShowNoRemainingSamplesContent
        {
            get
            {
                return _showNoRemainingSamplesContent;
            }
            set
            {
                _showNoRemainingSamplesContent = value;
                OnPropertyChanged("ShowNoRemainingSamplesContent");
            }
        }

        /// <summary>
        /// This returns true when no expiry duration is set for the tool
        /// </summary>
        public bool ShowNoRemainingDaysContent
        {
            get
            {
                return _showNoRemainingDaysContent;
            }
            set
            {
                _showNoRemainingDaysContent = value;
                OnPropertyChanged("ShowNoRemainingDaysContent");
            }
        }

        /// <summary>
        /// Starts from saveable and scans only the parameters that are editable on the general
        /// view; the first non-empty Error makes the dialog unsaveable and stops the scan. An empty
        /// list stays saveable. Listeners receive EventArgs.Empty when saving is allowed and null
        /// when it is not.
        /// </summary>
        void OnRequestParameterValidation(object sender, EventArgs e)
        {

            this.CanSave = true;
            if (_toolParameters.Any())
            {
                foreach (var toolParameterViewModel in _toolParameters.Where(x => !x.IsReadOnlyOnGeneral))
                {

                    if (!String.IsNullOrEmpty(toolParameterViewModel.Error))
                    {
                        this.CanSave = false;
                        break;
                    }
                }
            }
            
            this.OnUpdateSaveableEventHandler(this.CanSave ? EventArgs.Empty : null);
        }

        /// <summary>
        /// Listeners read a null argument as "cannot save" and a non-null argument as "can save".
        /// </summary>
        public event EventHandler UpdateCanSaveEventHandler;

        protected virtual void OnUpdateSaveableEventHandler(EventArgs e)
        {
            var handler = UpdateCanSaveEventHandler;
            handler?.Invoke(this, e);
        }

        /// <summary>
        /// Raised from the catch block of the smart save path when writing a parameter back fails.
        /// </summary>
        public event EventHandler SaveErrorEventHandler;
        protected virtual void OnSavingEventHandler(EventArgs e)
        {
            var handler = SaveErrorEventHandler;
            handler?.Invoke(this, e);
        }

        /// <summary>
        /// Written by load on the older path and by parameter validation on the smart path.
        /// </summary>
        public bool CanSave { get; private set; }
        public Action<bool> OnFinishInput { get; set; }
        public bool IsClosing { get; set; }

        /// <summary>
        /// IsClosing makes sure OnFinishInput fires only once; true signals that the input was
        /// confirmed.
        /// </summary>
        private void CloseToolUpdate(DelegateCommand arg1, object arg2)
        {
            if (IsClosing)
            {
                return;
            }

            IsClosing = true;

            OnFinishInput?.Invoke(true);
        }

        /// <summary>
        /// Detaches the validation handler from the editable general parameters; removing a handler
        /// that was never attached has no effect in C#.
        /// </summary>
        public void Unsubscribe()
        {
            foreach (var toolParameterViewModel in GeneralParameters.Where(x => !x.IsReadOnlyOnGeneral))
            {
                toolParameterViewModel.RequestParameterValidation -= OnRequestParameterValidation;
            }
        }

        /// <summary>
        /// Shares the IsClosing guard with CloseToolUpdate, so only the first of the two reports a
        /// result; false signals a cancel.
        /// </summary>
        private void CancelToolUpdate(DelegateCommand arg1, object arg2)
        {
            if (IsClosing)
            {
                return;
            }

            IsClosing = true;

            OnFinishInput?.Invoke(false);
        }

        public NeedleGuideTypeOption SelectedNeedleGuideType
        {
            get => selectedNeedleGuideType;
            set
            {
                selectedNeedleGuideType = value;
                OnPropertyChanged(() => SelectedNeedleGuideType);
            }
        }

        /// <summary>
        /// The mount, generic and smart flags are always written back. The smart branch then copies
        /// editable values by name, and the older branch copies the selected object addresses.
        /// </summary>
        protected override internal void SaveModelIntoControlConfiguration()
        {
            ControlConfiguration.IsToolInHead = IsToolInHead;
            ControlConfiguration.IsGenericTool = IsGenericTool;
            ControlConfiguration.HasSmartSyringe = IsSmart;
            if (IsSmart)
            {
                // Each name is cast to one concrete parameter view model type. If a cast or an
                // unboxing fails, the catch raises SaveErrorEventHandler and logs the error, and
                // values assigned before the failure remain in the configuration.
                try
                {
                    foreach (
                        var toolParameter in _toolParameters.Where(
                            x => x != null && !x.IsReadOnlyOnGeneral))
                    {
                        if (toolParameter.ParameterDescription.Name.Equals("UserDescription1"))
                            ControlConfiguration.UserDescription1 = (string)((StringSyringeParameterViewModel)toolParameter).GetValue();
                        else if (toolParameter.ParameterDescription.Name.Equals("UserDescription2"))
                            ControlConfiguration.UserDescription2 = (string)((StringSyringeParameterViewModel) toolParameter).GetValue();
                        else if (toolParameter.ParameterDescription.Name.Equals("ExpiryDuration"))
                            ControlConfiguration.ExpiryDuration = (int)((IntegerSyringeParameterViewModel) toolParameter).GetValue();
                        else if (toolParameter.ParameterDescription.Name.Equals("MaximumStrokesCount"))
                            ControlConfiguration.MaximumStrokesCount = (int) ((IntegerSyringeParameterViewModel) toolParameter).GetValue();
                        else if (toolParameter.ParameterDescription.Name.Equals("SyringeStatus") || toolParameter.ParameterDescription.Name.Equals("SpmeStatus"))
                            ControlConfiguration.Status = (int) ((EnumerationSyringeParameterViewModel) toolParameter).GetValue();
                    }

                    if (SelectedNeedleGuideType != null)
                    {
                        ControlConfiguration.SelectedNeedleGuidType = SelectedNeedleGuideType.OptionValue;
                    }

                    // Checks the property but reads the backing field; both refer to the same
                    // value.
                    if (SelectedAdapterType != null)
                    {
                        ControlConfiguration.SelectedAdapterType = selectedAdapterType.MachineObject.GetReference().Address;
                    }
                }
                catch (Exception e)
                {
                    OnSavingEventHandler(new EventArgs());
                    logger.Debug(e);
                }
            }
            else
            {
                // On the older path saving is only allowed when load left the tool editable, that
                // is, when it is mounted in the head.
                if (IsReadOnly)
                {
                    throw new InvalidOperationException("Cannot Save Readonly Configuration! The Tool must be mounted on a Head!");
                }

                // Cleared first so that a missing selection writes null rather than leaving a
                // value from an earlier save.
                ControlConfiguration.NewSyringe = null;
                ControlConfiguration.NewNeedle = null;

                if (selectedSyringe != null)
                {
                    ControlConfiguration.NewSyringe = selectedSyringe.MachineObject.GetReference().Address;
                }
                if (selectedNeedle != null)
                {
                    ControlConfiguration.NewNeedle = selectedNeedle.MachineObject.GetReference().Address;
                }

                if (SelectedNeedleGuideType != null)
                {
                    ControlConfiguration.SelectedNeedleGuidType = SelectedNeedleGuideType.OptionValue;
                }

                if (SelectedAdapterType != null)
                {
                    ControlConfiguration.SelectedAdapterType = selectedAdapterType.MachineObject.GetReference().Address;
                }

                // Gasbench needle types are stored as the address of the referenced machine
                // object, or null when no reference is set; the needle mode is unboxed to int.
                if (IsGasbenchTool)
                {
                    foreach (
                        var toolParameter in _toolParameters.Where(
                            x => x != null && !x.IsReadOnlyOnGeneral))
                    {
                        if (toolParameter.ParameterDescription.Name.Equals("LeftNeedleType"))
                        {
                            var leftNeedleType = ((MachineObjectParameterViewModel)toolParameter).GetValue();

                            ControlConfiguration.SelectedGasbenchLeftNeedleType = ((MachineObjectReference)leftNeedleType)?.Address;
                        }
                        if (toolParameter.ParameterDescription.Name.Equals("RightNeedleType"))
                        {
                            var rightNeedleType = ((MachineObjectParameterViewModel)toolParameter).GetValue();
                            ControlConfiguration.SelectedGasbenchRightNeedleType = ((MachineObjectReference)rightNeedleType)?.Address;
                        }
                        if (toolParameter.ParameterDescription.Name.Equals("NeedleMode"))
                        {
                            var tmpNeedleMode = ((EnumerationSyringeParameterViewModel)toolParameter).GetValue();
                            ControlConfiguration.SelectedGasbenchNeedleMode = (int)tmpNeedleMode;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Writes the editable-general field directly, so no notification is raised for it;
        /// IsShowingDetails is derived from both flags.
        /// </summary>
        private void ShowDetails(object obj)
        {
            IsShowingGeneral = false;
            isShowingEditableGeneral = false;
        }

        /// <summary>
        /// The editable general view is allowed only while the tool is mounted in the head.
        /// </summary>
        private void ShowGeneral(object obj)
        {
            IsShowingGeneral = true;
            if (IsToolInHead)
            {
                isShowingEditableGeneral = true;
            }
            else
            {
                isShowingEditableGeneral = false;
            }
        }

        public Tool Tool
        {
            get => toolobj;
            set
            {
                toolobj = value;
                OnPropertyChanged(() => Tool);
            }
        }

        /// <summary>
        /// Always the inverse of IsReadOnly; any value assigned to it is discarded.
        /// </summary>
        public bool IsToolEnabled
        {
            get => !this.IsReadOnly;
            set
            {

            }
        }

        /// <summary>
        /// Set only during load and raises no change notification.
        /// </summary>
        public bool IsReadOnly { get; private set; }

        public bool IsEnabled => !this.IsReadOnly;

        public bool IsTemperatureTool
        {
            get;
            private set;
        }

        public bool IsToolInHead
        {
            get;
            private set;
        }

        public bool IsShowingGeneral
        {
            get => isShowingGeneral;
            set
            {
                isShowingGeneral = value;
                OnPropertyChanged("IsShowingGeneral");
            }
        }

        public bool IsSmart
        {
            get => isSmart;
            set
            {
                isSmart = value;
                OnPropertyChanged("IsSmart");
            }
        }


        public bool ShowParameterList
        {
            get => _showParameterList;
            set
            {
                _showParameterList = value;
                OnPropertyChanged("ShowParameterList");
            }
        }

        /// <summary>
        /// Reading this label also re-announces both parameter views. The label text depends on the
        /// smart description name and falls back to a neutral text for other tools.
        /// </summary>
        public string AllLabel
        {
            get
            {
                OnPropertyChanged("GeneralParameters");
                OnPropertyChanged("DetailsParameters");

                if (description.Equals("SmartSyringeDescription"))
                {
                    return "All Syringe Parameters";
                } 
                if (description.Equals("SmartSpmeDescription")) { 

                    return "All SPME Parameters";
                }
                return "All Parameters";
            }
        }

        public string GeneralLabel
        {
            get
            {
                // Uses the same description names as AllLabel to pick a general label for syringe,
                // SPME or any other tool.
                if (description.Equals("SmartSyringeDescription"))
                {
                    return "General Syringe Parameters";
                }
                if (description.Equals("SmartSpmeDescription"))
                {
                    return "General SPME Parameters";
                }
                return "General Parameters";
            }
        }

        public bool IsShowingEditableGeneral
        {
            get => isShowingEditableGeneral;
            set
            {
                isShowingEditableGeneral = value;
                OnPropertyChanged("IsShowingEditableGeneral");
            }
        }

        /// <summary>
        /// False only when both the general view and the editable general view are active. For
        /// example, general shown with the tool in the head gives false, and general shown for an
        /// unmounted tool gives true.
        /// </summary>
        public bool IsShowingDetails
        {
            get
            {
                if(IsShowingEditableGeneral && IsShowingGeneral)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Used where gripper tools need the opposite of IsGripperTool.
        /// </summary>
        public bool IsNotAGripperTool
        {
            get
            {
                return !IsGripperTool;
            }
        }



        public RelayCommand ShowGeneralCommand
        {
            get;
            private set;
        }

        public RelayCommand ShowDetailsCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Re-evaluated on every enumeration. Temperature parameters are shown only for tools with
        /// temperature control, and entries are ordered by DetailsIndex, then by DisplayName.
        /// </summary>
        public IEnumerable<IToolParameter> DetailsParameters
        {
            get
            {
                if (IsTemperatureTool)
                {
                    return _toolParameters.Where(p => 
                            (p.Group == ToolParameterGroupEnumeration.Details || 
                            p.Group == ToolParameterGroupEnumeration.All) 
                            && p.IsVisible)
                        .OrderBy(x => x.DetailsIndex).ThenBy(x => x.DisplayName);
                }
                else
                {
                    return _toolParameters.Where(p => 
                            (p.Group == ToolParameterGroupEnumeration.Details || 
                            p.Group == ToolParameterGroupEnumeration.All) && 
                            !p.IsTemperatureParameter && p.IsVisible)
                        .OrderBy(x => x.DetailsIndex).ThenBy(x => x.DisplayName);
                }
            }
        }

        /// <summary>
        /// Includes only non-null entries in group General or All that are flagged visible on
        /// general, ordered by GeneralIndex, then by DisplayName.
        /// </summary>
        public IEnumerable<IToolParameter> GeneralParameters =>
            _toolParameters.Where(
                    p =>
                        p != null &&
                        (p.Group == ToolParameterGroupEnumeration.General ||
                         p.Group == ToolParameterGroupEnumeration.All) && p.IsVisibleOnGeneral)
                .OrderBy(x => x.GeneralIndex).ThenBy(x => x.DisplayName);



        public IEnumerable<NeedleGuideTypeOption> NeedleGuideTypeOptions => needleGuideTypes;

        public ICommand OkCommand => okCommand;

        public ICommand CancelCommand => cancelCommand;

        public bool IsErrorTextNotVisible
        {
            get => isErrorTextNotVisible;
            set
            {
                isErrorTextNotVisible = value;
                OnPropertyChanged("IsErrorTextNotVisible");
            }
        }

        /// <summary>
        /// Hiding user descriptions affects only later loads, because the name list is read only
        /// during LoadModelFromControlConfiguration.
        /// </summary>
        public bool ShowUserDescriptions
        {
            get => _showUserDescriptions;
            set
            {
                _showUserDescriptions = value;
                OnPropertyChanged("ShowUserDescriptions");
                if (!_showUserDescriptions)
                {
                    _smartParameterNamesNotToShow.Add("UserDescription1");
                    _smartParameterNamesNotToShow.Add("UserDescription2");
                }
            }
        }

        private bool _hideSampleLeft;
        /// <summary>
        /// Load sets the backing field directly for gasbench tools; setting it through this
        /// property raises the notification.
        /// </summary>
        public bool HideSamplesLeft
        {
            get => _hideSampleLeft;
            set
            {
                _hideSampleLeft = value;
                OnPropertyChanged(nameof(HideSamplesLeft));
            }
        }

        public string ErrorText
        {
            get
            {
                return "Only editable if tool is mounted";
            }
        }



        #region Tool Specialization

        public bool IsSyringeTool
        {
            get; private set;
        }

        public bool IsDilutorTool
        {
            get; private set;
        }

        public bool IsGenericTool
        {
            get; private set;
        }


        public bool IsFiber
        {
            get; private set;
        }

        public bool IsPipetteTool
        {
            get; private set;
        }

        public bool IsGasbenchTool
        {
            get; private set;
        }

        public bool IsGripperTool
        {
            get; private set;
        }

        public Syringe SelectedSyringe
        {
            get => selectedSyringe;
            set
            {
                selectedSyringe = value;
                OnPropertyChanged(() => SelectedSyringe);
            }
        }

        public GripperTool SelectedAdapterType
        {
            get => selectedAdapterType;
            set
            {
                selectedAdapterType = value;
                OnPropertyChanged(() => SelectedAdapterType);
            }
        }

        public IEnumerable<GripperTool> AdapterTypes => adapterTypes;


        public Needle SelectedNeedle
        {
            get => selectedNeedle;
            set
            {
                selectedNeedle = value;
                OnPropertyChanged(() => SelectedNeedle);
            }
        }

        /// <summary>
        /// The header priority is dilutor, syringe, gripper, gasbench, then empty; note that load
        /// checks syringe before dilutor.
        /// </summary>
        public string SelectionGroupBoxHeader
        {
            get
            {
                if (IsDilutorTool)
                {
                    return ControlsResources.ToolConfiguration_NeedleGroupHeader;
                }
                else if (IsSyringeTool)
                {
                    return ControlsResources.ToolConfiguration_SyringeGroupHeader;
                }
                else if (IsGripperTool)
                {
                    return ControlsResources.ToolConfiguration_AdapterTypeGroupHeader;
                }
                else if (IsGasbenchTool)
                {
                    return ControlsResources.ToolConfiguration_GasbenchNeedleGroupHeader;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Holds syringes, needles or generic tool types depending on the tool kind; all of them
        /// are added as SyringeType.
        /// </summary>
        private ObservableCollection<SyringeType> syringes;

        public IEnumerable<SyringeType> Syringes => syringes;

        private ToolMode _toolMode;

        /// <summary>
        /// Load writes the backing field on each path and raises a single ToolMode notification at
        /// its end.
        /// </summary>
        public ToolMode ToolMode
        {
            get => _toolMode;
            set
            {
                _toolMode = value;
                OnPropertyChanged(() => ToolMode);
            }
        }
        #endregion
    }
}
