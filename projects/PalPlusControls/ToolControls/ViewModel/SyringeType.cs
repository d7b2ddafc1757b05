/*
 * Base view model for the tool entries shown in views: syringes, needles, grippers and generic
 * tools. It holds the machine object that subclasses read from and supplies defaults for
 * everything else. Every type flag defaults to false, the text fields to empty strings and the SI
 * volume to NaN. A view can therefore bind to any entry, and only overridden members show real
 * values.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Controls.Wpf;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Resources;
using static Telbezo.Palplus.Resources.ResourcesWpfMapper;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel
{
    public abstract class SyringeType : ViewModelBase
    {
        private IMachineObjectData machineObject;

        /// <summary>
        /// Internal, so only this assembly can set the backing object; the subclasses assign it in
        /// their constructors.
        /// </summary>
        internal IMachineObjectData MachineObject
        {
            get
            {
                return machineObject;
            }

            set
            {
                machineObject = value;
            }
        }

        /// <summary>
        /// The base setter throws NotImplementedException, so only a subclass that overrides the
        /// setter, such as Syringe, can be marked as a fiber.
        /// </summary>
        public virtual  bool IsFiber
        {
            get
            {
                return false;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public virtual bool IsSyringe
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsNeedle
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsGenericTool
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the machine object directly, so accessing this before MachineObject is set throws
        /// a NullReferenceException.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return machineObject.Name;
            }
        }

        /// <summary>
        /// NaN means there is no volume; test it with double.IsNaN, because NaN never equals
        /// itself.
        /// </summary>
        public virtual double SyringeVolumeSI
        {
            get
            {
                return double.NaN;
            }
        }

        public virtual string SyringeVolume
        {
            get
            {
                return string.Empty;
            }
        }

        public virtual string NeedleLength
        {
            get
            {
                return string.Empty;
            }
        }

        public virtual string ScaleLength
        {
            get
            {
                return string.Empty;
            }
        }

        public virtual string PointStyle
        {
            get
            {
                return string.Empty;
            }
        }

        public virtual string Gauge
        {
            get
            {
                return string.Empty;
            }
        }

        public virtual string FiberType
        {
            get
            {
                return string.Empty;
            }
        }
    }
}
