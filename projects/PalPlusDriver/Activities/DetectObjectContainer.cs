using System;
using System.Linq;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// This class only holds parameters; the GLS controller performs the detection.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "DetectObjectContainer")]
    public class DetectObjectContainer : Implementation.Objects.Activities.Activity
    {
        public DetectObjectContainer(Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }
        internal DetectObjectContainer(PalPlusApi.ActivityData dataObject) : base(dataObject) { }
        public DetectObjectContainer() { }

        #region Type
        public new static string TypeName { get { return "DetectObjectContainer"; } }
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Index [0] relies on the DriverModelObject attribute declared on this class.
                return typeof(DetectObjectContainer).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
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
        }/// <summary>
        /// Distance between the smallest point that needs to be detected from the syringe, measured from syringe to tip (drops when detected)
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
        /// <summary>
        /// DetectionCurrent is null when unset. The unit comes from the Quantity value.
        /// </summary>
        public Entities.Quantity DetectionCurrent 
        {
            get
            {
                 Entities.Quantity value;
                 if(TryGetValue("DetectionCurrent", out value))
                    return  value;
                 return null;
            }
            set { this["DetectionCurrent"] = value; }
        } 
        public IParameterDefinition DetectionCurrent_Definition 
        {   
            get { return Definition.GetParameterDefinition("DetectionCurrent"); }
        }/// <summary>
        /// If enabled, DiSCao Container collisions will be evaluated and reported. If the syringe is being moved below that height, theres no need to do a probe detection, as you'll collide with sure anyway
        /// </summary>
        public bool? EvaluateContainerCollision 
        {
            get
            {
                 bool value;
                 if(TryGetValue("EvaluateContainerCollision", out value))
                    return  value;
                 else 
                    return null;
            }
            set { this["EvaluateContainerCollision"] = value; }
        } 
        public IParameterDefinition EvaluateContainerCollision_Definition 
        {   
            get { return Definition.GetParameterDefinition("EvaluateContainerCollision"); }
        }
        #endregion Parameters

        //GLS executes in GLSController
  }
}
