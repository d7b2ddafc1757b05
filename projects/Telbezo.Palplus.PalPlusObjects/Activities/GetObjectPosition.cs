/*
 * Declares the activity registered as "GetObjectPosition", with two MachineObjectReference
 * parameters, Target and ChildTarget, and an Int32 Index, each bound to this instance by its
 * string key.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "GetObjectPosition")]
    public class GetObjectPosition : ActivityData
    {
        /// <summary>
        /// Builds the class from an existing ActivityData passed to the base constructor; it is
        /// reachable only inside this assembly.
        /// </summary>
        internal GetObjectPosition(ActivityData dataObject)
            : base(dataObject)
        {}

        public GetObjectPosition()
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
                // Reads the attribute by reflection every time. With inherit false, a subclass
                // would not see this attribute, and [0] throws when none is found.
                return typeof(GetObjectPosition).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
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

        /// <summary>
        /// Uses its own key, "ChildTarget", which is separate from "Target" although both have the
        /// same type; every read returns a new accessor.
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> ChildTarget
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "ChildTarget");
            }
        }
    }
}
