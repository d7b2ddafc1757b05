/*
 * Models the DeliverLiquidDilutor activity as typed accessors over the base Activity's keyed
 * parameter store. It holds a module reference to the dilutor, four quantities (volume, aspirate
 * and dispense flow rates, and aspirate pullup delay) and two integer port numbers. Reference and
 * quantity getters return null when TryGetValue finds nothing. The port getters read into a plain
 * int and widen to int?, so a missing value shows as null rather than 0. Every setter stores
 * through the indexer under its own key, and each _Definition property looks up that same key in
 * Definition.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "DeliverLiquidDilutor")]
    public class DeliverLiquidDilutor : Activity
    {
        /// <summary>
        /// The three constructors forward to the matching Activity base constructors. One binds to
        /// a direct execution session, the internal one wraps existing ActivityData, and one takes
        /// no arguments.
        /// </summary>
        public DeliverLiquidDilutor(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        internal DeliverLiquidDilutor(ActivityData dataObject) : base(dataObject)
        {
        }

        public DeliverLiquidDilutor() : base()
        {
            
        }

        // Type name.
        public static string TypeName { get { return "DeliverLiquidDilutor"; } }

        // Meta data.
        static DriverModelObjectAttribute Metadata { get { return (DriverModelObjectAttribute)typeof(DeliverLiquidDilutor).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; } }

        // Dilutor [module reference].
        public Telbezo.Palplus.Integration.Driver.IModuleReference Dilutor { get { if (TryGetValue("Dilutor", out Telbezo.Palplus.Integration.Driver.IModuleReference value)) return value; else return null; } set { this["Dilutor"] = value; } }
        /// <summary>
        /// This is read from Definition by the "Dilutor" key, not from the stored value, so its
        /// result does not depend on whether Dilutor has been set.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Dilutor_Definition { get { return Definition.GetParameterDefinition("Dilutor"); } }

        // Volume [quantity].
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume { get { if (TryGetValue("Volume", out Telbezo.Palplus.Integration.Driver.Entities.Quantity value)) return value; else return null; } set { this["Volume"] = value; } }
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Volume_Definition { get { return Definition.GetParameterDefinition("Volume"); } }

        // Aspirate flow rate [quantity].
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity AspirateFlowRate { get { if (TryGetValue("AspirateFlowRate", out Telbezo.Palplus.Integration.Driver.Entities.Quantity value)) return value; else return null; } set { this["AspirateFlowRate"] = value; } }
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition AspirateFlowRate_Definition { get { return Definition.GetParameterDefinition("AspirateFlowRate"); } }

        // Aspirate pullup delay [quantity].
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity AspiratePullupDelay { get { if (TryGetValue("AspiratePullupDelay", out Telbezo.Palplus.Integration.Driver.Entities.Quantity value)) return value; else return null; } set { this["AspiratePullupDelay"] = value; } }
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition AspiratePullupDelay_Definition { get { return Definition.GetParameterDefinition("AspiratePullupDelay"); } }

        // Dispense flow rate [quantity].
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseFlowRate { get { if (TryGetValue("DispenseFlowRate", out Telbezo.Palplus.Integration.Driver.Entities.Quantity value)) return value; else return null; } set { this["DispenseFlowRate"] = value; } }
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition DispenseFlowRate_Definition { get { return Definition.GetParameterDefinition("DispenseFlowRate"); } }

        // Solvent port [integer].
        public int? SolventPort { get { if (TryGetValue("SolventPort", out int value)) return value; else return null; }set { this["SolventPort"] = value; } }
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition SolventPort_Definition { get { return Definition.GetParameterDefinition("SolventPort"); } }

        // Delivery port [integer].
        public int? DeliveryPort { get { if (TryGetValue("DeliveryPort", out int value)) return value; else return null; }set { this["DeliveryPort"] = value; } }
        /// <summary>
        /// Example: after DeliveryPort = 3, the getter finds the key and returns 3. When no value
        /// is stored, it returns null, not the 0 left in the out variable.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition DeliveryPort_Definition { get { return Definition.GetParameterDefinition("DeliveryPort"); } }
	}
}
