/*
 * Carries two optional parameters for a depenetrate activity, a WipeOff flag and a DepthReduction
 * quantity, stored in the keyed values inherited from Activity. Each property pairs a getter that
 * returns null when nothing is stored with a setter on the same key. Each also has a _Definition
 * companion that reads the parameter definition by that key.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "Depenetrate")]
    public class Depenetrate : Activity
    {
        public Depenetrate(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        internal Depenetrate(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Depenetrate()
        {
        }

        public static string TypeName
        {
            get
            {
                // Repeats the name from the DriverModelObject attribute as a separate literal, so
                // a rename has to touch both.
                return "Depenetrate";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(Depenetrate).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Determine if wipe off.
        /// </summary>
        public bool? WipeOff
        {
            get
            {
                bool value;
                // A nullable bool keeps three states: true, false, and null when WipeOff was never
                // stored.
                if (TryGetValue("WipeOff", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                // Stores under "WipeOff", the key both the getter and WipeOff_Definition use.
                this["WipeOff"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the WipeOff property.
        /// </summary>
        public IParameterDefinition WipeOff_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("WipeOff");
            }
        }

        /// <summary>
        /// Distance measured from zero (zero reference Z of all Objects), positive up negative down
        /// </summary>
        public Quantity DepthReduction
        {
            get
            {
                Quantity value;
                // The Quantity is returned as stored; null means nothing was stored, which differs
                // from a stored zero distance.
                if (TryGetValue("DepthReduction", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                // Uses the same key as DepthReduction_Definition, so renaming requires changing
                // both strings.
                this["DepthReduction"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the DepthReduction property.
        /// </summary>
        public IParameterDefinition DepthReduction_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("DepthReduction");
            }
        }
    }
}
