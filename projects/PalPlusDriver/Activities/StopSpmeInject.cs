/*
 * Declares a parameterless driver activity registered as "StopSpmeInject", adding only
 * constructors and type metadata on top of the base Activity.
 */
using System;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "StopSpmeInject")]
    public class StopSpmeInject : Implementation.Objects.Activities.Activity
    {
        public StopSpmeInject(Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }
        internal StopSpmeInject(PalPlusApi.ActivityData dataObject) : base(dataObject) { }
        public StopSpmeInject() { }

        #region Type
        /// <summary>
        /// The new modifier hides the base TypeName, so the value seen depends on the static type
        /// named in the call.
        /// </summary>
        public new static string TypeName { get { return "StopSpmeInject"; } }
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(StopSpmeInject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }
        #endregion Type

        //GLS executes in GLSController
  }
  
}
