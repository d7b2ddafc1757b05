/*
 * Declares the activity registered as "GetActualVolume", which takes a MachineObjectReference
 * Target and an Int32 Index through ParameterAccessor properties.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "GetActualVolume")]
    public class GetActualVolume : ActivityData
    {
        /// <summary>
        /// Only code in this assembly can wrap an existing ActivityData this way; the object goes
        /// to the base constructor unchanged by this class.
        /// </summary>
        internal GetActualVolume(ActivityData dataObject)
            : base(dataObject)
        {}

        public GetActualVolume()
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
                // Reflection runs on each call, inherited attributes are ignored, and the [0]
                // index throws if the attribute is removed.
                return typeof(GetActualVolume).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }

        public ParameterAccessor<Int32> Index
        {
            get
            {
                return new ParameterAccessor<Int32>(this, "Index");
            }
        }
    }
}
