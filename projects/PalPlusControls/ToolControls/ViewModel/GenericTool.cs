/*
 * Presents a generic tool machine object as a SyringeType entry and reads its fields live from
 * that object on each access. It reports IsGenericTool as true. Two enum parameters are shown by
 * their option names, and the "Name" value is shown as the tool type. IsCurrent starts false and
 * is set by callers.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Controls.Wpf;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Resources;
using static Telbezo.Palplus.Resources.ResourcesWpfMapper;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel
{
    public class GenericTool : SyringeType
    {
        public GenericTool(IMachineObjectData machineObject)
        {
            MachineObject = machineObject;
            IsCurrent = false;
        }

        public override bool IsGenericTool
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

        public string PlungerPresent
        {
            get
            {
                IParameter param = MachineObject.GetParameter("PlungerPresent");
                return GetEnumOptionName(param);
            }
        }

        public string DriveWHomingDirection
        {
            get
            {
                IParameter param = MachineObject.GetParameter("DriveWHomingDirection");
                return GetEnumOptionName(param);
            }
        }

        /// <summary>
        /// This reads the machine object's "Name" value, not the object's own Name, which the base
        /// Name and ToString use.
        /// </summary>
        public string GenericToolType
        {
            get
            {
                    return MachineObject.GetValue<string>("Name");
            }
        }

        public override string ToString()
        {
            return string.Format("GenericTool:{0}", Name);
        }

        /// <summary>
        /// Finds the position of the current value within the parameter's enum values and returns
        /// the option name at that position, so the text shown follows the parameter description.
        /// </summary>
        private string GetEnumOptionName(IParameter parameter)
        {
            var index = parameter.ParameterDescription.EnumValues.IndexOf(parameter.Value);
            return parameter.ParameterDescription.EnumValues.GetEnumOptionName(index);
        }
    }
}
