using System;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// This class only holds parameters for the GLS controller, using the same Target and Index
    /// conventions as ApproachObject.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "PenetrateObject")]
    public class PenetrateObject : Implementation.Objects.Activities.Activity
    {
        public PenetrateObject(Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }
        internal PenetrateObject(PalPlusApi.ActivityData dataObject) : base(dataObject) { }
        /// <summary>
        /// Penetrates a target
        /// </summary>
        public PenetrateObject() { }

        #region Type
        public new static string TypeName { get { return "PenetrateObject"; } }
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Index [0] relies on the DriverModelObject attribute declared on this class.
                return typeof(PenetrateObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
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
        /// Depth and Speed are separate Quantity parameters, and each is null until set.
        /// </summary>
        public Entities.Quantity Depth 
        {
            get
            {
                 Entities.Quantity value;
                 if(TryGetValue("Depth", out value))
                    return  value;
                 return null;
            }
            set { this["Depth"] = value; }
        } 
        public IParameterDefinition Depth_Definition 
        {   
            get { return Definition.GetParameterDefinition("Depth"); }
        }
        /// <summary>
        /// Speed is null when unset. Its unit is carried inside the Quantity value.
        /// </summary>
        public Entities.Quantity Speed 
        {
            get
            {
                 Entities.Quantity value;
                 if(TryGetValue("Speed", out value))
                    return  value;
                 return null;
            }
            set { this["Speed"] = value; }
        } 
        public IParameterDefinition Speed_Definition 
        {   
            get { return Definition.GetParameterDefinition("Speed"); }
        }
        #endregion Parameters

        //GLS executes in GLSController
  }
}
