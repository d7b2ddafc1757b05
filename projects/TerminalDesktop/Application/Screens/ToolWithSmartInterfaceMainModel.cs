/*
 * Backs a module screen for a tool that may carry a smart consumable child, either a syringe or an
 * SPME, and shows that child's usage and expiry figures. SmartObject loads the first matching
 * child through the controller's data service and caches it; every other property reads from that
 * cached object. ParameterItems is the single list of parameter names with their owning object and
 * display order; it feeds both Parameters and the name check in SaveChangedParameter. Remaining
 * percentages are inverted and rounded up into 20-point bands by MaximumOfInterval. Pushed
 * current-value updates for the two percent parameters are written into the cached object before
 * the base handles the event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;
using NLog;
using Telbezo.Palplus.Base.Exceptions;


namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    class ToolWithSmartInterfaceMainModel : ModuleScreenModel
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(ToolWithSmartInterfaceMainModel).FullName);
        /// <summary>
        /// Cached smart child; it stays null until one is found and loaded, so the lookup is
        /// repeated on each access until then.
        /// </summary>
        private IToolSmartObject smartObject;

        public ToolWithSmartInterfaceMainModel(IMachineObjectData machineObject)
            : base(machineObject)
        {
            // Intentionally left empty
        }

        public IToolSmartObject SmartObject
        {
            get
            {
                // The syringe description is checked before the SPME one. If a child matches but
                // DataService is null, null is returned and loading is retried on the next access.
                if (smartObject == null)
                {
                    var childReference = MachineObject.Children.FirstOrDefault(child => child.DescriptionName == "SmartSyringeDescription");
                    if (childReference != null)
                    {
                        if (DataService != null)
                            smartObject = DataService.GetMachineObject(childReference, ParameterFragment.Common).ToModelObject<SmartSyringe>();
                        return smartObject;
                    }
                    childReference = MachineObject.Children.FirstOrDefault(child => child.DescriptionName == "SmartSpmeDescription");
                    if (childReference != null)
                    {
                        if (DataService != null)
                            smartObject = DataService.GetMachineObject(childReference, ParameterFragment.Common).ToModelObject<SmartSpme>();
                        return smartObject;
                    }
                }
                return smartObject;
            }
        }

        /// <summary>
        /// Pairs a parameter name with the object that owns it, so lookups and saves go to the tool
        /// itself or to its smart child.
        /// </summary>
        private class ParameterViewItem
        {
            public ParameterViewItem(string name, int displayOrder, IMachineObjectData owner)
            {
                if (owner == null)
                    throw new ArgumentNullException("owner");
                
                Name = name;
                DisplayOrder = displayOrder;
                Owner = owner;
            }
            public string Name { get; private set; }
            public IMachineObjectData Owner { get; private set; }
            public int DisplayOrder { get; private set; }
        }

        private IEnumerable<ParameterViewItem> ParameterItems
        {
            get
            {
                // NeedleGuideType belongs to the tool and is always listed. The remaining entries
                // appear only once a smart child has been loaded.
                yield return new ParameterViewItem("NeedleGuideType", 1, MachineObject);
                if (SmartObject != null)
                {
                    // The status parameter name depends on whether the loaded child is a syringe.
                    yield return new ParameterViewItem(SmartObject is ISmartSyringe ? "SyringeStatus" : "SpmeStatus", 2, SmartObject);
                    yield return new ParameterViewItem("SamplesCount", 3, SmartObject);
                    yield return new ParameterViewItem("AverageStrokesPerSample", 4, SmartObject);
                    yield return new ParameterViewItem("MaximumStrokesCount", 5, SmartObject);
                    // ExpiredDays is listed only while it is positive. Otherwise it is missing
                    // from Parameters and SaveChangedParameter rejects it.
                    if (SmartObjectExpired)
                    {
                        yield return new ParameterViewItem("ExpiredDays", 6, SmartObject);
                    }
                    yield return new ParameterViewItem("ExpiryDuration", 7, SmartObject);
                    yield return new ParameterViewItem("UserDescription1", 8, SmartObject);
                    yield return new ParameterViewItem("UserDescription2", 9, SmartObject);
                }
            }
        }

        private bool SmartObjectExpired
        {
            // True only when ExpiredDays has a value greater than zero; a missing smart object
            // gives false.
            get { return SmartObject?.ExpiredDays != null && SmartObject.ExpiredDays.HasValue && SmartObject.ExpiredDays.Value > 0; }
        }

        public override string StatusText
        {
            get
            {
                return MachineObject.Name;
            }
        }

        public string ConsumableProductName
        {
            // Returns null when no smart child is loaded.
            get { return SmartObject?.ProductNumber.ValueOrDefault; }
        }

        public string ToolLocation
        {
            get { return MachineObject.GetParameter<string>("DisplayLocation")?.Value; }
        }

        /// <summary>
        /// Returns null when the maximum stroke count is missing or not positive, so nothing is
        /// shown. Without a positive average strokes per sample it returns the "unknown" text;
        /// otherwise it formats the remaining sample count.
        /// </summary>
        public string RemainingSamplesAsText
        {
            get
            {
                var maximumStrokesCount = SmartObject?.MaximumStrokesCount.ValueOrDefault;
                var averageStrokesPerSample = SmartObject?.AverageStrokesPerSample.ValueOrDefault;
                if (maximumStrokesCount != null && maximumStrokesCount.Value > 0)
                {
                    if (averageStrokesPerSample != null && averageStrokesPerSample.Value > 0)
                    {
                        var remainingSamples = SmartObject?.RemainingSamples.ValueOrDefault;
                        return string.Format(TerminalResources.FieldContentString_RemainingSamples, remainingSamples);
                    }

                    return TerminalResources.FieldContentString_RemainingSamples_Unknown;
                }
                return null;
            }
        }

        private int? RemainingSamplesAsPercentage
        {
            get
            {
                var maximumStrokesCount = SmartObject?.MaximumStrokesCount.ValueOrDefault;
                if (maximumStrokesCount != null && maximumStrokesCount.Value > 0)
                {
                    var percentRemainingSamples = SmartObject?.PercentRemainingSamples.ValueOrDefault;
                    // Turns the fraction into a whole percent and truncates it, so 0.456 becomes
                    // 45; a missing value counts as 0.
                    return (int)((percentRemainingSamples ?? 0.0) * 100.0);
                }
                return null;
            }
        }

        public int? WearLevel
        {
            get
            {
                // Wear is 100 minus the remaining percentage, put into a band. For example, 45
                // remaining gives 55, which becomes 60; null when no stroke maximum is set.
                return (RemainingSamplesAsPercentage != null) ? MaximumOfInterval(100 - RemainingSamplesAsPercentage.Value) : (int?)null;
            }
        }

        public string RemainingDaysAsText
        {
            get
            {
                var expiryDuration = SmartObject?.ExpiryDuration.ValueOrDefault;

                // Days are only shown when a positive expiry duration is configured; otherwise the
                // result is null.
                if (expiryDuration != null && expiryDuration.Value > 0)
                {
                    var remainingDays = SmartObject?.DaysTillExpiry.ValueOrDefault;
                    return string.Format(TerminalResources.FieldContentString_RemainingDays, remainingDays.Value);
                }
                return null;
            }
        }

        private int? RemainingDaysAsPercentage
        {
            get
            {
                var expiryDuration = SmartObject?.ExpiryDuration.ValueOrDefault;
                if (expiryDuration != null && expiryDuration.Value > 0)
                {
                    var percentRemainingDays = SmartObject?.PercentRemainingDays.ValueOrDefault;
                    return (int)((percentRemainingDays ?? 0.0) * 100.0);
                }
                return null;
            }
        }

        public int? SpentDaysAsPercentage
        {
            get
            {
                // Same banding for elapsed shelf life: 90 percent of days remaining gives 10,
                // which becomes 20.
                return (RemainingDaysAsPercentage != null) ? MaximumOfInterval(100 - RemainingDaysAsPercentage.Value) : (int?)null;
            }
        }

        public override void SaveChangedParameter(string parameterName, object value)
        {
            // Names are matched case-sensitively against the currently listed items only, so a
            // parameter hidden by the current state cannot be saved.
            var parameterItem = ParameterItems.FirstOrDefault(item => item.Name.Equals(parameterName));
            if (parameterItem == null)
                throw new ArgumentException(string.Format("Parameter {0} does not exist in this screen!", parameterName));

            // Writes the value to the owning object, which is the tool or the smart child.
            SaveParameter(parameterItem.Owner, parameterName, value);

            // Force a reload, so that the screen shows the latest data
            Reload();
            InfoText = string.Empty; // Clear status area
        }

        public override IEnumerable<IParameter> Parameters
        {
            get
            {
                // Yields in display order. A listed name that the owner has no parameter for is
                // skipped without error.
                foreach (var parameterItem in ParameterItems.OrderBy(item => item.DisplayOrder))
                {
                    var parameter = parameterItem.Owner.Parameters.FirstOrDefault(p => p.Name == parameterItem.Name);
                    if (parameter != null)
                        yield return parameter;
                }
            }
        }

        /// <summary>
        /// Falls back to the localization resources, looked up by the parameter's description, when
        /// the base gives no name.
        /// </summary>
        protected internal override string GetParameterDisplayName(IParameter parameter)
        {
            var displayName = base.GetParameterDisplayName(parameter);

            if (displayName == null)
                displayName = GetParameterDisplayName(GetLocalizationResources(), parameter.ParameterDescription);

            return displayName;
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            // Builds the screen's user actions and starts with an empty status area.
            CreateUserActions();
            InfoText = string.Empty;
        }

        public override void OnDataChanged(Guid objectId, string parameterName, object value, SubscriptionTopics subscriptionTopics)
        {
            // Only current-value updates for this screen's object are applied. The value is
            // unboxed as a double, and a name comparison against a missing smart object simply
            // fails.
            if (subscriptionTopics == SubscriptionTopics.CurrentValues && IsIdMatching(objectId))
            {
                var percentRemainingSamples = SmartObject?.PercentRemainingSamples;
                var percentRemainingDays = SmartObject?.PercentRemainingDays;
                if (parameterName.Equals(percentRemainingSamples?.Name))
                    percentRemainingSamples.Value = (double)value;
                if (parameterName.Equals(percentRemainingDays?.Name))
                    percentRemainingDays.Value = (double)value;
            }
            // The base handler runs for every update, whether or not it was applied above.
            base.OnDataChanged(objectId, parameterName, value, subscriptionTopics);
        }

        public override IEnumerable<MachineObjectReference> GetMatchingMachineObjects(Parameter<MachineObjectReference> parameter)
        {
            throw new NotImplementedException("Intentionally not implemented!");
        }

        /// <summary>
        /// Null when no controller is attached, which SmartObject treats as "load later".
        /// </summary>
        private IMachineDataService DataService
        {
            get
            {
                return Controller?.MachineServices.DataService;
            }
        }

        /// <summary>
        /// Rounds a percentage up to the next multiple of 20: 0–20 gives 20, 21–40 gives 40, and
        /// 81–99 gives 100. A value of 100 or more gives 101.
        /// </summary>
        private int MaximumOfInterval(int value)
        {
            if(value>=0 && value<=20)
                return 20;
            else if (value <= 40)
                return 40;
            else if (value <= 60)
                return 60;
            else if (value <= 80)
                return 80;
            else if (value < 100)
                return 100;
            else
                return 101;
        }

        /// <summary>
        /// Opens the generic module screen for the same machine object. A PalException is logged
        /// and not rethrown, and nothing happens without a controller.
        /// </summary>
        internal void ShowDetails()
        {
            TerminalController controller = Controller;
            if (controller != null)
            {
                try
                {
                    controller.ActivateNextScreen(new ModuleScreenView(), new ModuleScreenModel(MachineObject));
                }
                catch (PalException ex)
                {
                    logger.ErrorException("Couldn't show details: ", ex);
                }
            }
        }
    }
}
