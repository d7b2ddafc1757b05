/*
 * Declares the activity registered under the model name "AspirateSyringe" and exposes its four
 * Double parameters, Volume, FlowRate, OverfillRate and PullupDelay, as accessors bound to this
 * instance by string key.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "AspirateSyringe")]
    public class AspirateSyringe : ActivityData
    {
        /// <summary>
        /// Lets code in this assembly build the class around an existing ActivityData, which is
        /// handed to the base constructor.
        /// </summary>
        internal AspirateSyringe(ActivityData dataObject)
            : base(dataObject)
        {}

        public AspirateSyringe()
        {}

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Reflection runs again on every read. With inherit set to false, only the attribute
        /// declared on this class counts, and the [0] index throws if that attribute is removed.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(AspirateSyringe).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<Double> Volume
        {
            get
            {
                return new ParameterAccessor<Double>(this, "Volume");
            }
        }

        public ParameterAccessor<Double> FlowRate
        {
            get
            {
                return new ParameterAccessor<Double>(this, "FlowRate");
            }
        }

        public ParameterAccessor<Double> OverfillRate
        {
            get
            {
                return new ParameterAccessor<Double>(this, "OverfillRate");
            }
        }

        public ParameterAccessor<Double> PullupDelay
        {
            get
            {
                return new ParameterAccessor<Double>(this, "PullupDelay");
            }
        }
    }
}
