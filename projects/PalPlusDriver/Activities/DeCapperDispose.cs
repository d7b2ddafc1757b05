/*
 * Typed wrapper for the activity registered as DeCapperDispose, holding a single Target module
 * reference in the key-value store inherited from Activity. Target reads its key with TryGetValue
 * and returns null on a miss, writes through the base indexer, and Target_Definition fetches the
 * matching entry from the activity's definition by the same key string.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// The name must match the TypeName string.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "DeCapperDispose")]
    public class DeCapperDispose : Activity
    {


        /// <summary>
        /// Binds the activity to a direct execution session through the base constructor.
        /// </summary>
        public DeCapperDispose(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }


        /// <summary>
        /// Internal, so wrapping existing ActivityData is open only to this assembly.
        /// </summary>
        internal DeCapperDispose(Telbezo.Palplus.PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }
        
        /// <summary>
        /// For building the activity first and setting Target afterwards.
        /// </summary>
        public DeCapperDispose()
        {
        }

        public static string TypeName
        {
            get
            {
                return "DeCapperDispose";
            }
        }
        
        /// <summary>
        /// Inherit is false, so an attribute on Activity would not be found here.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Throws if the DriverModelObject attribute is missing.
                return ((DriverModelObjectAttribute)(typeof(DeCapperDispose).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
            }
        }
         

        public Telbezo.Palplus.Integration.Driver.IModuleReference Target
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.IModuleReference returnValue;
                // Returns null when Target is unset.
                if (this.TryGetValue("Target", out returnValue))
                {
                    return returnValue;
                }
                else
                {
                    return null;
                }
            }
            // Assigns through the base indexer with no null check, so null is stored as given.
            set
            {
                this["Target"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Target_Definition
        {
            get
            {
                // Throws InvalidCastException if Definition does not implement the container
                // interface.
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Target");
            }
        }
    }
}
