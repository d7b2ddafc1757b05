/*
 * Models the ReturnTip activity with two force quantities, drop and strip, and a flag for emptying
 * the tip in waste, all held in the base Activity's keyed parameter store. Quantity getters return
 * null when TryGetValue finds no value. Each setter writes through the indexer, and each
 * _Definition property reads the definition under the same key.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "ReturnTip")]
    public class ReturnTip : Activity
    {
        public ReturnTip(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        internal ReturnTip(ActivityData dataObject) : base(dataObject)
        {
        }

        public ReturnTip() : base()
        {
            
        }

        // Type name.
        public static string TypeName { get { return "ReturnTip"; } }

        // Meta data.
        static DriverModelObjectAttribute Metadata { get { return (DriverModelObjectAttribute)typeof(ReturnTip).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; } }

        // Drop force [quantity].
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity DropForce { get { if (TryGetValue("DropForce", out Telbezo.Palplus.Integration.Driver.Entities.Quantity value)) return value; else return null; } set { this["DropForce"] = value; } }
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition DropForce_Definition { get { return Definition.GetParameterDefinition("DropForce"); } }

        // Strip force [quantity].
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity StripForce { get { if (TryGetValue("StripForce", out Telbezo.Palplus.Integration.Driver.Entities.Quantity value)) return value; else return null; } set { this["StripForce"] = value; } }
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition StripForce_Definition { get { return Definition.GetParameterDefinition("StripForce"); } }

        // Empty tip in waste [boolean].
        public bool? EmptyTipInWaste { get { if (TryGetValue("EmptyTipInWaste", out bool value)) return value; else return null; }set { this["EmptyTipInWaste"] = value; } }
        /// <summary>
        /// EmptyTipInWaste has three values. The getter reads into a plain bool and widens to
        /// bool?, so an unstored flag returns null rather than false. Callers that need a yes or no
        /// have to decide what null means, apart from an explicit false.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition EmptyTipInWaste_Definition { get { return Definition.GetParameterDefinition("EmptyTipInWaste"); } }
	}
}
