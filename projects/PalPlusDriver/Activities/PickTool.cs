/*
 * Typed wrapper for the activity registered as PickTool, holding one Slot module reference in the
 * key-value store inherited from Activity. Slot reads its key through TryGetValue and returns null
 * on a miss, writes through the base indexer, and Slot_Definition looks up the same key in the
 * activity's definition.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// The name must match the TypeName string.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "PickTool")]
    public class PickTool : Activity
    {


        /// <summary>
        /// Hands the direct execution session to the base class.
        /// </summary>
        public PickTool(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }


        /// <summary>
        /// Internal, so only this assembly can wrap existing ActivityData.
        /// </summary>
        internal PickTool(Telbezo.Palplus.PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }
        
        /// <summary>
        /// For creating the activity and choosing the slot later through the setter.
        /// </summary>
        public PickTool()
        {
        }

        public static string TypeName
        {
            get
            {
                return "PickTool";
            }
        }
        
        /// <summary>
        /// Inherit is false, so only an attribute declared on PickTool counts.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Throws if the attribute is removed.
                return ((DriverModelObjectAttribute)(typeof(PickTool).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
            }
        }
         

        public Telbezo.Palplus.Integration.Driver.IModuleReference Slot
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.IModuleReference returnValue;
                // The key here is "Slot", not "Target", and it must match Slot_Definition. Returns
                // null when unset.
                if (this.TryGetValue("Slot", out returnValue))
                {
                    return returnValue;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Stores the reference as given; null is not rejected here.
                this["Slot"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Slot_Definition
        {
            get
            {
                // Throws InvalidCastException if Definition is not a container.
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Slot");
            }
        }
    }
}
