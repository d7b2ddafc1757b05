/*
 * Declares the UnscrewCap activity, whose parameters Target, Retighten and SlipCheck are exposed
 * as typed properties over the string-keyed store of the Activity base class. Each getter asks
 * TryGetValue for its key and returns null when nothing is stored, and each setter writes through
 * the indexer with the same key. Each _Definition property fetches the matching parameter
 * definition from the activity's Definition.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System;

namespace Telbezo.Palplus.Integration.Driver.Activities
{



    [DriverModelObject(DriverModelObjectType.Activity, "UnscrewCap")]
    public class UnscrewCap : Activity
    {


        /// <summary>
        /// Creates the activity bound to a direct execution session, which is passed unchanged to
        /// the Activity base constructor.
        /// </summary>
        public UnscrewCap(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }


        internal UnscrewCap(Telbezo.Palplus.PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }
        
        /// <summary>
        /// The base class's parameterless constructor runs implicitly here.
        /// </summary>
        public UnscrewCap()
        {
        }

        public static string TypeName
        {
            get
            {
                return "UnscrewCap";
            }
        }
        
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Index 0 depends on the DriverModelObject attribute on this class; passing false
                // skips any attributes inherited from Activity.
                return ((DriverModelObjectAttribute)(typeof(UnscrewCap).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
            }
        }
         

        public Telbezo.Palplus.Integration.Driver.IModuleReference Target
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.IModuleReference returnValue;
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
                this["Target"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Target_Definition
        {
            get
            {
                // The cast to IParameterDefinitionContainer throws InvalidCastException if
                // Definition does not implement that interface.
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Target");
            }
        }
        
        /// <summary>
        /// Retighten and SlipCheck follow one pattern: a null result means the key is unset, while
        /// a stored true or false comes back unchanged.
        /// </summary>
        public System.Nullable<bool> Retighten
        {
            get
            {
                bool returnValue;
                if (this.TryGetValue("Retighten", out returnValue))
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
                this["Retighten"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Retighten_Definition
        {
            get
            {
                // This key must stay identical to the one Retighten uses, or the definition lookup
                // and the stored value would refer to different parameters.
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Retighten");
            }
        }
        
        public System.Nullable<bool> SlipCheck
        {
            get
            {
                bool returnValue;
                if (this.TryGetValue("SlipCheck", out returnValue))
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
                this["SlipCheck"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition SlipCheck_Definition
        {
            get
            {
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("SlipCheck");
            }
        }
    }
}
