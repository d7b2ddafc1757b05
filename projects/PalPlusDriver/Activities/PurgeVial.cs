/*
 * Models a vial purge activity with three parameters: a Target module reference, plus PurgeTime
 * and PenetrationDepth, both Quantity. The values live in the keyed store inherited from Activity.
 * Each typed getter calls TryGetValue with the property's name and returns null when it fails, and
 * each setter writes back through the indexer under that name. The _Definition properties fetch
 * parameter definitions with the same strings, so each name appears three times and all three must
 * agree.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "PurgeVial")]
    public class PurgeVial : Activity
    {
        public PurgeVial(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Builds the activity around existing ActivityData instead of a session; it is internal,
        /// so only code in this assembly can call it.
        /// </summary>
        internal PurgeVial(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PurgeVial()
        {
        }

        public static string TypeName
        {
            get
            {
                return "PurgeVial";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Inherit is false, so only the attribute declared on this class is read and
                // element 0 is the DriverModelObject attribute above.
                return typeof(PurgeVial).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Target
        /// </summary>
        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                // Returning null for an unset Target lets callers detect a missing reference
                // before using it.
                if (TryGetValue("Target", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["Target"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the Target property.
        /// </summary>
        public IParameterDefinition Target_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("Target");
            }
        }

        /// <summary>
        /// Time for which to perform the purge.
        /// </summary>
        public Quantity PurgeTime
        {
            get
            {
                Quantity value;
                // Null here means no purge time was stored, which differs from a stored
                // zero-length Quantity.
                if (TryGetValue("PurgeTime", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["PurgeTime"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the PurgeTime property.
        /// </summary>
        public IParameterDefinition PurgeTime_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("PurgeTime");
            }
        }

        /// <summary>
        /// Distance to lower to during purge operation.
        /// </summary>
        public Quantity PenetrationDepth
        {
            get
            {
                Quantity value;
                if (TryGetValue("PenetrationDepth", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                // Stored under "PenetrationDepth", the key that both the getter and
                // PenetrationDepth_Definition use.
                this["PenetrationDepth"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the PenetrationDepth property.
        /// </summary>
        public IParameterDefinition PenetrationDepth_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("PenetrationDepth");
            }
        }
    }
}
