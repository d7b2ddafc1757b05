/*
 * Models the GSTReleaseObject activity with two quantity parameters, a retract distance after and
 * a magnet delay, kept in the base Activity's keyed parameter store. Getters return null when
 * TryGetValue finds no value for their key, and setters write through the indexer. The _Definition
 * properties fetch each parameter's definition by the same key.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Metadata indexes element [0] of this attribute lookup, so that getter depends on the
    /// attribute staying on the class.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "GSTReleaseObject")]
    public class GSTReleaseObject : Activity
    {
        public GSTReleaseObject(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        internal GSTReleaseObject(ActivityData dataObject) : base(dataObject)
        {
        }

        public GSTReleaseObject() : base()
        {
            
        }


        // Type name.
        public static string TypeName { get { return "GSTReleaseObject"; } }

        // Meta data.
        static DriverModelObjectAttribute Metadata { get { return (DriverModelObjectAttribute)typeof(GSTReleaseObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; } }

        // Retract Distance After [quantity].
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity RetractDistanceAfter { get { if (TryGetValue("RetractDistanceAfter", out Telbezo.Palplus.Integration.Driver.Entities.Quantity value)) return value; else return null; } set { this["RetractDistanceAfter"] = value; } }
        /// <summary>
        /// The "RetractDistanceAfter" key and its definition accessor also appear on
        /// GenericGripperGrabObject. Each instance resolves it against its own Definition.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition RetractDistanceAfter_Definition { get { return Definition.GetParameterDefinition("RetractDistanceAfter"); } }

        // Magnet delay [quantity].
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity MagnetDelay { get { if (TryGetValue("MagnetDelay", out Telbezo.Palplus.Integration.Driver.Entities.Quantity value)) return value; else return null; } set { this["MagnetDelay"] = value; } }
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition MagnetDelay_Definition { get { return Definition.GetParameterDefinition("MagnetDelay"); } }
	}
}
