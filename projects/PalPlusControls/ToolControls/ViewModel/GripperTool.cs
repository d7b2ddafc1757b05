/*
 * Presents a gripper machine object as a SyringeType entry with its grip settings formatted for
 * display. Each property reads from the machine object when it is accessed, so no value is cached.
 * Name is overridden but returns the same machine object name as the base does.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Controls.Wpf;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Resources;
using static Telbezo.Palplus.Resources.ResourcesWpfMapper;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel
{
    public class GripperTool : SyringeType
    {
        public GripperTool(IMachineObjectData machineObject)
        {
            MachineObject = machineObject;
            IsCurrent = false;
        }

        public bool IsCurrent
        {
            get;
            set;
        }

        public override string Name
        {
            get
            {
                return MachineObject.Name;
            }
        }

        /// <summary>
        /// Exposed as MagnetAttachment but read from the "MagneticAttachment" value.
        /// </summary>
        public bool MagnetAttachment
        {
            get
            {
                return MachineObject.GetValue<bool>("MagneticAttachment");
            }
        }

        /// <summary>
        /// The stored quantity is converted from its SI value into the pool's "N" unit and printed
        /// with a fixed " N" suffix.
        /// </summary>
        public string DefaultGripForce
        {
            get
            {
                var quantity = MachineObject.GetQuantity("DefaultGripForce");
                return string.Format("{0} N",UnitPool.GetUnit("N").ConvertFromSI(quantity.ValueSI));
            }
        }

        public string DefaultGripDirection
        {
            get
            {
                IParameter param = MachineObject.GetParameter("DefaultGripDirection");
                return GetEnumOptionName(param);

            }
        }

        public bool TeachingAllowed
        {
            get
            {
                return MachineObject.GetValue<bool>("TeachingAllowed");

            }
        }

        public bool IsSelected
        {
            get;
            set;
        }

        /// <summary>
        /// Looks up the index of the current value among the enum values and returns the option
        /// name at that index.
        /// </summary>
        private string GetEnumOptionName(IParameter parameter)
        {
            var index = parameter.ParameterDescription.EnumValues.IndexOf(parameter.Value);
            return parameter.ParameterDescription.EnumValues.GetEnumOptionName(index);
        }

        public override string ToString()
        {
            return string.Format("GripperTool:{0}", Name);
        }

    }
}
