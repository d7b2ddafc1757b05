using System;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// This class only holds parameters for the GLS controller, using the same Target and Index
    /// conventions as ApproachObject.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "PushObject")]
    public class PushObject : Implementation.Objects.Activities.Activity
    {
        public PushObject(Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }
        internal PushObject(PalPlusApi.ActivityData dataObject) : base(dataObject) { }
        /// <summary>
        /// Pushes a target
        /// </summary>
        public PushObject() { }

        #region Type
        public new static string TypeName { get { return "PushObject"; } }
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Index [0] relies on the DriverModelObject attribute declared on this class.
                return typeof(PushObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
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
        /// Force is null when unset. Its unit comes with the Quantity value.
        /// </summary>
        public Entities.Quantity Force 
        {
            get
            {
                 Entities.Quantity value;
                 if(TryGetValue("Force", out value))
                    return  value;
                 return null;
            }
            set { this["Force"] = value; }
        } 
        public IParameterDefinition Force_Definition 
        {   
            get { return Definition.GetParameterDefinition("Force"); }
        }/// <summary>
        /// Distance between the actual position where WatchDog fired and the available space behind
        /// </summary>
        public Entities.Quantity SearchDistance 
        {
            get
            {
                 Entities.Quantity value;
                 if(TryGetValue("SearchDistance", out value))
                    return  value;
                 return null;
            }
            set { this["SearchDistance"] = value; }
        } 
        public IParameterDefinition SearchDistance_Definition 
        {   
            get { return Definition.GetParameterDefinition("SearchDistance"); }
        }
        #endregion Parameters

        //GLS executes in GLSController
  }
}
