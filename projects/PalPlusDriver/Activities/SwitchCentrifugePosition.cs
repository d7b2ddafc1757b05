/*
 * Typed wrapper for the activity registered as SwitchCentrifugePosition, holding a Target module
 * reference and an integer Index in the key-value store inherited from Activity. Both getters call
 * TryGetValue with their key and return null when it fails. Both setters write through the base
 * indexer. Target_Definition and Index_Definition look those same keys up in the activity's
 * definition, so each key string is spelled twice and the two must match.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System;

namespace Telbezo.Palplus.Integration.Driver.Activities
{


    /// <summary>
    /// The name must match the TypeName string.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "SwitchCentrifugePosition")]
    public class SwitchCentrifugePosition : Activity
    {


        /// <summary>
        /// Passes the direct execution session to the base class.
        /// </summary>
        public SwitchCentrifugePosition(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }


        /// <summary>
        /// Internal, so only this assembly can wrap existing ActivityData.
        /// </summary>
        internal SwitchCentrifugePosition(Telbezo.Palplus.PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }
        
        /// <summary>
        /// For creating the activity and filling Target and Index later.
        /// </summary>
        public SwitchCentrifugePosition()
        {
        }

        public static string TypeName
        {
            get
            {
                return "SwitchCentrifugePosition";
            }
        }
        
        /// <summary>
        /// Inherit is false, so only an attribute declared on this class is seen.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Indexing with [0] throws if the attribute is missing.
                return ((DriverModelObjectAttribute)(typeof(SwitchCentrifugePosition).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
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
            set
            {
                // Stores the reference as given, with no null check.
                this["Target"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Target_Definition
        {
            get
            {
                // Same "Target" key as the property above, so they change together.
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Target");
            }
        }
        
        public System.Nullable<int> Index
        {
            get
            {
                int returnValue;
                // Index is taken as given, with no bounds check. Unset reads as null.
                if (this.TryGetValue("Index", out returnValue))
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
                // Passes the int? to the indexer unchanged; null is written as null.
                this["Index"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Index_Definition
        {
            get
            {
                // Throws if Definition does not implement IParameterDefinitionContainer.
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Index");
            }
        }
    }
}
