/*
 * Describes a standby temperature activity with three parameters: the Target module, the
 * StandbyTemperature as a Quantity and a CommitImmediately flag. Each is kept in the keyed values
 * inherited from Activity. Each is read with TryGetValue and written with the indexer under the
 * property's own name, and returns null when nothing is stored. The matching _Definition
 * properties look up parameter definitions by those same names, so the getter, setter and
 * definition strings have to stay identical.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "SetStandbyTemperature")]
    public class SetStandbyTemperature : Activity
    {
        /// <summary>
        /// Hands the session to Activity; the public parameterless constructor and the internal
        /// ActivityData one are the other two ways to build it.
        /// </summary>
        public SetStandbyTemperature(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        internal SetStandbyTemperature(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SetStandbyTemperature()
        {
        }

        public static string TypeName
        {
            get
            {
                // Repeats the name from the DriverModelObject attribute above as a separate
                // literal, so a rename has to touch both.
                return "SetStandbyTemperature";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(SetStandbyTemperature).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Target module
        /// </summary>
        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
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
        /// Standby temperature of the target module
        /// </summary>
        public Quantity StandbyTemperature
        {
            get
            {
                Quantity value;
                // Null means no temperature was stored, which is not the same as a stored value of
                // zero.
                if (TryGetValue("StandbyTemperature", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["StandbyTemperature"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the StandbyTemperature property.
        /// </summary>
        public IParameterDefinition StandbyTemperature_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("StandbyTemperature");
            }
        }

        /// <summary>
        /// If enabled, target temperature is committed immediately, otherwise at the end of system run
        /// </summary>
        public bool? CommitImmediately
        {
            get
            {
                bool value;
                // An unset flag comes back as null rather than false, so callers can tell an unset
                // flag from one that was explicitly disabled.
                if (TryGetValue("CommitImmediately", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["CommitImmediately"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the CommitImmediately property.
        /// </summary>
        public IParameterDefinition CommitImmediately_Definition
        {
            get
            {
                // Uses the same key as the property, so the definition describes the value that
                // CommitImmediately reads and writes.
                return Definition.GetParameterDefinition("CommitImmediately");
            }
        }
    }
}
