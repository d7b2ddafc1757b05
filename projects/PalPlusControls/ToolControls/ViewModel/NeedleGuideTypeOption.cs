using System;
using Telbezo.Palplus.Integration.Driver.Controls;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel
{
    /// <summary>
    /// Implements the viewmodel for the NeedleGuideTypeOption.
    /// </summary>
    public class NeedleGuideTypeOption : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NeedleGuideTypeOption"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public NeedleGuideTypeOption(string name, int value)
        {
            Name = name;
            // Both values are stored unchecked, so any name and any int are accepted.
            OptionValue = value;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the Option value. The Integer value of MachineConstant oC_Tool_lNeedleGuideType.
        /// </summary>
        /// <value>
        /// The option value.
        /// </value>
        public int OptionValue { get; set; }

        public override String ToString()
        {
            // For example, name "A" with value 2 gives "NeedleGuideTypeOption:A [2]". A null name
            // is formatted as empty.
            return String.Format("NeedleGuideTypeOption:{0} [{1}]", Name, OptionValue);
        }



    }
}
