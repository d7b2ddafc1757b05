using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Integration.Controls.Base.Interface;
using Telbezo.Palplus.Integration.Controls.Base.Parameter;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.Base.ViewModel
{
    /// <summary>
    /// Base of the view models that show one tool from a <see cref="ToolUpdateConfiguration"/>
    /// (tool configuration and tool status). It prepares the smart tool parameter rows the same
    /// way for both: readable dates, and rows that are shown only when the parameter they depend
    /// on has a value.
    /// </summary>
    public abstract class ToolViewModelBase : ControlViewModelBase<ToolUpdateConfiguration>
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The smart tool keeps these dates in ISO format; the parameter of the same name without
        /// the "Iso" suffix shows them.
        /// </summary>
        private static readonly List<string> isoDateParameterNames = new List<string> { "FirstUsageDateIso", "LastUsageDateIso" };

        /// <summary>
        /// Parameter rows (values) that are shown only while the parameter (key) is not 0, false,
        /// null or empty.
        /// </summary>
        private static readonly Dictionary<string, List<string>> toChangeVisibilityParameterNames = new Dictionary<string, List<string>>
        {
            { "InnerPhase", new List<string> { "InnerPhase", "InnerPhaseThickness", "InnerPhaseVolume", "InnerPhaseSurface" } },
            { "MiddlePhase", new List<string> { "MiddlePhase", "MiddlePhaseThickness", "MiddlePhaseVolume", "MiddlePhaseSurface" } },
            { "MaximumStrokesCount", new List<string> { "RemainingStrokes", "StrokesAboveMaximum" } },
            { "ExpiryDuration", new List<string> { "DaysTillExpiry", "ExpiredDays" } },
            { "TempAboveMaxDuration", new List<string> { "TempAboveMaxValue", "TempAboveMaxDuration" } }
        };

        /// <summary>
        /// Writes each ISO date parameter into its display parameter as day, abbreviated month and
        /// year in the current culture. A date that cannot be read leaves the display parameter
        /// as it is.
        /// </summary>
        protected void HandleDateParameters(IEnumerable<IToolParameter> parameters)
        {
            var list = parameters.ToList();
            foreach (var isoDateParameterName in isoDateParameterNames)
            {
                var item = list.FirstOrDefault(x => x.ParameterDescription.Name.Equals(isoDateParameterName));
                if (item == null)
                {
                    continue;
                }

                string dateParameterName = isoDateParameterName.Substring(0, isoDateParameterName.Length - 3);
                var targetDateParameter = list.FirstOrDefault(p => p.ParameterDescription.Name.Equals(dateParameterName));
                if (targetDateParameter == null)
                {
                    continue;
                }

                try
                {
                    DateTime parsedDate = DateTime.Parse((string)item.ParameterValue);
                    targetDateParameter.ParameterValue = parsedDate.ToString("dd-MMM-yyyy", CultureInfo.CurrentCulture);
                }
                catch (Exception ex)
                {
                    logger.Debug(string.Format("Error transforming date of Parameter {0}. " + ex.Message, item));
                }
            }
        }

        /// <summary>
        /// Shows or hides the rows that depend on another parameter: shown (on the general page
        /// too) when that parameter is a non-empty string, a non-zero integer or true, hidden
        /// otherwise.
        /// </summary>
        protected void HandlingParameterVisibility(IEnumerable<IToolParameter> parameters)
        {
            var list = parameters.ToList();
            foreach (var changeVisibilityParameterName in toChangeVisibilityParameterNames)
            {
                var parameter = list.FirstOrDefault(x => x.ParameterDescription.Name.Equals(changeVisibilityParameterName.Key));
                if (parameter == null)
                {
                    continue;
                }

                bool visibilityCondition = false;
                if (parameter is StringSyringeParameterViewModel)
                {
                    visibilityCondition = !string.IsNullOrEmpty((string)parameter.ParameterValue);
                }
                else if (parameter is IntegerSyringeParameterViewModel)
                {
                    visibilityCondition = Convert.ToInt32(parameter.ParameterValue, CultureInfo.CurrentCulture) != 0;
                }
                else if (parameter is BooleanSyringeParameterViewModel)
                {
                    visibilityCondition = (bool)parameter.ParameterValue;
                }

                foreach (var name in changeVisibilityParameterName.Value)
                {
                    var dependent = list.FirstOrDefault(x => x.ParameterDescription.Name.Equals(name));
                    if (dependent != null)
                    {
                        dependent.IsVisibleOnGeneral = visibilityCondition;
                        dependent.IsVisible = visibilityCondition;
                    }
                }
            }
        }
    }
}
