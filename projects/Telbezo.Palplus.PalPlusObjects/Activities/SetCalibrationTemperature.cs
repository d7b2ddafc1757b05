/*
 * Declares the activity registered as "SetCalibrationTemperature", with a MachineObjectReference
 * Target and an Int32 CalibrationPoint, each read through a ParameterAccessor keyed by its name.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "SetCalibrationTemperature")]
    public class SetCalibrationTemperature : ActivityData
    {
        /// <summary>
        /// Wraps an existing ActivityData through the base constructor; only this assembly can call
        /// it.
        /// </summary>
        internal SetCalibrationTemperature(ActivityData dataObject)
            : base(dataObject)
        {}

        public SetCalibrationTemperature()
        {}

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reflection runs on each read, and [0] throws if the attribute is removed. The as
                // cast cannot give null here, because the type filter returns only
                // ModelObjectAttribute instances.
                return typeof(SetCalibrationTemperature).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }

        public ParameterAccessor<Int32> CalibrationPoint
        {
            get
            {
                return new ParameterAccessor<Int32>(this, "CalibrationPoint");
            }
        }
    }
}
