/*
 * Typed wrapper for the activity registered as SwitchDilutorValve, holding a Dilutor module
 * reference and an integer ValvePosition in the key-value store inherited from Activity. Each
 * getter turns a failed TryGetValue into null, and each setter writes through the base indexer
 * under the same key. The two _Definition properties fetch the matching entries from the
 * activity's definition, so each key string must stay the same in both places.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System;

namespace Telbezo.Palplus.Integration.Driver.Activities
{


    /// <summary>
    /// The name must match the TypeName string.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "SwitchDilutorValve")]
    public class SwitchDilutorValve : Activity
    {


        /// <summary>
        /// Hands the direct execution session to the base class.
        /// </summary>
        public SwitchDilutorValve(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }


        /// <summary>
        /// Internal, so only this assembly can wrap existing ActivityData.
        /// </summary>
        internal SwitchDilutorValve(Telbezo.Palplus.PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }
        
        /// <summary>
        /// For creating the activity and setting the dilutor and valve position afterwards.
        /// </summary>
        public SwitchDilutorValve()
        {
        }

        public static string TypeName
        {
            get
            {
                return "SwitchDilutorValve";
            }
        }
        
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Inherit is false, and the [0] index throws IndexOutOfRangeException if no
                // DriverModelObjectAttribute is declared on this class.
                return ((DriverModelObjectAttribute)(typeof(SwitchDilutorValve).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
            }
        }
         

        public Telbezo.Palplus.Integration.Driver.IModuleReference Dilutor
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.IModuleReference returnValue;
                // Returns null when no dilutor has been set.
                if (this.TryGetValue("Dilutor", out returnValue))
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
                this["Dilutor"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Dilutor_Definition
        {
            get
            {
                // Same "Dilutor" key as the property above.
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Dilutor");
            }
        }
        
        public System.Nullable<int> ValvePosition
        {
            get
            {
                int returnValue;
                // No range check happens here. Any int is stored as given, and an unset position
                // reads as null.
                if (this.TryGetValue("ValvePosition", out returnValue))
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
                // Writes the int? unchanged, so null is stored as null and any number is accepted.
                this["ValvePosition"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition ValvePosition_Definition
        {
            get
            {
                // Throws InvalidCastException if Definition is not an
                // IParameterDefinitionContainer.
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("ValvePosition");
            }
        }
    }
}
