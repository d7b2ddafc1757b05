/*
 * Models the AirgapTip activity as typed accessors over the base Activity's keyed parameter store,
 * with a volume and a flow rate held as quantities. Each getter asks TryGetValue for its key and
 * returns null when no value comes back. Each setter writes through the indexer under that key.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// The attribute's name string matches TypeName. Metadata takes element [0] of the reflected
    /// attribute array, so that getter throws if this attribute is removed.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "AirgapTip")]
    public class AirgapTip : Activity
    {
        public AirgapTip(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        internal AirgapTip(ActivityData dataObject) : base(dataObject)
        {
        }

        public AirgapTip() : base()
        {
            
        }

        // Type name.
        public static string TypeName { get { return "AirgapTip"; } }

        // Meta data.
        static DriverModelObjectAttribute Metadata { get { return (DriverModelObjectAttribute)typeof(AirgapTip).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; } }

        // Volume [quantity].
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume { get { if (TryGetValue("Volume", out Telbezo.Palplus.Integration.Driver.Entities.Quantity value)) return value; else return null; } set { this["Volume"] = value; } }
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Volume_Definition { get { return Definition.GetParameterDefinition("Volume"); } }

        // Flow rate [quantity].
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity FlowRate { get { if (TryGetValue("FlowRate", out Telbezo.Palplus.Integration.Driver.Entities.Quantity value)) return value; else return null; } set { this["FlowRate"] = value; } }
        /// <summary>
        /// This uses the same "FlowRate" key as the property above, so the value and its definition
        /// stay linked only while both strings match.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition FlowRate_Definition { get { return Definition.GetParameterDefinition("FlowRate"); } }
	}
}
