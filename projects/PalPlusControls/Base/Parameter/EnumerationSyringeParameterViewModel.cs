/*
 * Presents an enumerated parameter as a choice of option names. ParameterValue holds the selected
 * name; the constructor and SetInitialValue map raw enum values to names, and GetValue maps the
 * name back to its raw value. For the two status parameters, the EnumValues list shrinks according
 * to the current value, so only that value and the higher ones up to 2 stay selectable.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base.ParameterFramework;
using System.Linq;

namespace Telbezo.Palplus.Integration.Controls.Base.Parameter
{
    public class EnumerationSyringeParameterViewModel : ToolParameterViewModelBase
    {
        /// <summary>
        /// Kept alongside the base class's ParameterDescription, and both come from the same
        /// constructor argument.
        /// </summary>
        private readonly IParameterDescription parameterDescription;
        public int ParameterIndex { get; set; }
        private string errorMessage = string.Empty;

        public EnumerationSyringeParameterViewModel(IParameterDescription parameterDescription)
            : base(parameterDescription)
        {
            this.parameterDescription = parameterDescription;
            // The default's raw value is turned into its option name. Without a default, the first
            // name is chosen, or null when there are no names.
            if (parameterDescription.HasDefault)
            {
                ParameterValue = parameterDescription.EnumValues.GetEnumOptionName(parameterDescription.EnumValues.IndexOf(parameterDescription.DefaultValue));
            }
            else
            {
                ParameterValue = parameterDescription.EnumValues.EnumNames.ToList().FirstOrDefault();
            }
        }

        public override void SetInitialValue(object value)
        {
            if (value != null)
            {
                int index;

                try
                {
                    // When IndexOf throws ArgumentException, the method returns early and the
                    // value chosen in the constructor stays selected.
                    index = ParameterDescription.EnumValues.IndexOf(value);
                }
                catch (ArgumentException)
                {
                    return;
                }

                ParameterValue = ParameterDescription.EnumValues.GetEnumOptionName(index);
            }
            else
            {
                // A null value clears the selection, and GetValue then returns null as well.
                ParameterValue = null;
            }
        }

        public override bool CheckInputValue()
        {
            return true;
        }

        /// <summary>
        /// Getting all enum values based on parameter name
        /// </summary>

        public IEnumerable<string> EnumValues
        {
            get
            {
                // Only these two exact names get a filtered list; every other parameter sees all
                // names in alphabetical order.
                if (parameterDescription.Name.Equals("SyringeStatus") || parameterDescription.Name.Equals("SpmeStatus"))
                {
                    // The raw value of the current selection decides the filter. For example, a
                    // current value of 1 leaves only the options whose values are 1 or 2.
                    int paramValue = (int)ParameterDescription.EnumValues.GetValueByOptionName((string)ParameterValue);

                    if (paramValue == 0)
                    {
                        var disableTypes = parameterDescription.EnumValues.EnumValues.Where(x => x.Equals(0) || x.Equals(1) || x.Equals(2)).ToList();
                        if (disableTypes.Any())
                        {
                            var nameList = disableTypes.Select(x => parameterDescription.EnumValues.GetEnumOptionName(((int)x)));
                            // Filtered results keep the EnumNames order rather than the
                            // alphabetical order used further down.
                            return parameterDescription.EnumValues.EnumNames.Where(x => nameList.Contains(x));
                        }
                    }
                    
                    if  (paramValue == 1)
                    {
                        var disableTypes = parameterDescription.EnumValues.EnumValues.Where(x => x.Equals(1) || x.Equals(2)).ToList();
                        if (disableTypes.Any())
                        {
                            var nameList = disableTypes.Select(x => parameterDescription.EnumValues.GetEnumOptionName(((int)x)));
                            return parameterDescription.EnumValues.EnumNames.Where(x => nameList.Contains(x));
                        }
                    }
                    
                    if (paramValue == 2)
                    {
                        var disableTypes = parameterDescription.EnumValues.EnumValues.Where(x => x.Equals(2)).ToList();
                        if (disableTypes.Any())
                        {
                            var nameList = disableTypes.Select(x => parameterDescription.EnumValues.GetEnumOptionName(((int)x)));
                            return parameterDescription.EnumValues.EnumNames.Where(x => nameList.Contains(x));
                        }
                    }

                    // Reached for status values other than 0, 1 and 2, or when no option matches
                    // the filter.
                    return parameterDescription.EnumValues.EnumNames.OrderBy(p => p);
                }

                return parameterDescription.EnumValues.EnumNames.OrderBy(p => p);
            }
        }

        public override string GetError()
        {
            return errorMessage;
        }

        public override object GetValue()
        {
            if (ParameterValue == null)
            {
                return null;
            }

            return ParameterDescription.EnumValues.GetValueByOptionName((string)ParameterValue);
        }

        public object GetValueName (int value)
        {
            // Finds the position of the raw value among all values and uses that position as the
            // option index.
            var index = ParameterDescription.EnumValues.EnumValues.ToList().IndexOf(value);
            return ParameterDescription.EnumValues.GetEnumOptionName(index);
        }

        public bool IsStatus
        {
            get
            {
                // Uses the same name test as the filtering in EnumValues.
                return parameterDescription.Name.Equals("SyringeStatus") || parameterDescription.Name.Equals("SpmeStatus");
            }
        }
    }
}
