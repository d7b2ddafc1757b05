using System;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// This class only holds parameters for the GLS controller. It shares its Target and Index
    /// semantics with ApproachObject.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "StartSpmeAdsorb")]
    public class StartSpmeAdsorb : Implementation.Objects.Activities.Activity
    {
        public StartSpmeAdsorb(Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }
        internal StartSpmeAdsorb(PalPlusApi.ActivityData dataObject) : base(dataObject) { }
        /// <summary>
        /// Will let the SPME run into the bottom of a vial, while dispensing/ pumping until it collides with the bottom. Additionally, the fiber will be protruded by a given depth. 
        /// </summary>
        public StartSpmeAdsorb() { }

        #region Type
        public new static string TypeName { get { return "StartSpmeAdsorb"; } }
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Index [0] relies on the DriverModelObject attribute declared on this class.
                return typeof(StartSpmeAdsorb).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }
        #endregion Type

        #region Parameters
        /// <summary>
        /// The unique identifier of the module to collide with.
        /// 
        /// Note: In manual execution mode, add any target module to your workspace before you wish to collide with it to prevent unintended operation of the device.
        /// 
        /// Note: For a target which does not support the ModuleGeometry capability and is not a standard COTS module such as Teflon Load Port or DiScao Container, update its geometry first by selecting it and using the "Update Collision Geometry" function.
        /// 
        /// Note: If a module is moved, the collision check must be repeated to keep the correct position updated.
        ///     Task&gt; ApproachObject
        /// </summary>
        public IModuleReference Target 
        {
            get
            {
                 IModuleReference value;
                 if(TryGetValue("Target", out value))
                    return  value;
                 return null;
            }
            set { this["Target"] = value; }
        } 
        public IParameterDefinition Target_Definition 
        {   
            get { return Definition.GetParameterDefinition("Target"); }
        }/// <summary>
        /// The slot object number the Robot should approach.
        ///     Note: Please note that 0 can be used to approach the container, but cannot be defined by the parameter itself
        /// </summary>
        public int? Index 
        {
            get
            {
                 int value;
                 if(TryGetValue("Index", out value))
                    return  value;
                 else 
                    return null;
            }
            set { this["Index"] = value; }
        } 
        public IParameterDefinition Index_Definition 
        {   
            get { return Definition.GetParameterDefinition("Index"); }
        }
        /// <summary>
        /// PenetrationSpeed is null when unset. The unit comes with the Quantity value.
        /// </summary>
        public Entities.Quantity PenetrationSpeed 
        {
            get
            {
                 Entities.Quantity value;
                 if(TryGetValue("PenetrationSpeed", out value))
                    return  value;
                 return null;
            }
            set { this["PenetrationSpeed"] = value; }
        } 
        public IParameterDefinition PenetrationSpeed_Definition 
        {   
            get { return Definition.GetParameterDefinition("PenetrationSpeed"); }
        }
        /// <summary>
        /// FiberPenetrationDepth is the extra depth the fiber is protruded after bottom contact, as
        /// described in the class summary. It is null when unset.
        /// </summary>
        public Entities.Quantity FiberPenetrationDepth 
        {
            get
            {
                 Entities.Quantity value;
                 if(TryGetValue("FiberPenetrationDepth", out value))
                    return  value;
                 return null;
            }
            set { this["FiberPenetrationDepth"] = value; }
        } 
        public IParameterDefinition FiberPenetrationDepth_Definition 
        {   
            get { return Definition.GetParameterDefinition("FiberPenetrationDepth"); }
        }/// <summary>
        /// Description for DoAgitation field of type (bool), usage types = In
        /// </summary>
        public bool? DoAgitation 
        {
            get
            {
                 bool value;
                 if(TryGetValue("DoAgitation", out value))
                    return  value;
                 else 
                    return null;
            }
            set { this["DoAgitation"] = value; }
        } 
        public IParameterDefinition DoAgitation_Definition 
        {   
            get { return Definition.GetParameterDefinition("DoAgitation"); }
        }
        #endregion Parameters

        //GLS executes in GLSController
  }
}
