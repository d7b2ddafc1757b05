/*
 * Exposes a "GLSReleaseObject" activity through one typed parameter, RetractDistanceAfter, a
 * Quantity held in the base Activity's keyed store. The getter returns null when TryGetValue finds
 * no stored Quantity, the setter writes through the indexer, and the _Definition property fetches
 * the parameter's definition by the same key.
 */
#region Namespaces
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

using Telbezo.Palplus.Integration.Driver.Entities;
#endregion

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "GLSReleaseObject")]
    public class GLSReleaseObject : Activity
    {

#region Construction

        /// <summary>
        /// There are three ways to build the activity: from a direct execution session, from an
        /// existing ActivityData (internal to this assembly), or empty.
        /// </summary>
        public GLSReleaseObject(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }

        internal GLSReleaseObject(ActivityData dataObject) : base(dataObject) { }

        public GLSReleaseObject() : base() { }
#endregion

        public static string TypeName
        {
            get { return "GLSReleaseObject"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof (GLSReleaseObject).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }



           
             #region Parameters
    
              public Quantity RetractDistanceAfter
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                // A missing value comes back as null, so callers must check before using the
                // Quantity.
                return TryGetValue("RetractDistanceAfter", out value) ? value : null;
            }
            set
            {
                this["RetractDistanceAfter"] = value;
            }
        }

        public IParameterDefinition RetractDistanceAfter_Definition
        {
            get { return Definition.GetParameterDefinition("RetractDistanceAfter"); }
        }

        #endregion
    }
}
