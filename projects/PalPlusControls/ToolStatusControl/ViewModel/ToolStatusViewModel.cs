/*
 * Turns a tool's machine object data and any smart object attached to it into one list of
 * parameter view models. The list is split into a general page and a details page, and the class
 * also drives the remaining-days and remaining-samples progress bars and the header text. Data
 * comes in three ways: LoadModelFromControlConfiguration reads the control configuration,
 * UpdateTool and Update take collector data, and UpdateParameterForTool pushes name-to-value
 * dictionaries into entries that already exist. Every path fills or edits the shared
 * smartSyringeParameters list. They then run the visibility and progress bar passes and raise
 * change notifications for the two filtered views. Smart parameters are always built before tool
 * parameters, so tool parameters with matching names can reuse the smart entries instead of adding
 * duplicates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Controls.Base;
using Telbezo.Palplus.Integration.Controls.Base.Interface;
using Telbezo.Palplus.Integration.Controls.Base.Parameter;
using Telbezo.Palplus.Integration.Controls.Base.ViewModel;
using Telbezo.Palplus.Integration.Controls.Interaction;
using Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel;
using Telbezo.Palplus.Integration.Controls.ToolStatusControl.ViewModel;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.Collectors;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.ToolStatusControl.ViewModel
{
    /// <summary>
    /// The view model behind one tool status view. It builds the parameter list, tracks which page
    /// is shown (overview, general or details), and filters incoming updates by tool id and tool
    /// control id.
    /// </summary>
    public class ToolStatusViewModel : ToolViewModelBase
    {
        /// <summary>
        /// Raised by the three Show* commands with the new IsShowingOverview state, so other tool
        /// views can follow the page switch.
        /// </summary>
        public event EventHandler<StatusControlEventArgs> IsShowingGeneralEventHandler;

        /// <summary>
        /// Created only by the constructors when onlyOneToolIsShown is true. Update forwards
        /// packages to it, so Update needs an instance built that way.
        /// </summary>
        private readonly ToolStatusControlCollectorProcessor toolStatusControlCollectorProcessor;

        readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Holds every parameter view model for the current tool, smart and tool alike, in creation
        /// order. Each load clears it first, and DetailsSmartSyringeParameters and
        /// GeneralSmartSyringeParameters are live filters over it.
        /// </summary>
        private readonly List<IToolParameter> smartSyringeParameters = new List<IToolParameter>();

        /// <summary>
        /// Starts true so a multi-tool view opens on the overview page. The single-tool
        /// constructors turn it off and open the general page instead.
        /// </summary>
        private bool _isShowingOverview = true;
        private bool isShowingGeneral;
        /// <summary>
        /// Object id of the tool most recently loaded. UpdateParameterForTool applies a value
        /// dictionary only when the incoming tool id equals this one; it stays Guid.Empty until a
        /// load runs.
        /// </summary>
        private Guid toolGuid;
        /// <summary>
        /// Object id of the tool's parent. In single-tool mode, UpdateParameterForTool and
        /// UpdateTool ignore data whose parent id differs from it.
        /// </summary>
        private Guid _toolControlGuid;
        private Tool toolObject;
        private bool isOnePage;
        private bool isToolInHead;
        private bool _isShowingOneToolAndHeadSpecific;
        private bool isHiddenInOverview;
        private bool isGeneric;
        /// <summary>
        /// True while the current tool carries a smart object. Together with isGeneric being false,
        /// it makes both loads skip tool parameters that appear in either hide list.
        /// </summary>
        private bool isSmart;
        private string toolName;
        private string header;
        private bool isTemperatureTool;

        private string locationName = string.Empty;
        /// <summary>
        /// Localized head label chosen by SetHeader for left or right heads. UpdateHeader reuses it
        /// when the tool disappears, so it keeps its last value across tools.
        /// </summary>
        private string locationString = string.Empty;

        /// <summary>
        /// Starts at ShowAllTools; only SetToolStatusTypeMode replaces it.
        /// </summary>
        private ToolStatusType _toolStatusType = ToolStatusType.ShowAllTools;

        IEnumerable<MachineObjectReference> enumList;
        private double _remainingSamplesProgressBarValueInPercent;
        private double _remainingDaysProgressBarValueInPercent;
        private bool _hasRemainingSamples;
        private bool _hasRemainingDays;
        private bool _isToolStatusCollapsed;
        private string _remainingSamplesString;
        private string _remainingDaysString;
        /// <summary>
        /// Both "no remaining" flags start true, so those messages show until
        /// HandleProgressBarParameters finds a nonzero maximum.
        /// </summary>
        private bool _showNoRemainingSamplesContent = true;
        private bool _showNoRemainingDaysContent = true;
        private bool _hideSampleLeft;

        private bool _showUserDescriptions = true;
        /// <summary>
        /// Tool parameter names skipped when the tool is smart and not generic.
        /// </summary>
        private readonly List<string> _toolParameterNamesNotToShow = new List<string>() { "SyringeType", "RemainingDays", "RemainingSamples"};
        /// <summary>
        /// Filled by ShowUserDescriptions and read while building both smart and tool parameters,
        /// so a change takes effect only on the next load.
        /// </summary>
        private List<string> _smartParameterNamesNotToShow = new List<string>();
        /// <summary>
        /// Names for which a null update value is shown as the text "None". This applies only to
        /// the string, integer, boolean and machine-object view models in UpdateParameterForTool.
        /// </summary>
        private readonly List<string> _toolParameterNamesHandlingNullValueToNone = new List<string>() { "SyringeType", "GenericToolType", "GenericToolType", "Dilutor", "NeedleType", "LeftNeedleType", "RightNeedleType" };

        /// <summary>
        /// With the default false, the model is in multi-tool overview mode and has no collector
        /// processor.
        /// </summary>
        public ToolStatusViewModel(bool onlyOneToolIsShown = false)
        {
            ShowGeneralCommand = new RelayCommand(ShowGeneral);
            ShowDetailsCommand = new RelayCommand(ShowDetails);
            ShowBackCommand = new RelayCommand(ShowBack);

            IsOnePage = true;
            IsToolInHead = false;

            ToolName = string.Empty;

            // Single-tool mode: a processor is created and the view opens on the general page
            // rather than the overview.
            if (onlyOneToolIsShown)
            {
                toolStatusControlCollectorProcessor = new ToolStatusControlCollectorProcessor(this);
                IsShowingOneToolAndHeadSpecific = true;
                IsShowingGeneral = true;
                IsShowingOverview = false;
            }
        }

        /// <summary>
        /// Same set-up as the other constructor, plus an initial tool control id.
        /// LoadModelFromControlConfiguration later replaces that id with the tool's parent id.
        /// </summary>
        public ToolStatusViewModel(Guid toolControlGuid, bool onlyOneToolIsShown = false)
        {
            ShowGeneralCommand = new RelayCommand(ShowGeneral);
            ShowDetailsCommand = new RelayCommand(ShowDetails);
            ShowBackCommand = new RelayCommand(ShowBack);

            IsOnePage = true;
            IsToolInHead = false;

            ToolName = string.Empty;

            if (onlyOneToolIsShown)
            {
                toolStatusControlCollectorProcessor = new ToolStatusControlCollectorProcessor(this);
                IsShowingOneToolAndHeadSpecific = true;
                IsShowingGeneral = true;
                IsShowingOverview = false;
            }

            _toolControlGuid = toolControlGuid;
        }

        /// <summary>
        /// Builds the list from ControlConfiguration. Smart object parameters are created first in
        /// the Details group. Each tool parameter then either promotes the smart entry with the
        /// same name onto the general page or is added as a new General entry.
        /// </summary>
        protected internal override void LoadModelFromControlConfiguration()
        {
            // Cleared first so a reload never appends a second copy of each parameter.
            smartSyringeParameters.Clear();

            IMachineObjectData toolObject = ControlConfiguration.ToolData;
            // No tool configured: reset to an empty one-page state and stop before any header or
            // list work.
            if (toolObject == null)
            {
                smartSyringeParameters.Clear();
                ToolName = string.Empty;

                IsOnePage = true;
                IsToolInHead = false;
                return;
            }

            var smartObject = ControlConfiguration.SmartObjectMachineObjectData;

            // Reads the tool's Parent, so a configured tool must have a parent object here.
            toolGuid = toolObject.ObjectId;
            _toolControlGuid = toolObject.Parent.ObjectId;

            IsToolInHead = ControlConfiguration.IsToolInHead;
            IsGeneric = ControlConfiguration.IsGenericTool;
            IsTemperatureTool = ControlConfiguration.HasTemperatureControl;


            // Tool must be set before SetHeader, which reads Tool.MachineObject.Name.
            Tool = new Tool(toolObject);

            string description = string.Empty;

            //if a smart object is in the syringe pump
            if (smartObject != null)
            {
                // A smart object switches the view to two pages. Its DescriptionName is passed to
                // every parameter the factory creates, including the tool parameters added later.
                description = smartObject.DescriptionName;
                IsOnePage = false;
                isSmart = true;

                foreach (IParameter parameter in smartObject.Parameters)
                {
                    // Smart parameters named in the hide list (for example the user descriptions
                    // once ShowUserDescriptions is false) are never created.
                    if (!_smartParameterNamesNotToShow.Contains(parameter.ParameterDescription.Name))
                    {
                        IToolParameter toolParameter = new ToolParameterViewModelFactory().Create(description, parameter, parameter.ParameterDescription, ToolParameterGroupEnumeration.Details, ((Telbezo.Palplus.Integration.Driver.Controls.ControlConfiguration)ControlConfiguration).DataService);
                        smartSyringeParameters.Add(toolParameter);
                    }
                }
                // The date and progress bar passes run here over the smart entries only, before
                // any tool parameter is merged in.
                HandleDateParameters(smartSyringeParameters);

                HandleProgressBarParameters(smartSyringeParameters);
            }
            else
            {
                // Without a smart object both bars are hidden and both "no remaining" messages are
                // shown.
                isSmart = false;
                IsOnePage = true;
                HasRemainingDays = false;
                HasRemainingSamples = false;
                ShowNoRemainingDaysContent = true;
                ShowNoRemainingSamplesContent = true;
            }

            // Builds the header from the configured locations; see SetHeader for the formats.
            SetHeader(ControlConfiguration.ParentLocationName, ControlConfiguration.LocationName);

            foreach (IParameter parameter in toolObject.Parameters)
            {
                // For a smart, non-generic tool, names in either hide list are skipped entirely.
                if (isSmart && !isGeneric &&
                    (_toolParameterNamesNotToShow.Contains(parameter.ParameterDescription.Name) ||
                     _smartParameterNamesNotToShow.Contains(parameter.ParameterDescription.Name)))
                {
                    continue;
                }

                IToolParameter toolParameter = null;
                // Either product number parameter of the tool maps onto the first smart entry
                // whose name contains "ProductNumber". That entry moves to the All group at the
                // tool's sort position, and no new entry is added. If no such smart entry exists,
                // the normal name match below runs.
                if (parameter.Name.Equals("SmartSpmeProductNumber") ||
                    parameter.Name.Equals("SmartSyringeProductNumber"))
                {
                    toolParameter =
                        smartSyringeParameters.FirstOrDefault(x => x.ParameterDescription.Name.Contains("ProductNumber"));

                    if (toolParameter != null)
                    {
                        toolParameter.GeneralIndex = parameter.ParameterDescription.Sort;
                        toolParameter.IsVisibleOnGeneral = true;
                        toolParameter.Group = ToolParameterGroupEnumeration.All;
                        continue;
                    }
                }

                // Exact-name match against the list, which at this point also holds tool entries
                // added by earlier iterations.
                toolParameter =
                smartSyringeParameters.FirstOrDefault(
                    x => x.ParameterDescription.Name.Equals(parameter.Name));
                
                
                // A matching smart entry is reused. Editable entries become editable on the
                // general page too, and visible ones join the All group at the tool description's
                // sort position.
                if (toolParameter != null)
                {
                    //if syringe parameter is not readonly then edit on genral has to be possible
                    if (!toolParameter.IsReadOnly)
                    {
                        toolParameter.IsReadOnlyOnGeneral = false;
                    }

                    //only parameters marked as visible are shown on the general page
                    if (ToolParameterViewModelFactory.IsVisible(parameter.ParameterDescription))
                    {
                        toolParameter.GeneralIndex = parameter.ParameterDescription.Sort;
                        toolParameter.Group = ToolParameterGroupEnumeration.All;
                        toolParameter.IsVisibleOnGeneral = true;
                    }
                }
                else
                {
                    //Add new generall parameter
                    IToolParameter proxy = new ToolParameterViewModelFactory().Create(description, parameter,
                                                                                      parameter.ParameterDescription,
                                                                                      ToolParameterGroupEnumeration.General,
                                                                                      ((Telbezo.Palplus.Integration.Driver.Controls.ControlConfiguration)ControlConfiguration).DataService);
                    // Unmatched tool parameters become General-only entries, shown there only if
                    // their description marks them visible.
                    proxy.IsVisibleOnGeneral = ToolParameterViewModelFactory.IsVisible(parameter.ParameterDescription);
                    smartSyringeParameters.Add(proxy);
                }
            }
            // Runs after the merge so it sees the final set of entries.
            HandlingParameterVisibility(smartSyringeParameters);

            // Both filtered views are re-read by bindings only after the list is complete.
            OnPropertyChanged(() => DetailsSmartSyringeParameters);
            OnPropertyChanged(() => GeneralSmartSyringeParameters);
        }

        /// <summary>
        /// Handles the date syringe parameter. If the syringe has no duration and maximum samples defined, they both are not visible anymore.
        /// </summary>
        /// <param name="smartParameters"></param>
        private void HandleProgressBarParameters(List<IToolParameter> smartParameters)
        {
            // Reads the list through a copy made by ToList. If a parameter is missing, the flags
            // it drives keep their previous values. ExpiryDuration and MaximumStrokesCount must
            // hold boxed ints for these casts; for example ExpiryDuration 0 sets
            // ShowNoRemainingDaysContent true, and 30 sets it false.
            var listOfSmartParameter = smartParameters.ToList();

            var maximumDays = listOfSmartParameter.FirstOrDefault(x => x.ParameterDescription.Name.Equals("ExpiryDuration"));
            if (maximumDays != null)
            {
                if (((int)maximumDays.GetValue()) == 0)
                {
                    ShowNoRemainingDaysContent = true;
                }
                else
                {
                    ShowNoRemainingDaysContent = false;
                }
            }

            var maximumSamples = listOfSmartParameter.FirstOrDefault(x => x.ParameterDescription.Name.Equals("MaximumStrokesCount"));
            if (maximumSamples != null)
            {
                if (((int)maximumSamples.GetValue()) == 0)
                {
                    ShowNoRemainingSamplesContent = true;
                }
                else
                {
                    ShowNoRemainingSamplesContent = false;
                }
            }

            // The percent values are Quantity objects whose ValueUnit goes straight into the bar.
            // For example, a quantity of 40 sets the bar to 40 and shows it; if the parameter is
            // absent the bar is hidden.
            var remainingDays = listOfSmartParameter.FirstOrDefault(x => x.ParameterDescription.Name.Equals("PercentRemainingDays"));
            if (remainingDays != null)
            {
                var value = ((Quantity)remainingDays.GetValue()).ValueUnit;
                RemainingDaysProgressBarValueInPercent = value;
                HasRemainingDays = true;
            }
            else
            {
                HasRemainingDays = false;
            }

            var remainingSamples = listOfSmartParameter.FirstOrDefault(x => x.ParameterDescription.Name.Equals("PercentRemainingSamples"));
            if (remainingSamples != null)
            {
                var value = ((Quantity)remainingSamples.GetValue()).ValueUnit;
                RemainingSamplesProgressBarValueInPercent = value;
                HasRemainingSamples = true;
            }
            else
            {
                HasRemainingSamples = false;
            }

            // The count texts change only when their parameter is present; otherwise the previous
            // text stays. The property getters add parentheses, so 12 is shown as "(12)".
            var remainingSamplesString = listOfSmartParameter.FirstOrDefault(x => x.ParameterDescription.Name.Equals("RemainingSamples"));
            if (remainingSamplesString != null)
            {
                RemainingSamplesString = ((int)remainingSamplesString.GetValue()).ToString();
            }

            var remainingDaysString = listOfSmartParameter.FirstOrDefault(x => x.ParameterDescription.Name.Equals("DaysTillExpiry"));
            if (remainingDaysString != null)
            {
                RemainingDaysString = ((int)remainingDaysString.GetValue()).ToString();
            }
        }

        /// <summary>
        /// Copies values from eDict, keyed by parameter description name, into existing entries,
        /// then reruns the visibility and progress bar passes. eDict must be a
        /// Dictionary&lt;string, object&gt;. The cast is outside the try block, so any other type
        /// throws out of the method.
        /// </summary>
        public void UpdateParameterForTool(Guid smartObjectId, Guid toolObjectId, Guid toolControlObjectId, object eDict)
        {
            // In single-tool mode, updates for another tool control are ignored.
            if (_isShowingOneToolAndHeadSpecific && !toolControlObjectId.Equals(_toolControlGuid))
            {
                return;
            }

            // Only the tool loaded last is updated. Anything else, including every call made
            // before a load while toolGuid is still empty, does nothing.
            if (toolGuid.Equals(toolObjectId))
            {

                // Targets editable parameters plus the listed read-only counters, expiry values
                // and needle and product data. The "Count" substring also catches names such as
                // MaximumStrokesCount.
                foreach(IToolParameter tPar in smartSyringeParameters.Where(x => !x.ParameterDescription.IsReadOnly || x.ParameterDescription.Name.Equals("MaximumStrokesCount") 
                    || x.ParameterDescription.Name.Equals("RemainingStrokes") || x.ParameterDescription.Name.Equals("StrokesAboveMaximum") || x.ParameterDescription.Name.Equals("ExpiryDuration")
                    || x.ParameterDescription.Name.Equals("DaysTillExpiry") || x.ParameterDescription.Name.Equals("ExpiredDays") || x.ParameterDescription.Name.Equals("ProductNumber")
                    || x.ParameterDescription.Name.Equals("Gauge") || x.ParameterDescription.Name.Equals("PointStyle") || x.ParameterDescription.Name.Equals("NeedleLength") 
                    || x.ParameterDescription.Name.Contains("Count") 
                    || x.ParameterDescription.Name.Contains("Count") || x.ParameterDescription.Name.Contains("PercentRemainingDays") || x.ParameterDescription.Name.Contains("PercentRemainingSamples")
                    || x.ParameterDescription.Name.Contains("RemainingSamples")))
                {
                    Dictionary<string, object> hashValues = (Dictionary<string, object>)eDict;
                    object value = null;
                    try
                    {
                        // A name missing from the dictionary leaves that parameter's value
                        // unchanged.
                        if (hashValues.TryGetValue(tPar.ParameterDescription.Name, out value))
                        {
                            if (tPar is StringSyringeParameterViewModel || tPar is IntegerSyringeParameterViewModel ||
                                tPar is BooleanSyringeParameterViewModel || tPar is MachineObjectParameterViewModel)
                            {
                                // A null value for one of the listed names becomes "None" instead
                                // of null.
                                if (_toolParameterNamesHandlingNullValueToNone.Contains(tPar.ParameterDescription.Name) && value == null)
                                {
                                    tPar.ParameterValue = "None";
                                }
                                else if (tPar is MachineObjectParameterViewModel)
                                {
                                    // The value's text form is reduced by GetMachineObjectValue. A
                                    // null value here throws; the outer catch logs it and the
                                    // parameter keeps its previous value.
                                    tPar.ParameterValue = GetMachineObjectValue(value.ToString());
                                }
                                else
                                {
                                    tPar.ParameterValue = value;
                                }
                            }
                            else if (tPar is EnumerationSyringeParameterViewModel)
                            {
                                try
                                {
                                    // Enumeration values arrive as boxed ints, which set both the
                                    // index and the display name. If the unboxing cast fails, the
                                    // raw value is stored as it is.
                                    int intVal = (int)value;
                                    ((EnumerationSyringeParameterViewModel)tPar).ParameterIndex = intVal;
                                    tPar.ParameterValue = ((EnumerationSyringeParameterViewModel)tPar).GetValueName(intVal);
                                }
                                catch (Exception)
                                {
                                    tPar.ParameterValue = value;
                                }
                            }
                            else if (tPar is QuantitySyringeParameterViewModel)
                            {
                                // The incoming number is read as SI, converted into the
                                // description's unit, wrapped in a Quantity with the view model's
                                // unit, and stored as that quantity's SI value.
                                Quantity val = new Quantity(tPar.ParameterDescription.Unit.ConvertFromSI(Convert.ToDouble(value)), ((QuantitySyringeParameterViewModel)tPar).Unit);
                                ((QuantitySyringeParameterViewModel)tPar).ParameterValue = val.ValueSI;
                            }
                        }
                    }
                    catch(Exception e)
                    {
                        // A failure affects only this parameter: it is logged at debug level and
                        // the loop goes on with the next one.
                        logger.Debug("Tool Status Update error" + e.Message + " " + tPar.DisplayName);
                    }
                }
                // Values have changed, so visibility and the bars are recomputed, and the page and
                // list bindings are notified.
                HandlingParameterVisibility(smartSyringeParameters);
                HandleProgressBarParameters(smartSyringeParameters);
                OnPropertyChanged(() => DetailsSmartSyringeParameters);
                OnPropertyChanged(() => GeneralSmartSyringeParameters);
                OnPropertyChanged(() => IsOnePage);
                OnPropertyChanged(() => IsToolInHead);
            }
        }

        /// <summary>
        /// Works like LoadModelFromControlConfiguration but takes its data from explicit collector
        /// objects. Parameter descriptions are looked up by name on separate description objects
        /// instead of being read from the parameters.
        /// </summary>
        void UpdateToolParameters(MachineObjectData tool, MachineObjectData smartObject, IMachineObjectDescriptionData smartObjectDescription, IMachineObjectDescriptionData toolDescription, string parentLocationName, string locationName, bool isInHead)
        {
            //if no tool has been found in the package (no syringes for example) parameters are cleared
            if (tool == null)
            {
                // No tool in the package: empty list, one page, not in head.
                smartSyringeParameters.Clear();
                ToolName = string.Empty;

                OnPropertyChanged(() => DetailsSmartSyringeParameters);
                OnPropertyChanged(() => GeneralSmartSyringeParameters);

                IsOnePage = true;
                IsToolInHead = false;

                return;
            }

            smartSyringeParameters.Clear();

            Tool = new Tool(tool);

            toolGuid = tool.ObjectId;

            // A tool in a head is always shown in the overview. A tool elsewhere keeps the
            // previous IsHiddenInOverview value.
            IsToolInHead = isInHead;

            if (isInHead)
            {
                IsHiddenInOverview = false;
            }

            ToolName = tool.Name;

            // SetHeader overwrites this with the full header whenever locationName is not empty.
            LocationName = locationName;

            //fill locationName and tool name in header
            SetHeader(parentLocationName, locationName);

            // Temperature support is recomputed only when the tool has children; a childless tool
            // keeps the previous value.
            if (tool.Children.Any())
            {
                IsTemperatureTool = tool.Children.FirstOrDefault(x => x.DescriptionName.Equals("SyringeHeaterDescription")) != null;
            }

            string description = string.Empty;
            //if a smart object has been found with parameters are created
            if (smartObject != null && smartObjectDescription != null)
            {
                // Smart mode needs both the smart object and its description.
                description = smartObject.DescriptionName;
                IsOnePage = false;
                isSmart = true;

                foreach (IParameter parameter in smartObject.Parameters)
                {
                    // Prefers the description from smartObjectDescription with the same name and
                    // falls back to the parameter's own description.
                    var parameterDescription =
                        smartObjectDescription.ParameterDescriptions.FirstOrDefault(x => x.Name.Equals(parameter.Name));

                    IToolParameter proxy;

                    if (parameterDescription != null)
                    {
                        proxy = new ToolParameterViewModelFactory().Create(description, parameter,
                                                                                              parameterDescription,
                                                                                              ToolParameterGroupEnumeration.Details,((Telbezo.Palplus.Integration.Driver.Controls.ControlConfiguration)ControlConfiguration).DataService);
                    }
                    else
                    { 
                        proxy = new ToolParameterViewModelFactory().Create(description, parameter,
                                                                                              parameter.ParameterDescription,
                                                                                              ToolParameterGroupEnumeration.Details,((Telbezo.Palplus.Integration.Driver.Controls.ControlConfiguration)ControlConfiguration).DataService);
                    }
                    
                    // Entries are added only when the factory returned one.
                    if (proxy != null)
                    {
                        smartSyringeParameters.Add(proxy);
                    
                    }
                }
                // Progress bars are handled later, after the tool parameters are merged.
                HandleDateParameters(smartSyringeParameters);
            }
            else
            {
                // Unlike LoadModelFromControlConfiguration, this path leaves both "no remaining"
                // flags as they were.
                IsOnePage = true;
                isSmart = false;
                HasRemainingSamples = false;
                HasRemainingDays = false;
            }

            //when no tool description the calling of the parameters can crash foreach loops
            // Without one, the merge below skips every tool parameter, so only the smart parameters
            // are built; the visibility pass, the progress bar pass and the change notifications at
            // the end still run.
            //foreach parameter of tool object
            foreach (IParameter parameter in tool.Parameters)
            {
                // Parameters with no matching tool description are skipped without being added.
                if (parameter != null && toolDescription != null)
                {
                    IParameterDescription parameterDescription = null;

                    //tool object has no parameter descriptions but name is equal
                    parameterDescription =
                       toolDescription.ParameterDescriptions.FirstOrDefault(
                           x => x.Name.Equals(parameter.Name));

                    if (parameterDescription != null)
                    {
                        //Add parameter value if its not in blacklist exception and if its not in smart parameter names blacklist exception.

                        if (isSmart && !isGeneric &&
                            (_toolParameterNamesNotToShow.Contains(parameterDescription.Name) ||
                             _smartParameterNamesNotToShow.Contains(parameterDescription.Name)))
                        {
                            continue;
                        }

                        // Exact-name match first. For the two product number names, it is replaced
                        // by the "ProductNumber" substring match below.
                        var proxy = smartSyringeParameters.FirstOrDefault(x => x.ParameterDescription.Name.Equals(parameter.Name));

                        if (parameter.Name.Equals("SmartSpmeProductNumber") ||
                            parameter.Name.Equals("SmartSyringeProductNumber"))
                        {
                            proxy = smartSyringeParameters.FirstOrDefault(
                            x => x.ParameterDescription.Name.Contains("ProductNumber"));

                            if (proxy != null)
                            {
                                proxy.GeneralIndex = parameterDescription.Sort;
                                proxy.IsVisibleOnGeneral = true;
                                proxy.Group = ToolParameterGroupEnumeration.All;
                                continue;
                            }
                        }

                        // Same promotion rule as in LoadModelFromControlConfiguration. The
                        // continue stops the reused entry from also being added as a new general
                        // entry.
                        if (proxy != null)
                        {
                            //if syringe parameter is not readonly then edit on genral has to be possible
                            if (!proxy.IsReadOnly)
                            {
                                proxy.IsReadOnlyOnGeneral = false;
                            }
                            if (ToolParameterViewModelFactory.IsVisible(parameterDescription))
                            {
                                proxy.GeneralIndex = parameterDescription.Sort;
                                proxy.Group = ToolParameterGroupEnumeration.All;
                                proxy.IsVisibleOnGeneral = true;
                            }
                            continue;
                        }
                        else
                        {//Add new general parameter
                            var addproxy = new ToolParameterViewModelFactory().Create(description, parameter,
                                                                                      parameterDescription,
                                                                                      ToolParameterGroupEnumeration.General,
                                                                                      ((Telbezo.Palplus.Integration.Driver.Controls.ControlConfiguration)ControlConfiguration).DataService);

                            // Visibility on the general page comes from the new view model's own
                            // IsVisible, not from the factory's static check.
                            addproxy.IsVisibleOnGeneral = addproxy.IsVisible;
                            smartSyringeParameters.Add(addproxy);
                        }
                    }
                }
            }

            //make parameters visible regarding to parameter meta data
            HandlingParameterVisibility(smartSyringeParameters);
            // The bars are computed from the complete merged list.
            HandleProgressBarParameters(smartSyringeParameters);

            OnPropertyChanged(() => DetailsSmartSyringeParameters);
            OnPropertyChanged(() => GeneralSmartSyringeParameters);
            OnPropertyChanged(() => IsOnePage);
            OnPropertyChanged(() => IsToolInHead);
        }

        /// <summary>
        /// Hands the package to the processor, which exists only when the constructor was given
        /// onlyOneToolIsShown true.
        /// </summary>
        public void Update(ControlCollectorDataPackage clientPackage)
        {
            toolStatusControlCollectorProcessor.Process(clientPackage);
        }

        /// <summary>
        /// Public entry point for collector data. It clears the view when there is no tool, filters
        /// out other tool controls in single-tool mode, and otherwise delegates to
        /// UpdateToolParameters.
        /// </summary>
        public void UpdateTool(MachineObjectData tool, MachineObjectData smartObject, IMachineObjectDescriptionData description, IMachineObjectDescriptionData toolDescription, string parentLocationName, string locationName, bool isInHead)
        {
            //if no tool has been found in the package (no syringes for example) parameters are cleared
            if (tool == null)
            {
                smartSyringeParameters.Clear();
                ToolName = string.Empty;
                // With an empty tool name the header becomes the last head label followed by " -
                // ", for example "L - " if the label was "L".
                UpdateHeader(string.Empty);

                OnPropertyChanged(() => DetailsSmartSyringeParameters);
                OnPropertyChanged(() => GeneralSmartSyringeParameters);

                // This no-tool path sets two pages and keeps the given head flag, unlike the other
                // no-tool paths, and it also resets the bars.
                IsOnePage = false;
                IsToolInHead = isInHead;
                ClearProgressBar();
                return;
            }

            // A tool in a head always passes. Any other tool must belong to this view's tool
            // control.
            if (_isShowingOneToolAndHeadSpecific && !isInHead)
            {
                if (!(tool.Parent.ObjectId.Equals(_toolControlGuid)))
                {
                    return;
                }
            }

            UpdateToolParameters(tool, smartObject, description, toolDescription, parentLocationName, locationName, isInHead);
        }

        /// <summary>
        /// Hides both bars and both "no remaining" messages and zeroes the bar values.
        /// </summary>
        private void ClearProgressBar()
        {
            HasRemainingSamples = false;
            ShowNoRemainingSamplesContent = false;
            RemainingSamplesProgressBarValueInPercent = 0;
            HasRemainingDays = false;
            ShowNoRemainingDaysContent = false;
            RemainingDaysProgressBarValueInPercent = 0;
            OnPropertyChanged(() => IsToolInHead);
        }

        protected virtual void OnShowingGeneralChangeHandler(StatusControlEventArgs e)
        {
            // The delegate is copied to a local first, so an unsubscribe between the null check
            // and the call cannot leave it null.
            var handler = IsShowingGeneralEventHandler;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// The header is the tool name with a location prefix. Location names are matched
        /// case-sensitively, and "Left" is checked before "Right", so a name containing both gets
        /// the left label. For example "Tray1" with parent "Stack" gives "Stack/Tray1 - Syringe",
        /// and an empty location gives an empty header.
        /// </summary>
        private void SetHeader(string parentLocationName, string locationName)
        {
            var toolName = Tool.MachineObject.Name;

            Header = toolName;

            if (!string.IsNullOrEmpty(locationName))
            {
                // Convert.ToString returns the same string here.
                var input = Convert.ToString(locationName);
                if (input.Contains("Left"))
                {
                    locationString = Telbezo.Palplus.Resources.ControlsResources.ToolStatus_Header_LeftHead;
                    Header = string.Format("{0} - {1}", locationString, toolName);
                }
                else if (input.Contains("Right"))
                {
                    locationString = Telbezo.Palplus.Resources.ControlsResources.ToolStatus_Header_RightHead;
                    Header = string.Format("{0} - {1}", locationString, toolName);
                }
                else
                {
                    Header = parentLocationName == null ? string.Format("{0} - {1}", locationName, toolName) : string.Format("{0}/{1} - {2}", parentLocationName, locationName, toolName);
                }
                // LocationName receives the full header rather than the raw name. When the
                // location is empty, LocationName is left unchanged.
                LocationName = header;
            }
            else
            {
                Header = string.Empty;
            }
        }

        /// <summary>
        /// Returns to the overview and tells the other tool views.
        /// </summary>
        public void ShowBack(object obj)
        {
            IsShowingOverview = true;
            IsShowingGeneral = false;

            //Broadcast to other tools
            OnShowingGeneralChangeHandler(new StatusControlEventArgs { IsShowingOverview = true });
        }

        /// <summary>
        /// Keeps the head label from the last SetHeader call and only swaps in the tool name.
        /// </summary>
        private void UpdateHeader(string toolName)
        {
            Header = string.Format("{0} - {1}", locationString, toolName);
        }

        /// <summary>
        /// With both flags false the details page is shown: overview, general and details are
        /// encoded by these two flags.
        /// </summary>
        private void ShowDetails(object obj)
        {
            IsShowingGeneral = false;
            IsShowingOverview = false;

            //Broadcast to other tools
            OnShowingGeneralChangeHandler(new StatusControlEventArgs { IsShowingOverview = false });
        }

        /// <summary>
        /// Opens the general page and tells the other tool views that the overview is no longer
        /// shown.
        /// </summary>
        private void ShowGeneral(object obj)
        {
            IsShowingOverview = false;
            IsShowingGeneral = true;

            //Broadcast to other tools
            OnShowingGeneralChangeHandler(new StatusControlEventArgs { IsShowingOverview = false });
        }

        /// <summary>
        /// Returns the text between "name=" and the first "#". For example "x name=Foo#2" gives
        /// "Foo". Null input returns null, and if no "#" follows, the negative length throws and
        /// the method returns null.
        /// </summary>
        private string GetMachineObjectValue(string value)
        {
            try
            {
                if (value != null)
                {

                    var valueString = value.ToString();
                    var startIndex = (valueString.IndexOf("name=", StringComparison.Ordinal) + 5);
                    var endIndex = valueString.IndexOf("#", StringComparison.Ordinal);
                    value = valueString.Substring(startIndex, endIndex - startIndex);
                }
            }
            catch (Exception)
            {
                value = null;
            }
            return value;
        }

        /// <summary>
        /// Plain bindable flag; nothing in this class reads it.
        /// </summary>
        public bool IsToolStatusCollapsed
        {
            get
            {
                return _isToolStatusCollapsed;
            }
            set
            {
                _isToolStatusCollapsed = value;
                OnPropertyChanged("IsToolStatusCollapsed");
            }
        }

        /// <summary>
        /// The three page commands are created once in the constructors.
        /// </summary>
        public RelayCommand ShowGeneralCommand { get; private set; }
        public RelayCommand ShowDetailsCommand { get; private set; }
        public RelayCommand ShowBackCommand { get; private set; }

        /// <summary>
        /// Also raises a change for IsToolInHead, so bindings on that property are re-read whenever
        /// a bar value changes.
        /// </summary>
        public double RemainingSamplesProgressBarValueInPercent
        {
            get
            {
                return _remainingSamplesProgressBarValueInPercent;
            }
            set
            {
                _remainingSamplesProgressBarValueInPercent = value;
                OnPropertyChanged("RemainingSamplesProgressBarValueInPercent");
                OnPropertyChanged("IsToolInHead");
            }
        }

        public double RemainingDaysProgressBarValueInPercent
        {
            get
            {
                return _remainingDaysProgressBarValueInPercent;
            }
            set
            {
                _remainingDaysProgressBarValueInPercent = value;
                OnPropertyChanged("RemainingDaysProgressBarValueInPercent");
                OnPropertyChanged("IsToolInHead");
            }
        }

        /// <summary>
        /// The getter wraps the stored text in parentheses, so a value never set reads as "()".
        /// </summary>
        public string RemainingSamplesString
        {
            get
            {
                return string.Format("({0})", _remainingSamplesString);
            }
            set
            {
                _remainingSamplesString = value;
                OnPropertyChanged("RemainingSamplesString");
                OnPropertyChanged("IsToolInHead");
            }
        }

        public string RemainingDaysString
        {
            get
            {
                return string.Format("({0})",_remainingDaysString);
            }
            set
            {
                _remainingDaysString = value;
                OnPropertyChanged("RemainingDaysString");
                OnPropertyChanged("IsToolInHead");
            }
        }

        /// <summary>
        /// True only on the overview page; the Show* commands set it together with
        /// IsShowingGeneral.
        /// </summary>
        public bool IsShowingOverview
        {
            get
            {
                return _isShowingOverview;
            }
            set
            {
                _isShowingOverview = value;
                OnPropertyChanged("IsShowingOverview");
            }
        }



        public bool IsShowingGeneral
        {
            get
            {
                return isShowingGeneral;
            }
            set
            {
                isShowingGeneral = value;
                OnPropertyChanged("IsShowingGeneral");
            }
        }

        /// <summary>
        /// When true, DetailsSmartSyringeParameters also includes temperature parameters.
        /// </summary>
        public bool IsTemperatureTool
        {
            get
            {
                return isTemperatureTool;
            }
            set
            {
                isTemperatureTool = value;
                OnPropertyChanged("IsTemperatureTool");
            }
        }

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
        /// Set only by the constructors, the loads and the updates.
        /// </summary>
        public bool IsToolInHead
        {
            get
            {
                return isToolInHead;
            }
            private set
            {
                isToolInHead = value;
                OnPropertyChanged("IsToolInHead");
            }
        }

        /// <summary>
        /// Single-tool mode flag; both UpdateParameterForTool and UpdateTool read its backing field
        /// to filter by tool control id.
        /// </summary>
        public bool IsShowingOneToolAndHeadSpecific
        {
            get
            {
                return _isShowingOneToolAndHeadSpecific;
            }
            set
            {
                _isShowingOneToolAndHeadSpecific = value;
                OnPropertyChanged("IsShowingOneToolAndHeadSpecific");
            }
        }

        public bool IsHiddenInOverview
        {
            get
            {
                return isHiddenInOverview;
            }
            set
            {
                isHiddenInOverview = value;
                OnPropertyChanged("IsHiddenInOverview");
            }
        }

        public bool IsGeneric
        {
            get
            {
                return isGeneric;
            }
            private set
            {
                isGeneric = value;
                OnPropertyChanged("IsGeneric");
            }
        }

        public string LocationName
        {
            get { return locationName; }
            private set
            {
                locationName = value;
                OnPropertyChanged("LocationName");
            }
        }

        /// <summary>
        /// Looked up on every read. A missing or empty resource gives an empty string.
        /// </summary>
        public string ToolNotMountedMessage
        {
            get
            {
                var toolNotMounted = Resources.TerminalResources.ResourceManager.GetString("SmartSyringeNotMountedWarning");
                if (string.IsNullOrEmpty(toolNotMounted))
                    return string.Empty;
                return toolNotMounted;
            }
        }

        /// <summary>
        /// A lazy filter over the live list, evaluated again on each enumeration. It holds entries
        /// in the Details or All group that are visible; temperature parameters are included only
        /// for a temperature tool.
        /// </summary>
        public IEnumerable<IToolParameter> DetailsSmartSyringeParameters
        {
            get
            {
                if (IsTemperatureTool)
                {
                    return smartSyringeParameters.Where(p => (p.Group == ToolParameterGroupEnumeration.Details || p.Group == ToolParameterGroupEnumeration.All) && p.IsVisible);
                }
                return smartSyringeParameters.Where(p => (p.Group == ToolParameterGroupEnumeration.Details || p.Group == ToolParameterGroupEnumeration.All) && !p.IsTemperatureParameter && p.IsVisible);
            }
        }

        /// <summary>
        /// Holds entries in the General or All group that are flagged visible on the general page;
        /// null entries are skipped.
        /// </summary>
        public IEnumerable<IToolParameter> GeneralSmartSyringeParameters
        {
            get
            {
                return smartSyringeParameters.Where(p => p != null && (p.Group == ToolParameterGroupEnumeration.General || p.Group == ToolParameterGroupEnumeration.All) && p.IsVisibleOnGeneral);
            }
        }

        /// <summary>
        /// SetHeader reads its MachineObject name, so it must be set before a header is built.
        /// </summary>
        public Tool Tool
        {
            get
            {
                return toolObject;
            }
            set
            {
                toolObject = value;
                OnPropertyChanged(() => Tool);
            }
        }

        /// <summary>
        /// The tool control id used by the single-tool filters.
        /// </summary>
        public Guid ToolControlGuid
        {
            get
            {
                return _toolControlGuid;
            }
        }

        /// <summary>
        /// Setting false adds both user description names to the smart hide list; each false set
        /// adds them again. Setting true removes nothing, and the change only shows on the next
        /// load.
        /// </summary>
        public bool ShowUserDescriptions
        {
            get
            {
                return _showUserDescriptions;
            }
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

        public string ToolName
        {
            get
            {
                return toolName;
            }
            set
            {
                toolName = value;
                OnPropertyChanged("ToolName");
            }
        }

        public string Header
        {
            get
            {
                return header;
            }
            set
            {
                header = value;
                OnPropertyChanged("Header");
            }
        }

        /// <summary>
        /// False whenever a smart object is present, so the general and details pages are split.
        /// </summary>
        public bool IsOnePage
        {
            get
            {
                return isOnePage;
            }
            private set
            {
                isOnePage = value;
                OnPropertyChanged("IsOnePage");
            }
        }

        /// <summary>
        /// If HideSamplesLeft is True, SamplesLeft progressbars will be invisible,
        /// but remain the same width.
        /// </summary>
        public bool HideSamplesLeft
        {
            get
            {
                return _hideSampleLeft;
            }
            set
            {
                _hideSampleLeft = value;
                OnPropertyChanged("HideSamplesLeft");
            }
        }

        /// <summary>
        /// Stores the mode without raising a change notification.
        /// </summary>
        public void SetToolStatusTypeMode(ToolStatusType toolStatusType)
        { 
            _toolStatusType = toolStatusType;
        }
    }
}
