/*
 * Wraps a decap activity's three parameters over the keyed value store inherited from Activity:
 * the Target and Decapper module references and an integer DecapperIndex. Each typed property
 * reads through TryGetValue and writes through the indexer, using its own name as the key. A
 * matching _Definition property looks up the parameter definition under that same key. The three
 * constructors differ only in what they pass to the base class.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "DecapObject")]
    public class DecapObject : Activity
    {
        public DecapObject(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        internal DecapObject(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DecapObject()
        {
        }

        public static string TypeName
        {
            get
            {
                return "DecapObject";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Reflection reads only the attribute declared on this class, so element 0 is the
                // DriverModelObject attribute shown above.
                return typeof(DecapObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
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
                // When TryGetValue reports no value, the property returns null instead of
                // throwing, so callers can test for null to spot an unset parameter.
                if (TryGetValue("Target", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                // Writes under the same key the getter reads, and the string must also match the
                // name used in Target_Definition.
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
        /// Uncap/Decap tool to be used to deal with the cap of the vial.
        /// </summary>
        public IModuleReference Decapper
        {
            get
            {
                IModuleReference value;
                if (TryGetValue("Decapper", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                // Same key as the getter and as Decapper_Definition, so all three strings change
                // together.
                this["Decapper"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the Decapper property.
        /// </summary>
        public IParameterDefinition Decapper_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("Decapper");
            }
        }

        public int? DecapperIndex
        {
            get
            {
                int value;
                // An unset value yields a null int? rather than 0, so an index of 0 stays distinct
                // from no index at all.
                if (TryGetValue("DecapperIndex", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["DecapperIndex"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the DecapperIndex property.
        /// </summary>
        public IParameterDefinition DecapperIndex_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("DecapperIndex");
            }
        }
    }
}
