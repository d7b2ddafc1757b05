/*
 * Models the GenericGripperGrabObject activity as typed accessors over the base Activity's keyed
 * parameter store: six quantities for distances, speed and force, plus a grip direction. Quantity
 * getters return null when TryGetValue finds nothing, and every setter writes through the indexer
 * under its key. The grip direction is stored as an integer. GripDirection_Enum sits on top of it
 * and converts between that integer and the nested GripDirectionOptions enum. Each _Definition
 * property fetches the definition for its key.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "GenericGripperGrabObject")]
    public class GenericGripperGrabObject : Activity
    {
        public GenericGripperGrabObject(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        internal GenericGripperGrabObject(ActivityData dataObject) : base(dataObject)
        {
        }

        public GenericGripperGrabObject() : base()
        {
            
        }

        // Type name.
        public static string TypeName { get { return "GenericGripperGrabObject"; } }

        // Meta data.
        static DriverModelObjectAttribute Metadata { get { return (DriverModelObjectAttribute)typeof(GenericGripperGrabObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; } }

        // Grab Distance [quantity].
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity GrabDistance { get { if (TryGetValue("GrabDistance", out Telbezo.Palplus.Integration.Driver.Entities.Quantity value)) return value; else return null; } set { this["GrabDistance"] = value; } }
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition GrabDistance_Definition { get { return Definition.GetParameterDefinition("GrabDistance"); } }

        // Grab Speed [quantity].
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity GrabSpeed { get { if (TryGetValue("GrabSpeed", out Telbezo.Palplus.Integration.Driver.Entities.Quantity value)) return value; else return null; } set { this["GrabSpeed"] = value; } }
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition GrabSpeed_Definition { get { return Definition.GetParameterDefinition("GrabSpeed"); } }

        // Retract Distance Before [quantity].
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity RetractDistanceBefore { get { if (TryGetValue("RetractDistanceBefore", out Telbezo.Palplus.Integration.Driver.Entities.Quantity value)) return value; else return null; } set { this["RetractDistanceBefore"] = value; } }
        /// <summary>
        /// RetractDistanceBefore and RetractDistanceAfter are stored under distinct keys, so
        /// setting one leaves the other unchanged.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition RetractDistanceBefore_Definition { get { return Definition.GetParameterDefinition("RetractDistanceBefore"); } }

        // Retract Distance After [quantity].
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity RetractDistanceAfter { get { if (TryGetValue("RetractDistanceAfter", out Telbezo.Palplus.Integration.Driver.Entities.Quantity value)) return value; else return null; } set { this["RetractDistanceAfter"] = value; } }
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition RetractDistanceAfter_Definition { get { return Definition.GetParameterDefinition("RetractDistanceAfter"); } }


        // Abs Adapter Distance [quantity].
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity AbsAdapterDistance { get { if (TryGetValue("AbsAdapterDistance", out Telbezo.Palplus.Integration.Driver.Entities.Quantity value)) return value; else return null; } set { this["AbsAdapterDistance"] = value; } }
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition AbsAdapterDistance_Definition { get { return Definition.GetParameterDefinition("AbsAdapterDistance"); } }

        // Grip Force [quantity].
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity GripForce { get { if (TryGetValue("GripForce", out Telbezo.Palplus.Integration.Driver.Entities.Quantity value)) return value; else return null; } set { this["GripForce"] = value; } }
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition GripForce_Definition { get { return Definition.GetParameterDefinition("GripForce"); } }

        // Grip direction.
        public GripDirectionOptions GripDirection_Enum { get { return (GripDirectionOptions) System.Enum.Parse(typeof(GripDirectionOptions), GripDirection.GetValueOrDefault().ToString()); } set { GripDirection = (int)value; } }
        /// <summary>
        /// Reads into a plain int and widens to int?, so callers see null rather than 0 when no
        /// direction is stored. GripDirection_Enum then folds that null back to 0.
        /// </summary>
        public int? GripDirection { get { if (TryGetValue("GripDirection", out int value)) return value; else return null; }set { this["GripDirection"] = value; } }
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition GripDirection_Definition { get { return Definition.GetParameterDefinition("GripDirection"); } }

        /// <summary>
        /// The numeric values are what GripDirection stores, so renumbering the members changes how
        /// existing stored integers are read.
        /// </summary>
        public enum GripDirectionOptions
        {
            Inward = 0,
            Outward = 1,
        }
	}
}
