using System;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// This class only holds watchdog release settings; the GLS controller applies them.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "GLSSetReleaseObject")]
    public class GLSSetReleaseObject : Implementation.Objects.Activities.Activity
    {
        public GLSSetReleaseObject(Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }
        internal GLSSetReleaseObject(PalPlusApi.ActivityData dataObject) : base(dataObject) { }
        /// <summary>
        /// Release object: Opens the Gripper after collision detection fires the watchdog, or the height exceeds a given limit.
        /// 
        /// Disable DistanceProtection with a force above this to prevent false-positive hits.
        /// 
        /// Disabling the Watchdog will also disable the distance protection.
        /// </summary>
        public GLSSetReleaseObject() { }

        #region Type
        public new static string TypeName { get { return "GLSSetReleaseObject"; } }
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Index [0] relies on the DriverModelObject attribute declared on this class.
                return typeof(GLSSetReleaseObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }
        #endregion Type

        #region Parameters
        /// <summary>
        /// Resets the Watchdog
        /// </summary>
        public bool? Reset 
        {
            get
            {
                 bool value;
                 if(TryGetValue("Reset", out value))
                    return  value;
                 else 
                    return null;
            }
            set { this["Reset"] = value; }
        } 
        public IParameterDefinition Reset_Definition 
        {   
            get { return Definition.GetParameterDefinition("Reset"); }
        }
        /// <summary>
        /// RetractDistanceAfter is null when unset. Its unit is carried in the Quantity value.
        /// </summary>
        public Entities.Quantity RetractDistanceAfter 
        {
            get
            {
                 Entities.Quantity value;
                 if(TryGetValue("RetractDistanceAfter", out value))
                    return  value;
                 return null;
            }
            set { this["RetractDistanceAfter"] = value; }
        } 
        public IParameterDefinition RetractDistanceAfter_Definition 
        {   
            get { return Definition.GetParameterDefinition("RetractDistanceAfter"); }
        }
        #endregion Parameters

        //GLS executes in GLSController
  }
}
