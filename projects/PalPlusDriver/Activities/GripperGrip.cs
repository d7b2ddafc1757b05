/*
 * Declares the GripperGrip activity type, which has no parameters of its own: it registers itself
 * through the DriverModelObject attribute and passes each of its constructors through to the
 * Activity base class.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "GripperGrip")]
    public class GripperGrip : Activity
    {


        public GripperGrip(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }


        internal GripperGrip(Telbezo.Palplus.PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }
        
        public GripperGrip()
        {
        }

        public static string TypeName
        {
            get
            {
                return "GripperGrip";
            }
        }
        
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Reads the first DriverModelObject attribute declared directly on this class; the
                // attribute on the class declaration is what makes index 0 present.
                return ((DriverModelObjectAttribute)(typeof(GripperGrip).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
            }
        }
    }
}
