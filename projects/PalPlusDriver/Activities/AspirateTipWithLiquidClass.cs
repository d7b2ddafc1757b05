/*
 * Wraps one activity as a typed object whose four parameters, Target, Index, Volume and UseLLD,
 * live in the key-value store inherited from Activity. Each getter asks TryGetValue for its key
 * and turns a miss into null. Each setter writes through the base indexer under the same key. Each
 * _Definition property looks that key up in the activity's definition. A property and its
 * definition agree only because they spell the same string, so both must change together.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System;

namespace Telbezo.Palplus.Integration.Driver.Activities
{


    /// <summary>
    /// The name must match the TypeName string.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "AspirateTipWithLiquidClass")]
    public class AspirateTipWithLiquidClass : Activity
    {


        /// <summary>
        /// Passes the direct execution session to the base class and adds no setup of its own.
        /// </summary>
        public AspirateTipWithLiquidClass(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }


        /// <summary>
        /// Hands existing ActivityData to the base class; being internal, only code in this
        /// assembly can wrap stored data this way.
        /// </summary>
        internal AspirateTipWithLiquidClass(Telbezo.Palplus.PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }
        
        /// <summary>
        /// Runs the base default constructor, for code that builds the activity first and fills its
        /// parameters through the setters afterwards.
        /// </summary>
        public AspirateTipWithLiquidClass()
        {
        }

        /// <summary>
        /// Returns a constant, so reading the name needs no reflection, unlike Metadata.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return "AspirateTipWithLiquidClass";
            }
        }
        
        /// <summary>
        /// GetCustomAttributes is called with inherit set to false, so only an attribute declared
        /// on this class itself counts, not one on Activity.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Indexing with [0] throws if the attribute is removed.
                return ((DriverModelObjectAttribute)(typeof(AspirateTipWithLiquidClass).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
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
            // Writes through the base indexer with no null or type check here, so assigning null
            // hands null to the store.
            set
            {
                this["Target"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Target_Definition
        {
            get
            {
                // Uses the same "Target" key as the property above; renaming only one of them
                // leaves the value and its definition describing different parameters.
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Target");
            }
        }
        
        public System.Nullable<int> Index
        {
            get
            {
                int returnValue;
                // Index is not range-checked here, and unset reads as null.
                if (this.TryGetValue("Index", out returnValue))
                {
                    return returnValue;
                }
                else
                {
                    return null;
                }
            }
            // The int? goes to the indexer as given, null included, with no range check here.
            set
            {
                this["Index"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Index_Definition
        {
            get
            {
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Index");
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity returnValue;
                // Volume is null when not set. No zero or negative check happens at this level.
                if (this.TryGetValue("Volume", out returnValue))
                {
                    return returnValue;
                }
                else
                {
                    return null;
                }
            }
            // Stores the Quantity reference as given.
            set
            {
                this["Volume"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Volume_Definition
        {
            get
            {
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Volume");
            }
        }
        
        public System.Nullable<bool> UseLLD
        {
            get
            {
                bool returnValue;
                // Null means UseLLD was never set, which is distinct from an explicit false.
                if (this.TryGetValue("UseLLD", out returnValue))
                {
                    return returnValue;
                }
                else
                {
                    return null;
                }
            }
            // Writing false stores an explicit false, which the getter then returns instead of
            // null.
            set
            {
                this["UseLLD"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition UseLLD_Definition
        {
            get
            {
                // The key must stay "UseLLD" to match the property above. The cast throws if
                // Definition is not a container.
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("UseLLD");
            }
        }
    }
}
