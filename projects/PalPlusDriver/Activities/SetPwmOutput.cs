/*
 * Typed wrapper for the activity registered as SetPwmOutput, carrying five parameters in the
 * key-value store inherited from Activity: a Target module reference, an integer Index, and the
 * Voltage, BurstVoltage and BurstDuration quantities. Each getter asks TryGetValue for its own key
 * and returns null when that fails, so an unset parameter is never reported as zero. Each setter
 * writes through the base indexer under the same key with no validation here. Each _Definition
 * property fetches the parameter of that name from the activity's definition, which is why a key
 * string must change in both places at once.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System;

namespace Telbezo.Palplus.Integration.Driver.Activities
{





    /// <summary>
    /// The name must match the TypeName string.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "SetPwmOutput")]
    public class SetPwmOutput : Activity
    {


        /// <summary>
        /// Passes the direct execution session to the base class and adds nothing else.
        /// </summary>
        public SetPwmOutput(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }


        /// <summary>
        /// Internal, so only this assembly can wrap existing ActivityData.
        /// </summary>
        internal SetPwmOutput(Telbezo.Palplus.PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }
        
        /// <summary>
        /// For building the activity first and setting the outputs through the setters afterwards.
        /// </summary>
        public SetPwmOutput()
        {
        }

        /// <summary>
        /// Constant name matching the attribute argument, readable without reflection.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return "SetPwmOutput";
            }
        }
        
        /// <summary>
        /// Inherit is false, so only an attribute declared on SetPwmOutput itself is returned.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Indexing with [0] throws if the attribute is removed.
                return ((DriverModelObjectAttribute)(typeof(SetPwmOutput).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
            }
        }
         

        public Telbezo.Palplus.Integration.Driver.IModuleReference Target
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.IModuleReference returnValue;
                // A failed lookup gives null rather than throwing, so an unset Target shows up
                // only when a caller checks for null.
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
                // The reference goes to the store as given, null included.
                this["Target"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Target_Definition
        {
            get
            {
                // Same "Target" key as the property above.
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Target");
            }
        }
        
        public System.Nullable<int> Index
        {
            get
            {
                int returnValue;
                // Index is stored unvalidated. Negative or out-of-range values are accepted at
                // this level, and unset reads as null.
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
                // Passes the int? straight to the indexer, so null is written as null.
                this["Index"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Index_Definition
        {
            get
            {
                // Shares the "Index" key with the property above.
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Index");
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Voltage
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity returnValue;
                // Quantity is a reference type, so null means the voltage was never set.
                if (this.TryGetValue("Voltage", out returnValue))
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
                // Stores the Quantity reference without checking its sign or size.
                this["Voltage"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Voltage_Definition
        {
            get
            {
                // Shares the "Voltage" key with the property above.
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Voltage");
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity BurstVoltage
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity returnValue;
                // BurstVoltage and BurstDuration are stored independently. Nothing here requires
                // both of them, or requires neither.
                if (this.TryGetValue("BurstVoltage", out returnValue))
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
                // Writes only BurstVoltage; BurstDuration keeps whatever it held before.
                this["BurstVoltage"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition BurstVoltage_Definition
        {
            get
            {
                // Shares the "BurstVoltage" key with the property above.
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("BurstVoltage");
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity BurstDuration
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity returnValue;
                // A missing burst duration reads as null, not as zero.
                if (this.TryGetValue("BurstDuration", out returnValue))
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
                // Stores the duration as given, with no lower bound enforced here.
                this["BurstDuration"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition BurstDuration_Definition
        {
            get
            {
                // The key must stay "BurstDuration" to match the property above.
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("BurstDuration");
            }
        }
    }
}
