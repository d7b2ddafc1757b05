/*
 * Presents a syringe or fiber machine object as a SyringeType entry with volume, lengths, needle
 * and fiber details. Each getter reads the machine object on access and wraps the lookup in a try
 * block. A PalException becomes an empty string, or NaN for the raw SI volume, so a field that
 * cannot be read shows blank instead of breaking the view. Whether the entry counts as a syringe
 * depends on IsFiber, which its creator sets.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Controls.Wpf;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Resources;
using static Telbezo.Palplus.Resources.ResourcesWpfMapper;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel
{
    public class Syringe : SyringeType
    {
        public Syringe(IMachineObjectData machineObject)
        {
            MachineObject = machineObject;
            IsCurrent = false;
        }

        /// <summary>
        /// Syringe and fiber exclude each other: setting IsFiber to true makes IsSyringe false.
        /// </summary>
        public override bool IsSyringe
        {
            get
            {
                return !IsFiber;
            }
        }

        /// <summary>
        /// Overridden as an auto-property because the base setter throws NotImplementedException.
        /// </summary>
        public override bool IsFiber {get; set;}

        public bool IsCurrent
        {
            get;
            set;
        }

        /// <summary>
        /// Reads the "Name" value, which can differ from the machine object's Name returned by the
        /// base Name property.
        /// </summary>
        public string SyringeType
        {
            get
            {
                try
                {
                    return MachineObject.GetValue<string>("Name");
                }
                catch (PalException)
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Shown in µL, converted from the SI value. If the SI unit is cubic metres, a stored 1e-8
        /// becomes "10 µL".
        /// </summary>
        public override string SyringeVolume
        {
            get
            {
                try
                {
                    var quantity = MachineObject.GetQuantity("SyringeVolume");
                    return string.Format("{0} µL", UnitPool.GetUnit("µL").ConvertFromSI(quantity.ValueSI));
                }
                catch (PalException)
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Returns NaN rather than zero on failure, so callers must test with double.IsNaN; any
        /// comparison with NaN is false.
        /// </summary>
        public override double SyringeVolumeSI
        {
            get
            {
                try
                {
                    var quantity = MachineObject.GetQuantity("SyringeVolume");
                    return quantity.ValueSI;
                }
                catch (PalException)
                {
                    return double.NaN;
                }
            }
        }

        public override string NeedleLength
        {
            get
            {
                try
                {
                    var quantity = MachineObject.GetQuantity("NeedleLength");
                    return string.Format("{0} mm", UnitPool.GetUnit("mm").ConvertFromSI(quantity.ValueSI));
                }
                catch (PalException)
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Uses the same millimetre conversion as NeedleLength, applied to the scale length.
        /// </summary>
        public override string ScaleLength
        {
            get
            {
                try
                {
                    var quantity = MachineObject.GetQuantity("ScaleLength");
                    return string.Format("{0} mm", UnitPool.GetUnit("mm").ConvertFromSI(quantity.ValueSI));
                }
                catch (PalException)
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Read as a plain string value here, not looked up as an enum option.
        /// </summary>
        public override string PointStyle
        {
            get
            {
                try
                {
                    return MachineObject.GetValue<string>("PointStyle");
                }
                catch (PalException)
                {
                    return string.Empty;
                }
            }
        }

        public override string Gauge
        {
            get
            {
                try
                {
                    return MachineObject.GetValue<string>("Gauge");
                }
                catch (PalException)
                {
                    return string.Empty;
                }
            }
        }

        public override string FiberType
        {
            get
            {
                try
                {
                    return MachineObject.GetValue<string>("FiberType");
                }
                catch (PalException)
                {
                    return string.Empty;
                }
            }
        }

        public override string ToString()
        {
            return string.Format("Syringe:{0}", Name);
        }

        /// <summary>
        /// A selection flag for views; this class only stores it and never sets it.
        /// </summary>
        public bool IsSelected
        {
            get;
            set;
        }
    }
}
