/*
 * Models the GenericGripperGrip activity with a grip force quantity and a grip direction in the
 * base Activity's keyed parameter store. The direction is held as a nullable integer under
 * "GripDirection". GripDirection_Enum converts it to and from the nested GripDirectionOptions and
 * treats a missing value as 0, that is Inward.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "GenericGripperGrip")]
    public class GenericGripperGrip : Activity
    {
        public GenericGripperGrip(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        internal GenericGripperGrip(ActivityData dataObject) : base(dataObject)
        {
        }

        public GenericGripperGrip() : base()
        {
            
        }

        // Type name.
        public static string TypeName { get { return "GenericGripperGrip"; } }

        // Meta data.
        static DriverModelObjectAttribute Metadata { get { return (DriverModelObjectAttribute)typeof(GenericGripperGrip).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; } }

        // Grip Force [quantity].
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity GripForce { get { if (TryGetValue("GripForce", out Telbezo.Palplus.Integration.Driver.Entities.Quantity value)) return value; else return null; } set { this["GripForce"] = value; } }
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition GripForce_Definition { get { return Definition.GetParameterDefinition("GripForce"); } }

        // Grip direction.
        public GripDirectionOptions GripDirection_Enum { get { return (GripDirectionOptions) System.Enum.Parse(typeof(GripDirectionOptions), GripDirection.GetValueOrDefault().ToString()); } set { GripDirection = (int)value; } }
        /// <summary>
        /// Example: after GripDirection_Enum = Outward, this getter finds 1 and returns it. With
        /// nothing stored, it returns null while GripDirection_Enum reports Inward.
        /// </summary>
        public int? GripDirection { get { if (TryGetValue("GripDirection", out int value)) return value; else return null; }set { this["GripDirection"] = value; } }
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition GripDirection_Definition { get { return Definition.GetParameterDefinition("GripDirection"); } }

        /// <summary>
        /// This is a separate enum from the one nested in GenericGripperGrabObject, though both use
        /// 0 and 1 with the same names.
        /// </summary>
        public enum GripDirectionOptions
        {
            Inward = 0,
            Outward = 1,
        }
	}
}
