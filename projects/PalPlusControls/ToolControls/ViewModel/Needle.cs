/*
 * Presents a needle machine object as a SyringeType entry and overrides the needle fields that the
 * base leaves empty. IsNeedle is true. Length, point style and gauge are read from the machine
 * object on each access.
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
    public class Needle : SyringeType
    {
        public Needle(IMachineObjectData machineObject)
        {
            MachineObject = machineObject;
            IsCurrent = false;
        }

        public override bool IsNeedle
        {
            get
            {
                return true;
            }
        }

        public bool IsCurrent
        {
            get;
            set;
        }

        /// <summary>
        /// Converts the SI quantity through the pool's "mm" unit. A stored SI value of 0.05 shows
        /// as "50 mm" when that unit scales metres by 1000.
        /// </summary>
        public override string NeedleLength
        {
            get
            {
                var quantity = MachineObject.GetQuantity("NeedleLength");
                return string.Format("{0} mm", UnitPool.GetUnit("mm").ConvertFromSI(quantity.ValueSI));
            }
        }

        /// <summary>
        /// Point style here is an enum parameter shown by its option name, whereas Syringe reads it
        /// as a plain string value.
        /// </summary>
        public override string PointStyle
        {
            get
            {
                IParameter param = MachineObject.GetParameter("PointStyle");
                return GetEnumOptionName(param);

            }
        }

        public override string Gauge
        {
            get
            {
                return MachineObject.GetValue<string>("Gauge");

            }
        }

        public override string ToString()
        {
            return string.Format("Needle:{0}", Name);
        }

        /// <summary>
        /// Returns the option name at the position of the current value within the parameter's enum
        /// values.
        /// </summary>
        private string GetEnumOptionName(IParameter parameter)
        {
            var index = parameter.ParameterDescription.EnumValues.IndexOf(parameter.Value);
            return parameter.ParameterDescription.EnumValues.GetEnumOptionName(index);
        }
    }
}
