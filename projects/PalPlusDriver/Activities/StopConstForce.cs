/*
 * Declares a parameterless driver activity named "StopConstForce"; it holds no values of its own
 * and adds only construction paths and type metadata to the base Activity.
 */
using System;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "StopConstForce")]
    public class StopConstForce : Implementation.Objects.Activities.Activity
    {
        public StopConstForce(Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }
        internal StopConstForce(PalPlusApi.ActivityData dataObject) : base(dataObject) { }
        /// <summary>
        /// Stops transferring data to the Arm in 50 hz cycles
        /// </summary>
        public StopConstForce() { }

        #region Type
        public new static string TypeName { get { return "StopConstForce"; } }
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Reflection reads back the DriverModelObject attribute declared on this class;
                // the false argument ignores inherited attributes, and index 0 is present because
                // the attribute sits directly on the class.
                return typeof(StopConstForce).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }
        #endregion Type

        //GLS executes in GLSController
  }
}
