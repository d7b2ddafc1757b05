using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Pauses the movement of the stirrer paddle.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "PauseStirrer")]
    public class PauseStirrer : Activity
    {
        /// <summary>
        /// Creates new activity object for use in a Direct session.
        /// </summary>
        /// <param name="directExecutionSession">Execution session.</param>
        public PauseStirrer(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Wraps an existing activity data object; only code in this assembly can build an activity
        /// this way.
        /// </summary>
        internal PauseStirrer(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new activity object with default settings. 
        /// </summary>
        public PauseStirrer()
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
                return "PauseStirrer";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(PauseStirrer).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }


        /// <summary>
        /// Stirrer module of type: PortSelectionValveLabware.
        /// </summary>
        public IModuleReference Stirrer
        {
            get
            {
                IModuleReference result;
                // Null means no stirrer module is set; the module type is not checked here.
                if (TryGetValue<IModuleReference>("Stirrer", out result))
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
                this["Stirrer"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the Stirrer parameter of the PauseStirrer activity.
        /// </summary>
        public IParameterDefinition Stirrer_Definition
        {
            get
            {
                // The key must match the Stirrer property key for the metadata to describe that
                // parameter.
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("Stirrer");
            }
        }
    }
}
