/*
 * Builds the editing view model for one tool parameter and chooses its type from the parameter's
 * description. Machine object references are checked first, then enumerations, Vector, values with
 * a unit, int, bool and double, with strings as the fallback. Each view model gets its initial
 * value, a translated display name and tooltip, a visibility flag, and its group and sort index.
 * Failures in the non-reference branches are logged at debug level and rethrown.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.Integration.Controls.Base.Interface;
using System.Resources;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.Base.Parameter
{
    internal class ToolParameterViewModelFactory
    {
        /// <summary>
        /// Logs creation failures at debug level.
        /// </summary>
        private Logger logger = LogManager.GetCurrentClassLogger();
        public ToolParameterViewModelFactory()
        {
        }

        public IToolParameter Create(string description, IParameter parameter, IParameterDescription parameterDescription, ToolParameterGroupEnumeration group, IMachineDataService dataService)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            if (parameterDescription == null)
            {
                throw new ArgumentNullException("parameterDescription");
            }

            IToolParameter viewModel = null;

            // Handle machine object parameters. We will always handle them first, since they are "more" special than other values.
            if (parameterDescription.ValueType == typeof(MachineObjectReference))
            {
                // Uses the data service to list the selectable objects. This branch sits outside
                // the try block, so its failures are not logged here.
                viewModel = new MachineObjectParameterViewModel(parameterDescription, dataService);
                // The translation is looked up by description and parameter name. Without one, the
                // raw parameter name is shown, and a missing help text gives an empty tooltip.
                viewModel.DisplayName = ModelTranslations.ResolveText(this.ResourceManager, description, parameterDescription.Name) ?? parameterDescription.Name;
                viewModel.ToolTip = ModelTranslations.ResolveText(this.ResourceManager, description, parameterDescription.Name, "HelpText") ?? string.Empty;
                viewModel.IsVisible = IsVisible(parameterDescription);
                this.SetGrouping(viewModel, group, parameterDescription.Sort);

                if (parameter.Value != null)
                {
                    viewModel.SetInitialValue((MachineObjectReference)parameter.Value);
                }
                else
                {
                    // A null value passes the string None. The view model treats it as no
                    // reference and selects its None entry when one exists.
                    viewModel.SetInitialValue("None");
                }

                return viewModel;
            }

            try
            {
                // Enumeration is tested before the value types, so an enumerated int or double
                // still gets the enumeration view model.
                if (parameterDescription.IsEnumeration)
                {
                    viewModel = new EnumerationSyringeParameterViewModel(parameterDescription);
                    viewModel.SetInitialValue(parameter.Value);
                }
                else if (parameterDescription.ValueType == typeof(Vector))
                {
                    // Vector parameters share the double view model.
                    viewModel = new DoubleSyringeParameterViewModel(parameterDescription);
                }
                else
                {
                    if (parameterDescription.HasUnit)
                    {
                        // Any parameter with a unit gets the quantity view model, whatever its
                        // value type.
                        viewModel = new QuantitySyringeParameterViewModel(parameterDescription);

                        if (parameter.ParameterDescription != null)
                        {
                            // When the parameter has its own description, it supplies its
                            // QuantityValue. Otherwise its raw value is read as SI and converted
                            // into the description's unit.
                            viewModel.SetInitialValue(parameter.QuantityValue);
                        }
                        else
                        {
                            var value = new Quantity(parameterDescription.Unit.ConvertFromSI(Convert.ToDouble(parameter.Value)), parameterDescription.Unit);
                            viewModel.SetInitialValue(value);
                        }
                    }
                    else if (parameterDescription.ValueType == typeof(int))
                    {
                        viewModel = new IntegerSyringeParameterViewModel(parameterDescription);
                        viewModel.SetInitialValue(parameter.Value);
                    }
                    else if (parameterDescription.ValueType == typeof(bool))
                    {
                        viewModel = new BooleanSyringeParameterViewModel(parameterDescription);
                        viewModel.SetInitialValue(parameter.Value);
                    }
                    else if (parameterDescription.ValueType == typeof(double))
                    {
                        viewModel = new DoubleSyringeParameterViewModel(parameterDescription);
                        viewModel.SetInitialValue(parameter.Value);
                    }
                    else
                    {
                        // Every type not matched above falls back to the string view model, and
                        // only this branch checks for temperature names.
                        viewModel = new StringSyringeParameterViewModel(parameterDescription);
                        viewModel.SetInitialValue(parameter.Value);
                        this.HandlingTemperatureValues(viewModel, parameterDescription);
                    }
                }
                viewModel.DisplayName = ModelTranslations.ResolveText(this.ResourceManager, description, parameterDescription.Name) ?? parameterDescription.Name;
                viewModel.ToolTip = ModelTranslations.ResolveText(this.ResourceManager, description, parameterDescription.Name, "HelpText") ?? string.Empty;
                viewModel.IsVisible = IsVisible(parameterDescription);
                this.SetGrouping(viewModel, group, parameterDescription.Sort);
            }
            catch (Exception e)
            {
                logger.Debug("Exception while creating Smart Syringe View Model. {0}", e.Message);
                logger.Debug("{0}", e.StackTrace);
                // Rethrowing with a bare throw keeps the original stack trace for the caller.
                throw;
            }
            return viewModel;
        }

        /// <summary>
        /// Gets the resource manager.
        /// </summary>
        /// <value>The resource manager.</value>
        private ResourceManager ResourceManager
        {
            get
            {
                // Display names and help texts all come from this one resource set.
                return CoreMachineObjectResources.ResourceManager;
            }
        }

        /// <summary>
        /// Get the value of Visible for viewmodel
        /// </summary>
        /// <param name="parameterDescription">parameter description</param>
        /// <returns></returns>
        public static bool IsVisible(IParameterDescription parameterDescription)
        {           
            // A parameter is visible only when the Public bit is set and its access level shares
            // at least one bit with AccessLevels.All.
            if (((parameterDescription.Visibility & VisibilityLevels.Public) == VisibilityLevels.Public)
                && ((parameterDescription.AccessLevel & AccessLevels.All) > 0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Marks the temperature parameters of the view model
        /// </summary>
        /// <param name="viewModel">view model</param>
        /// <param name="parameterDescription">parameter description</param>
        private void HandlingTemperatureValues(IToolParameter viewModel, IParameterDescription parameterDescription)
        {
            // Names must match exactly, including case, and the flag is only ever set, never
            // cleared.
            if (parameterDescription.Name.Equals("TempBelow50")
                       || parameterDescription.Name.Equals("TempBetween50_100")
                       || parameterDescription.Name.Equals("TempBetween100_150")
                       || parameterDescription.Name.Equals("TempAbove150"))
            {
                viewModel.IsTemperatureParameter = true;
            }
        }

        /// <summary>
        /// Setting grouping and index according to their group to differentiate parameters
        /// </summary>
        /// <param name="viewModel">view model</param>
        /// <param name="group">group to differentiate parameters</param>
        /// <param name="index">index to differentiate parameters</param>
        private void SetGrouping(IToolParameter viewModel, ToolParameterGroupEnumeration group, int index)
        {
            viewModel.Group = group;

            // The Sort value becomes DetailsIndex or GeneralIndex depending on the group; any
            // other group receives only the Group value itself.
            if (group.Equals(ToolParameterGroupEnumeration.Details))
            {
                viewModel.DetailsIndex = index;
            }
            else if (group.Equals(ToolParameterGroupEnumeration.General))
            {
                viewModel.GeneralIndex = index;
            }
        }
    }
}
