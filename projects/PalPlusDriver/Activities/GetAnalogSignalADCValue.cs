using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Gets Analog Signal ADC value.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "GetAnalogSignalADCValue")]
    public class GetAnalogSignalADCValue : Activity
    {
        /// <summary>
        /// Creates new activity object for use in a Direct session.
        /// </summary>
        /// <param name="directExecutionSession">Execution session.</param>
        public GetAnalogSignalADCValue(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Wraps an existing activity data object; only code in this assembly can build an activity
        /// this way.
        /// </summary>
        internal GetAnalogSignalADCValue(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new activity object with default settings. 
        /// </summary>
        public GetAnalogSignalADCValue()
        {
        }

        /// <summary>
        /// Activity type name.
        /// </summary>
        public new static string TypeName
        {
            get
            {
                // Must match the name in the DriverModelObject attribute above, since both
                // identify the same activity type.
                return "GetAnalogSignalADCValue";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(GetAnalogSignalADCValue).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }


        /// <summary>
        /// Signal is of analog signal type to be routed.
        /// </summary>
        public IModuleReference Signal
        {
            get
            {
                IModuleReference result;
                // Null means no signal module is set; the getter does not check the module type.
                if (TryGetValue<IModuleReference>("Signal", out result))
                {
                    return result;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["Signal"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the Signal parameter of the GetAnalogSignalADCValue activity.
        /// </summary>
        public IParameterDefinition Signal_Definition
        {
            get
            {
                // The key must match the Signal property key for the metadata to describe that
                // parameter.
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("Signal");
            }
        }
    }
}
